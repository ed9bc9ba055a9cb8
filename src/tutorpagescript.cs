using UnityEngine;

public class tutorpagescript : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }

    void OnMouseDown () {
        Destroy (this.gameObject);
    }


    // Update is called once per frame
    void Update () {

    }
}
