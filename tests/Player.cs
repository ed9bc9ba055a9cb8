// Drives a scene the example builds with a player's clicks, presses and waits.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public static class Player
{
	public const int FIRE = 1, WATER = 2, EARTH = 3, HOLY = 4;

	public static GameScript Game => GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameScript> ();
	public static string Shown => Engine.Look ();
	public static bool Popup => Game.popupobject.getshowpopup ();
	public static List<int> Hand => Game.hand.gethandlist ();

	public static void Start (string scene, int seed)
	{
		Scenes.Register ();
		Random.InitState (seed);
		Engine.Load (scene);
		Engine.Run (2);
	}

	public static void Click (GameObject target, float seconds = 2)
	{
		Assert.True (target != null, "nothing to click");
		Engine.Click (target);
		Engine.Run (seconds);
	}

	public static void Click (string name, float seconds = 2) => Click (Engine.Find (name), seconds);

	public static void Press (string label, float seconds = 2)
	{
		Engine.Press (label);
		Engine.Run (seconds);
	}

	// The first hand card of that element that is not selected yet.
	public static GameObject Card (int element) => Game.hand.handobject.transform.Cast<Transform> ()
		.Select (t => t.GetComponent<HandscriptElement> ()).FirstOrDefault (h => h.elementcode == element && !h.getselected ())?.gameObject;

	public static void Pay (params int [] elements)
	{
		foreach (int e in elements) Click (Card (e), 0.5f);
		Engine.Run (2);
	}

	// The select button or arrow over a spell book.
	public static void Choose (Spellbookscript book) => Click (book.spellbookname.GetComponentInChildren<Arrowscript> ().gameObject);

	public static void WaitFor (System.Func<bool> done, float seconds = 20)
	{
		for (; seconds > 0 && !done (); seconds -= 0.5f) Engine.Run (0.5f);
	}

	public static void WaitForPhase (int phase)
	{
		WaitFor (() => Game.phase.CurrentPhase == phase);
		Assert.Equal (phase, Game.phase.CurrentPhase);
	}

	// Presses the banner's Stop once it is up.
	public static void Stop ()
	{
		WaitFor (() => Game.bannercontrol.getondisplay () && Game.bannercontrol.nookbtn.btntext.text == "Stop");
		Click ("OK button");
	}

	public static string [] Spells (Spellbookscript book) => book.getallspells ().Select (s => s.spellname).ToArray ();

	// Stops casting, skips learning and waits for the opponent's popup.
	public static void PassToOpponent ()
	{
		WaitForPhase (2);
		Choose (Game.spellbook1);
		Stop ();
		WaitForPhase (3);
		Click ("Skip learning");
		Press ("Yes");
		WaitForPhase (5);
		Engine.Run (2);
	}

	public static void PassRound ()
	{
		PassToOpponent ();
		Press ("OK");
	}

	public static void NextRound ()
	{
		WaitForPhase (5);
		Engine.Run (2);
		Press ("OK");
	}

	public static void Learn (string spell, Spellbookscript book, params int [] cost)
	{
		Click (spell);
		Press ("Yes");
		Pay (cost);
		Choose (book);
		NextRound ();
	}

	// Plays on: closes popups, casts with the given choice once the select buttons are up, skips learning.
	public static void PlayUntil (System.Func<bool> done, System.Action cast)
	{
		for (int step = 0; step < 500 && Engine.Scene == "GameScene" && !done (); step++) {
			if (Popup) Press ("OK");
			else if (Game.phase.CurrentPhase == 2 && Game.spellbook1.spellbookname.GetComponentInChildren<Arrowscript> () != null) cast ();
			else if (Game.phase.CurrentPhase == 3) {
				Click ("Skip learning");
				Press ("Yes");
			} else Engine.Run (1);
		}
		Assert.True (done ());
	}

	// Presses OK on each popup that comes up, keeping the texts.
	public static void Read (List<string> told)
	{
		for (WaitFor (() => Popup, 3); Popup; WaitFor (() => Popup, 3)) {
			told.Add (Shown.Split ('\n').First (l => l.StartsWith ("popup: ") && !l.StartsWith ("popup: [")).Substring (7));
			Press ("OK", 0.1f);
		}
	}
}
