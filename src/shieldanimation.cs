using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class shieldanimation : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }

    IEnumerator selfdestruct () {
        yield return new WaitForSeconds (2f);
        Destroy (this.gameObject);
    }

    // Update is called once per frame
    void Update () {
        StartCoroutine (selfdestruct ());
    }

}
