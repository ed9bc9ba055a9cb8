/*
 * Runs the scripted tutorial as a set of coroutines. Each one runs once, guarded by its own
 * tutordone flag, which is set only after its last step, so a run stopped partway leaves the flag
 * false. A step either shows a notification popup through gamecontroller and waits for it to
 * close, or places a pointer arrow over a game object, shows text and then destroys the arrow.
 * Some steps wait for a mouse click instead: the coroutine raises waitingforclick, Update turns
 * the next left click into click, and the coroutine polls click once a second before clearing both
 * flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialHandler : MonoBehaviour {

    public GameScript gamecontroller;
    public GameObject arrow;

    public GameObject tutorialpage1;
    public GameObject tutorialpage2;

    public GameObject infoobj;
    public GameObject handinfoobj;

    /// <summary>
    /// Update raises click and the waiting coroutine consumes it. waitingforclick gates Update, so
    /// clicks made at other times are not stored.
    /// </summary>
    bool click;
    bool waitingforclick;

    /// <summary>
    /// Indices 0, 1, 3, 4 and 5 are read, so the array needs at least six entries. Index 2 is not
    /// used by this class.
    /// </summary>
    public bool[] tutordone ;



    // Use this for initialization
    void Start () {
        click = false;
        waitingforclick = false;
    }

    /// <summary>
    /// Sets up and starts the popup, then checks once a second whether it is still showing, so the
    /// caller resumes up to a second after the popup closes.
    /// </summary>
    IEnumerator tutoringtext (string s) {

        gamecontroller.popupobject.setupnotificationpopup (s);
        gamecontroller.popupobject.startpopup ();
        while (gamecontroller.popupobject.getshowpopup ()) {
            yield return new WaitForSeconds (1f);
        }
    }


    public IEnumerator tutorial1 () {

        // Once the flag is set, a later call skips the whole body and finishes at once.
        if (tutordone [0] == false) {

            // Each yield return StartCoroutine waits for the nested popup coroutine to finish, so
            // the messages appear one after another.
            yield return StartCoroutine (tutoringtext ("Welcome to Magecaft! You are a mage in a mage duel competition."));
            yield return StartCoroutine (tutoringtext ("There are totally 2 winning conditions."));

            //coding for showing victory points

            GameObject go = Instantiate (arrow, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0)) as GameObject;
            // The arrow is parented first and then given a localPosition, so its placement is
            // relative to player1 and follows that object.
            go.transform.parent = gamecontroller.player1.transform;
            go.transform.localPosition = new Vector3 (4.8f, 1.4f, - 5);
            yield return StartCoroutine (tutoringtext ("1. You successfully score 20 VP."));
            Destroy (go);

            //coding for reducing the HP

            go = Instantiate (arrow, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0)) as GameObject;
            go.transform.parent = gamecontroller.player2.transform;
            go.transform.localPosition = new Vector3 (0.26f, - 1.3f, - 5);
            // A 180 degree turn about z flips the arrow to point the opposite way.
            go.transform.localEulerAngles = new Vector3 (0, 0, 180);
            yield return StartCoroutine (tutoringtext ("2. Your opponent HP is reduced to 0."));
            Destroy (go);

            yield return StartCoroutine (tutoringtext ("Now let us introduce the game flow phase by phase."));
            yield return StartCoroutine (tutoringtext ("In the first phase, you can decide if you want to discard shield which you can gain in later phase."));
            yield return StartCoroutine (tutoringtext ("For the first turn, we will start without any shield."));

            tutordone [0] = true;
        }

    }

    public IEnumerator tutorial2 () {

        if (tutordone [1] == false) {

            // One arrow is placed above each of the three spellbook names. The Arrowscript
            // references are kept only to destroy their objects after the text.
            GameObject go = Instantiate (arrow, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0)) as GameObject;
            go.transform.parent = gamecontroller.spellbook1.spellbookname.transform;
            go.transform.localPosition = new Vector3 (0, 1, 0);
            Arrowscript arrow1 = go.GetComponent<Arrowscript> ();

            go = Instantiate (arrow, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0)) as GameObject;
            go.transform.parent = gamecontroller.spellbook2.spellbookname.transform;
            go.transform.localPosition = new Vector3 (0, 1, 0);
            Arrowscript arrow2 = go.GetComponent<Arrowscript> ();

            go = Instantiate (arrow, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0)) as GameObject;
            go.transform.parent = gamecontroller.spellbook3.spellbookname.transform;
            go.transform.localPosition = new Vector3 (0, 1, 0);
            Arrowscript arrow3 = go.GetComponent<Arrowscript> ();

            yield return StartCoroutine (tutoringtext ("You have 3 different spell books which you can use to help achieving the game goal."));

            Destroy (arrow1.gameObject);
            Destroy (arrow2.gameObject);
            Destroy (arrow3.gameObject);

            yield return StartCoroutine (tutoringtext ("Remember, you can only cast the spell in a Left to Right order. If you have insufficent element, you cannot cast the spell and your action will end. "));
            yield return StartCoroutine (tutoringtext ("Each spell has a cast cost, and a cast effect."));


            // The tutorial page is spawned at z -1 and stays until the click loop below finishes,
            // after which it is destroyed.
            go = Instantiate (tutorialpage1, new Vector3 (0, 0, - 1), new Quaternion (0, 0, 0, 0)) as GameObject;

            // The flag is raised only now, so a click made while the earlier popups were open does
            // not skip this page.
            waitingforclick = true;
            while (click == false) {
                yield return new WaitForSeconds (1f);
            }
            // Both flags are reset so the next wait starts clean and further clicks are ignored
            // until asked for again.
            click = false;
            waitingforclick = false;

            Destroy (go);


            yield return StartCoroutine (tutoringtext ("The cast effect has the following ability"));

            go = Instantiate (tutorialpage2, new Vector3 (0, 0, - 1), new Quaternion (0, 0, 0, 0)) as GameObject;

            waitingforclick = true;
            while (click == false) {
                yield return new WaitForSeconds (1f);
            }
            click = false;
            waitingforclick = false;

            Destroy (go);

            go = Instantiate (arrow, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0)) as GameObject;
            go.transform.parent = infoobj.transform;
            go.transform.localPosition = new Vector3 (0, - 1, 0);
            go.transform.localEulerAngles = new Vector3 (0, 0, 180);

            yield return StartCoroutine (tutoringtext ("You can always check these info here!"));

            Destroy (go);

            yield return StartCoroutine (tutoringtext ("When casting spell you will need to spend the casting cost from your hand."));

            gamecontroller.handtray.settraystatus (false);
            GameObject go1 = Instantiate (arrow, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0)) as GameObject;
            GameObject go2 = Instantiate (arrow, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0)) as GameObject;
            GameObject go3 = Instantiate (arrow, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0)) as GameObject;
            GameObject go4 = Instantiate (arrow, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0)) as GameObject;

            go1.transform.parent = gamecontroller.hand.transform;
            go2.transform.parent = gamecontroller.hand.transform;
            go3.transform.parent = gamecontroller.hand.transform;
            go4.transform.parent = gamecontroller.hand.transform;

            // In hand-local coordinates, the four arrows sit 1.9 units apart along x (0.3 down to
            // -5.4), 2 units above the hand and at z -5.
            go1.transform.localPosition = new Vector3 (0.3f, 2.0f, - 5);
            go2.transform.localPosition = new Vector3 (- 1.6f, 2.0f, - 5);
            go3.transform.localPosition = new Vector3 (- 3.5f, 2.0f, - 5);
            go4.transform.localPosition = new Vector3 (- 5.4f, 2.0f, - 5);



            // No popup is shown here: the arrows stay until the player clicks anywhere.
            waitingforclick = true;
            while (click == false) {
                yield return new WaitForSeconds (1f);
            }
            click = false;
            waitingforclick = false;

            Destroy (go1);
            Destroy (go2);
            Destroy (go3);
            Destroy (go4);

            tutordone [1] = true;
        }
    }

    /// <summary>
    /// tutorial4 to tutorial6 only show text and then set their flag. None of them waits for a
    /// click.
    /// </summary>
    public IEnumerator tutorial4 () {

        if (tutordone [3] == false) {
            yield return StartCoroutine (tutoringtext ("And now we move to learning phase."));
            yield return StartCoroutine (tutoringtext ("You can choose a spell to learn by spending the learning cost of a spell."));
            yield return StartCoroutine (tutoringtext ("After you learn a spell, you can put it on LEFT of the last spell on a chosen spellbook."));
            yield return StartCoroutine (tutoringtext ("If you do not have sufficient elements, you may also click the bottom right 'Skip Learning' to skip this step."));
            yield return StartCoroutine (tutoringtext ("Remember, you can learn one spell or rearrange spell once during the learning phase."));

            tutordone [3] = true;
        }
    }

    public IEnumerator tutorial5 () {

        if (tutordone [4] == false) {
            yield return StartCoroutine (tutoringtext ("Here is the discrad phase, which we will discard the remaining elements and draw until we have 4 elements in our hand."));
            yield return StartCoroutine (tutoringtext ("In the app, this part is done automatically."));

            tutordone [4] = true;
        }
    }

    public IEnumerator tutorial6 () {

        if (tutordone [5] == false) {
            yield return StartCoroutine (tutoringtext ("And it is now phase 5, which only appear in the app game. In the physical version, it will be another players' turn."));
            yield return StartCoroutine (tutoringtext ("In the app, the AI will randomly carry out some actions."));
            yield return StartCoroutine (tutoringtext ("Congraduation, you just finish the tutorial section, you may continue to play freely."));
            yield return StartCoroutine (tutoringtext ("Back my game on Kickstarter if you think the game is fun!"));

            tutordone [5] = true;
        }
    }



    // Update is called once per frame
    void Update () {

        // GetMouseButtonDown is true only on the frame the button goes down, so one press sets
        // click once. It stays set until the waiting coroutine clears it.
        if (Input.GetMouseButtonDown (0) && waitingforclick == true) {
            click = true;
        }

    }
}
