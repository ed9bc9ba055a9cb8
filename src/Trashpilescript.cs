/*
 * Keeps trashed spell cards as children of the shield object, lays them out in a row each frame
 * and slides the tray open or closed. addspell opens the tray and appends a card, and both
 * discardtrash overloads destroy and remove one. The trashsize counter changes together with the
 * list and must match it, because the layout loops index the list by it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Trashpilescript : MonoBehaviour {

    public bool trayclosed;
    public GameObject tray;
    public GameObject traysprite;
    public GameObject shieldobject;

    int trashsize;

    List<GameObject> trashcardobject;

    private bool learning;

    public void setlearning (bool b) {
        learning = b;
    }

    public bool getlearning () {
        return learning;
    }

    public int gettrashdsize () {
        return trashsize;
    }


    void updatehandvisual () {
        // From 7 cards on (2.4 × 7 = 16.8 > 15), the row is squeezed into 5 units: 10 cards, for
        // example, sit 0.5 apart. Fewer cards sit 1.2 apart. Each card is 0.1 nearer in z, so
        // later cards draw on top.
        if (2.4f * trashsize > 15f) {
            for (int i = 0 ; i < trashsize ; i++) {
                trashcardobject [i].transform.localPosition = new Vector3 (i * 5f / trashsize, 0, - i * 0.1f);
            }
        } else {
            for (int i = 0 ; i < trashsize ; i++) {
                trashcardobject [i].transform.localPosition = new Vector3 (i * 1.2f, 0, - i * 0.1f);
            }
        }
    }

    public void addspell (GameObject s) {
        trayclosed = false;
        s.transform.parent = shieldobject.transform;

        s.transform.localPosition = new Vector3 (3, 0, - 2);

        s.AddComponent<Rearrangespellscript> ();

        trashcardobject.Add (s.gameObject);
        trashsize++;
    }

    /// <summary>
    /// The index must be in 0..trashsize-1. The card object is destroyed as well as removed from
    /// the list.
    /// </summary>
    public void discardtrash (int i) {
            Destroy (trashcardobject [i]);
            trashcardobject.RemoveAt (i);
            trashsize--;
    }

    public void discardtrash (GameObject g) {
        // Only the first matching entry is removed, and an object that is not in the list is
        // ignored.
        for (int i = 0 ; i < trashcardobject.Count ; i++) {
            if (trashcardobject [i] == g) {
                discardtrash (i);
                break;
            }
        }
    }

    public void settemptray (bool b) {
        traysprite.GetComponent<SpriteRenderer> ().enabled = b;
    }

    // Use this for initialization
    void Start () {
        learning = false;
        trayclosed = true;
        // The list exists only after Start runs, so addspell and discardtrash must not be called
        // before then.
        trashcardobject = new List<GameObject> ();
        this.settemptray (false);
    }

    public void settraystatus (bool b) {
        trayclosed = b;
    }

    // Update is called once per frame
    void Update () {

        Vector3 closedpos = new Vector3 (7.79f, 3.13f, - 1.3f);
        if (trayclosed) {
            tray.transform.position = Vector3.MoveTowards (tray.transform.position, closedpos, 0.5f);
        }

        Vector3 openpos = new Vector3 (0,3.13f,-1.3f);
        if (!trayclosed) {
            tray.transform.position = Vector3.MoveTowards (tray.transform.position, openpos, 0.5f);
        }

        updatehandvisual ();
    }


}
