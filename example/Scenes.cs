// The engine's part: builds each scene's objects in code, as the engine would load them.
// Only what the scripts look up or are handed; art is left out.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each scene name maps to a builder that Engine.Load runs after clearing the old scene;
	/// GameScene and TutorialScene share Board and differ only in its flag.
	/// </summary>
	public static void Register ()
	{
		Engine.Register ("Menuscreen", Menu);
		Engine.Register ("GameScene", () => Board (true));
		Engine.Register ("TutorialScene", () => Board (false));
	}

	/// <summary>
	/// The new GameObject adds itself to the engine's object list, so Find and
	/// FindGameObjectWithTag, which take the first live match, see objects in the order they are
	/// made here. Setting the parent keeps the world position, so a child stays at the origin
	/// unless At moves it later.
	/// </summary>
	static GameObject Make (string name, Component parent = null, string tag = "Untagged")
	{
		var go = new GameObject (name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// A Transform can be passed as parent too, since a Transform's transform is itself.
	/// </summary>
	static T Make<T> (string name, Component parent = null, string tag = "Untagged") where T : Component
	{
		return Make (name, parent, tag).AddComponent<T> ();
	}

	static TextMesh Text (string name, Component parent, string text = "")
	{
		TextMesh t = Make<TextMesh> (name, parent);
		t.text = text;
		return t;
	}

	/// <summary>
	/// A marked prefab and all its children get no Start, Update or clicks and are not found by
	/// name; the clones Instantiate makes are new objects without the mark, so only they take part
	/// in play.
	/// </summary>
	static T Prefab<T> (string name, string tag = "Untagged") where T : Component
	{
		T t = Make<T> (name, null, tag);
		Engine.Prefab (t.gameObject);
		return t;
	}

	/// <summary>
	/// Sets the world position with z 0 and returns the object, so the call can wrap Make.
	/// </summary>
	static GameObject At (GameObject go, float x, float y)
	{
		go.transform.position = new Vector3 (x, y, 0);
		return go;
	}

	static void Menu ()
	{
		Make<Newgame> ("New game");
		Make<NewBehaviourScript> ("Tutorial");
		Make<Gokickstartpage> ("Crowdfunding");
	}

	/// <summary>
	/// Index i gives element code i + 1, so Fire is 1 and Dark is 5; the same order fills the hand
	/// cards, shield tokens and element decks below.
	/// </summary>
	static readonly string [] elements = { "Fire", "Water", "Earth", "Holy", "Dark" };

	/// <summary>
	/// The cast array may hold one to three costs, and missing ones become 0: Twin Flame's { 1, 6 }
	/// sets castcost1 1, castcost2 6 and castcost3 0, and its effects 1, 1 become a two-item func
	/// list.
	/// </summary>
	static GameObject Spell (string name, int learn1, int learn2, int [] cast, params int [] effects)
	{
		Spell s = Prefab<Spell> (name, "Spell");
		s.spellname = name;
		s.learncost1 = learn1;
		s.learncost2 = learn2;
		s.castcost1 = cast [0];
		s.castcost2 = cast.Length > 1 ? cast [1] : 0;
		s.castcost3 = cast.Length > 2 ? cast [2] : 0;
		s.func = new List<int> (effects);
		return s.gameObject;
	}

	static Arrowscript Arrow (string name)
	{
		Arrowscript a = Prefab<Arrowscript> (name);
		a.speed = 1;
		return a;
	}

	// The game board, shared by GameScene and the TutorialScene; the tutorial starts with tutordone all false.
	// Your shields are the shield tray's tokens, so only the opponent has a shield text.
	static void Board (bool tutordone)
	{
		// prefabs
		flyingcard card = Prefab<flyingcard> ("Card");
		// Public fields such as speed are copied into every clone, so each flying card gets 40.
		card.speed = 40;
		var hand = new GameObject [5];
		var tokens = new GameObject [5];
		for (int i = 0; i < 5; i++) {
			HandscriptElement h = Prefab<HandscriptElement> (elements [i]);
			h.elementcode = i + 1;
			// The glow is a child of the hand prefab, so each cloned hand card brings its own
			// copy.
			Make<CardGlowingEffect> ("Glow", h).gameObject.AddComponent<SpriteRenderer> ();
			hand [i] = h.gameObject;
			Elementcard e = Prefab<Elementcard> (elements [i] + " shield");
			e.elementcode = i + 1;
			tokens [i] = e.gameObject;
		}
		Attack attack = Prefab<Attack> ("Attack effect");
		attack.speed = 20;
		shieldanimation heal = Prefab<shieldanimation> ("Heal effect");
		heal.gameObject.AddComponent<Selfrotation> ();
		// Both arrows are prefabs with speed 1; Select goes to the game and Arrow to the tutorial.
		Arrowscript select = Arrow ("Select"), arrow = Arrow ("Arrow");
		var pages = new GameObject [3];
		// Names run from Rule page 1 to Rule page 3; their clones get (Clone) added, which is the
		// name the tutorial test clicks.
		for (int i = 0; i < 3; i++) pages [i] = Prefab<tutorpagescript> ("Rule page " + (i + 1)).gameObject;
		// The three starting spells, handed to the game at the end; the four below are the ones
		// offered in the academy.
		GameObject fireBolt = Spell ("Fire Bolt", 1, 1, new [] { 1 }, 1);
		GameObject tideMend = Spell ("Tide Mend", 2, 2, new [] { 2 }, 4);
		GameObject earthCall = Spell ("Earth Call", 3, 3, new [] { 3 }, 2);
		GameObject [] academySpells = {
			Spell ("Stone Ward", 3, 6, new [] { 4 }, 3),
			Spell ("Twin Flame", 1, 1, new [] { 1, 6 }, 1, 1),
			Spell ("Essence Drain", 2, 4, new [] { 6 }, 5),
			Spell ("Bright Lance", 4, 6, new [] { 2, 3, 4 }, 1, 4)
		};

		// the board, made in the order its Start calls need
		Make ("anchorpt", null, "anchorpt");
		GameObject discard = At (Make ("Discard pile"), 8, -1);
		Elementdeckscript deck = Make<Elementdeckscript> ("Deck", null, "Deck");
		At (deck.gameObject, 8, -4);
		deck.card = card.gameObject;
		deck.displaytext = Text ("Deck count", deck);
		deck.Discardtext = Text ("Discard count", deck);
		Playerhand ph = Make<Playerhand> ("Hand", null, "Hand");
		At (ph.gameObject, -5, -6);
		ph.fire = hand [0]; ph.water = hand [1]; ph.plant = hand [2]; ph.light = hand [3]; ph.dark = hand [4];
		ph.firenum = Text ("Fire in hand", ph); ph.waternum = Text ("Water in hand", ph); ph.earthnum = Text ("Earth in hand", ph);
		ph.holynum = Text ("Holy in hand", ph); ph.darknum = Text ("Dark in hand", ph);
		ph.handobject = Make ("Hand cards", ph);
		ph.deck = deck; ph.card = card.gameObject; ph.discardarea = discard;
		// Deck and hand refer to each other, so both links are set before any Start runs in the
		// first frame.
		deck.hand = ph;
		Handtraycontrol handtray = Make<Handtraycontrol> ("Hand tray", null, "Handtray");
		handtray.hand = ph;
		handtray.tray = ph.gameObject;
		Shieldscript shield = Make<Shieldscript> ("Shield tray");
		At (shield.gameObject, 8, 2);
		// The shield tray script is its own tray object.
		shield.tray = shield.gameObject;
		shield.fire = tokens [0]; shield.water = tokens [1]; shield.plant = tokens [2]; shield.light = tokens [3]; shield.dark = tokens [4];
		shield.shieldobject = Make ("Shield tokens", shield);
		shield.deck = deck; shield.card = card.gameObject; shield.discardarea = discard;
		Trashpilescript trash = Make<Trashpilescript> ("Trash pile", null, "Trashpile");
		trash.tray = trash.gameObject;
		trash.traysprite = Make ("Trash pile sprite", trash);
		trash.traysprite.AddComponent<SpriteRenderer> ();
		trash.shieldobject = Make ("Trash spells", trash);
		var books = new Spellbookscript [3];
		for (int i = 0; i < 3; i++) {
			books [i] = Make<Spellbookscript> ("Spell book " + (i + 1));
			books [i].spellgroup = Make ("Spells " + (i + 1), books [i]);
			books [i].trashpile = trash;
			books [i].spellbookname = Text ("Book " + (i + 1), books [i], "Spell book " + (i + 1));
		}
		BannerScript banner = Make<BannerScript> ("Banner");
		banner.content = Text ("Prompt", banner);
		banner.yesbtn = Make<bannerbtn> ("Yes button", banner);
		banner.nookbtn = Make<bannerbtn> ("OK button", banner);
		// Yes gets btnvalue 1 and OK gets 2; each button also gets a label child named after it,
		// such as Yes button label.
		foreach (bannerbtn b in new [] { banner.yesbtn, banner.nookbtn }) {
			b.bannercontroller = banner;
			b.btnvalue = b == banner.yesbtn ? 1 : 2;
			b.btntext = Text (b.name + " label", b);
		}
		ElementSelect select5 = Make<ElementSelect> ("Element decks");
		var decks = new ElementPublic [5];
		for (int i = 0; i < 5; i++) {
			decks [i] = Make<ElementPublic> (elements [i] + " deck", select5);
			// x = -8 + 2i places the five decks at -8, -6, -4, -2 and 0, all at y 4.
			At (decks [i].gameObject, -8 + 2 * i, 4);
			decks [i].elementid = i + 1;
			// Each element deck starts with 4 cards.
			decks [i].deckcardnumber = 4;
			decks [i].decknumdisplay = Text (elements [i] + " deck count", decks [i]);
			decks [i].selectcontroller = select5;
			decks [i].overlay = Make<CardGlowingEffect> ("Glow", decks [i]);
			decks [i].overlay.gameObject.AddComponent<SpriteRenderer> ();
			decks [i].flyingcardanim = card.gameObject;
		}
		select5.fire = decks [0]; select5.water = decks [1]; select5.earth = decks [2]; select5.light = decks [3]; select5.dark = decks [4];
		Popupscript popup = Make<Popupscript> ("Popup");
		popup.myskin = new GUISkin ();
		popup.elementselectcontroller = select5;
		popup.anotherpopup = banner;
		PhaseControl phase = Make<PhaseControl> ("Phase marker");
		phase.phase1 = Make ("Phase 1", phase); phase.phase2 = Make ("Phase 2", phase);
		phase.phase3 = Make ("Phase 3", phase); phase.phase4 = Make ("Phase 4", phase);
		var players = new Playerinfo [2];
		for (int i = 0; i < 2; i++) {
			string who = i == 0 ? "Your" : "Opponent's";
			players [i] = Make<Playerinfo> (i == 0 ? "You" : "Opponent");
			// Both players start at 12 HP; VP and shield stay 0.
			players [i].Hp = 12;
			players [i].hptext = Text (who + " HP", players [i]);
			players [i].vptext = Text (who + " VP", players [i]);
			// Playerinfo.Update skips the shield text when it is null, so your entry needs none.
			if (i == 1) players [i].shieldtext = Text (who + " shield", players [i]);
		}
		Academyshow academy = Make<Academyshow> ("Academy");
		academy.tray = Make ("Academy tray", academy);
		Infoscript info = Make<Infoscript> ("Info");
		info.tutorialpage1 = pages [0]; info.tutorialpage2 = pages [1]; info.tutorialpage3 = pages [2];
		Menubtnscript menu = Make<Menubtnscript> ("Menu");
		Rearrange rearrange = Make<Rearrange> ("Rearrange");
		rearrange.trashpile = trash;
		Skiplearningphase skip = Make<Skiplearningphase> ("Skip learning");
		skip.handtraycontroller = handtray;
		skip.traycontroller = academy;
		Spellbookselection selection = Make<Spellbookselection> ("Spell book selection");
		TutorialHandler tutorial = Make<TutorialHandler> ("Tutorial");
		tutorial.arrow = arrow.gameObject;
		tutorial.tutorialpage1 = pages [0]; tutorial.tutorialpage2 = pages [1];
		tutorial.infoobj = info.gameObject;
		tutorial.handinfoobj = handtray.gameObject;
		// Six entries, all equal to the scene's flag.
		tutorial.tutordone = new [] { tutordone, tutordone, tutordone, tutordone, tutordone, tutordone };

		// Its Start runs after those of the scripts made above, since Frame starts behaviours in
		// the order they were added; only the academy entries below come later.
		GameScript game = Make<GameScript> ("Game", null, "GameController");
		game.phase = phase;
		game.spellbook1 = books [0]; game.spellbook2 = books [1]; game.spellbook3 = books [2];
		game.spellselection = selection;
		game.player1 = players [0]; game.player2 = players [1];
		game.popupobject = popup;
		game.academy = academy;
		game.element = deck;
		game.hand = ph;
		game.shield = shield;
		game.handtray = handtray;
		game.firstspell = fireBolt; game.secspell = tideMend; game.thirdspell = earthCall;
		game.attackobject = attack.gameObject;
		game.healobject = heal.gameObject;
		game.selectbtn = select.gameObject;
		game.tutorial = tutorial;
		game.bannercontrol = banner;
		// The chained assignment gives the same GameScript to four scripts, and the next line to
		// four more.
		deck.gamecontroller = popup.gamecontroller = select5.gamecontroller = menu.gamecontroller = game;
		rearrange.gamecontroller = skip.gamecontroller = selection.gamecontroller = tutorial.gamecontroller = game;
		foreach (GameObject s in academySpells) {
			// One academy entry per learnable spell, placed under the tray; each keeps a reference
			// to the spell prefab, not to a clone.
			Academyscript a = Make<Academyscript> (s.name, academy.tray.transform);
			// Enlargescript previews the spell prefab itself.
			a.gameObject.AddComponent<Enlargescript> ().previewobject = s;
			a.spell = s.GetComponent<Spell> ();
			a.spellobject = s;
			a.popup = popup;
			a.spellbook1 = books [0]; a.spellbook2 = books [1]; a.spellbook3 = books [2];
			a.gamecontroller = game;
			a.phase = phase;
			a.traycontroller = academy;
			a.handtraycontroller = handtray;
			a.hand = ph;
			a.selectbtn = select.gameObject;
		}
	}
}
