/*
 * Moves a card object toward a target point at speed units per second. On arrival it hands its
 * card id to the hand, shield or discard pile, as chosen by actionID, and then destroys itself.
 * InitiateNewCard sets the target, id and action, while hand and deck are looked up by tag in
 * Start.
 */
using UnityEngine;

public class flyingcard : MonoBehaviour {

    public float speed;
    Playerhand hand;
    Elementdeckscript deck;
    int cardid;

    Vector3 targetdestination;

    /// <summary>
    /// Any value other than 1, 2 or 3, including the default 0, makes arrival do nothing except
    /// destroy the card.
    /// </summary>
    int actionID; //1=hand 2=shield 3=discardpile


    // Use this for initialization
    void Start () {
        hand = GameObject.FindGameObjectWithTag ("Hand").GetComponent<Playerhand> ();
        deck = GameObject.FindGameObjectWithTag ("Deck").GetComponent<Elementdeckscript> ();
    }

    public void InitiateNewCard (Vector3 v, int i, int j) {
        SetTargetDestination (v);
        SetCardID (i);
        SetActionID (j);
    }


    public void SetActionID (int i) {
        actionID = i;
    }

    public int GetActionID () {
        return actionID;
    }

    public void SetCardID (int i) {
        cardid = i;
    }

    public int GetCardID () {
        return cardid;
    }

    public void SetTargetDestination (Vector3 v) {
        targetdestination = v;
    }

    public Vector3 GetTargetDestination () {
        return targetdestination;
    }

    void CarryAction (int i) {

        if (i == 1) {
            hand.drawcard (cardid);
        }
        if (i == 2) {
            deck.gamecontroller.shield.addshield (cardid);
        }
        if (i == 3) {
            deck.adddiscard (cardid);

        }
    }

    // Update is called once per frame
    void Update () {

        float step = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards (transform.position, targetdestination, step);

        // MoveTowards returns the target itself once it is within one step, so this exact equality
        // is reached.
        if (transform.position == targetdestination) {
            CarryAction (actionID);
            Destroy (this.gameObject);
        }
    }
}
