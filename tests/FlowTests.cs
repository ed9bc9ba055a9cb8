// The jobs that take more than one round: shields, the spell effects, winning, the tutorial and motion.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

public class FlowTests
{
	/// <summary>
	/// Each test is written for one seed, and its steps assume the cards that seed brings.
	/// </summary>
	[Theory, InlineData (2)]
	public void Phase1_discards_each_clicked_shield_until_OK (int seed)
	{
		Start ("GameScene", seed);
		Choose (Game.spellbook1);
		Stop ();
		WaitForPhase (3);
		Learn ("Stone Ward", Game.spellbook1, EARTH, Hand.First (e => e != EARTH));
		WaitForPhase (2);
		Choose (Game.spellbook1);
		Pay (HOLY);
		Assert.Contains ("Prompt: Please select an element you want to choose as shield", Shown);
		Click ("Fire deck");
		// Element decks start with 4 cards (deckcardnumber in Scenes), so taking one as a shield
		// leaves 3.
		Assert.Contains ("Fire deck count: 3", Shown);
		Assert.Equal (1, Game.shield.getshieldsize ());
		Stop ();
		WaitForPhase (3);
		Click ("Skip learning");
		Press ("Yes");
		NextRound ();
		Assert.Contains ("popup: Press Okay when you finish shield discarding", Shown);
		// The discard count line is kept before the shield is clicked, so the check below can see
		// it change.
		string discarded = Shown.Split ('\n').First (l => l.StartsWith ("Discard count"));
		Click ("Fire shield(Clone)");
		Engine.Run (2);
		Assert.Equal (0, Game.shield.getshieldsize ());
		Assert.NotEqual (discarded, Shown.Split ('\n').First (l => l.StartsWith ("Discard count")));
		Press ("OK");
		WaitForPhase (2);
	}

	[Theory, InlineData (3, false), InlineData (3, true)]
	public void Spell_effects_draw_and_extract_or_with_Stop_move_HP_to_VP (int seed, bool stop)
	{
		Start ("GameScene", seed);
		Choose (Game.spellbook3);
		Pay (EARTH);
		WaitForPhase (3);
		Assert.Equal (4, Hand.Count);
		Assert.Contains ("Deck count: 7", Shown);
		Learn ("Essence Drain", Game.spellbook3, WATER, HOLY);
		WaitForPhase (2);
		Choose (Game.spellbook3);
		Pay (Hand [0]);
		Assert.Contains ("Prompt: Please select element that you want to extract.", Shown);
		int vp = Game.player1.Vp, count = Hand.Count, element = Hand [0];
		string discarded = Shown.Split ('\n').First (l => l.StartsWith ("Discard count"));
		if (stop) {
			Stop ();
			Assert.Contains ("popup: You have no hand for this extracting, 1 HP will be moving to Score.", Shown);
			Press ("OK");
			// Players start at 12 HP, so losing the one HP that moves to score leaves 11.
			Assert.Equal (11, Game.player1.Hp);
		} else {
			Click (Card (element));
			Engine.Run (2);
			Assert.Equal (count - 1, Hand.Count);
			Assert.Contains (discarded, Shown);
		}
		// Both branches must end with exactly one more VP than before the extract.
		Assert.Equal (vp + 1, Game.player1.Vp);
		Assert.Contains ("Prompt: Pay EARTH  for Earth Call", Shown);
	}

	[Theory, InlineData (2)]
	public void Shields_are_picked_from_an_element_deck_until_it_leaves_the_board (int seed)
	{
		Start ("GameScene", seed);
		Choose (Game.spellbook1);
		Stop ();
		WaitForPhase (3);
		Learn ("Stone Ward", Game.spellbook1, EARTH, Hand.First (e => e != EARTH));
		// Engine.Find returns null once the deck is destroyed or inactive, which ends the loop.
		PlayUntil (() => Engine.Find ("Fire deck") == null, () => {
			Choose (Game.spellbook1);
			if (Card (HOLY) != null) {
				Pay (HOLY);
				Click ("Fire deck");
			}
			Stop ();
		});
		Assert.DoesNotContain ("Fire deck count", Shown);
		// The Water deck is never picked, so it keeps its starting 4.
		Assert.Contains ("Water deck count: 4", Shown);
	}

	[Theory, InlineData (1)]
	public void The_opponent_reaching_20_VP_wins_and_the_game_goes_back_to_the_menu (int seed)
	{
		Start ("GameScene", seed);
		PlayUntil (() => Shown.Contains ("You lose!"), () => {
			Choose (Game.spellbook1);
			Stop ();
		});
		Assert.Contains ("popup: Your opponent reach 20 VP! You lose!", Shown);
		Press ("OK");
		// Engine.Load runs at the end of the frame in which a level was set, so the scene has
		// already changed when this is checked.
		Assert.Equal ("Menuscreen", Engine.Scene);
	}

	[Fact]
	public void The_tutorial_explains_the_first_round_then_plays_as_the_game ()
	{
		Start ("TutorialScene", 2);
		var told = new List<string> ();
		Read (told);
		Assert.Contains ("There are totally 2 winning conditions.", told);
		Assert.Contains ("Each spell has a cast cost, and a cast effect.", told);
		Click ("Rule page 1(Clone)");
		Read (told);
		Click ("Rule page 2(Clone)");
		Read (told);
		Assert.Equal ("When casting spell you will need to spend the casting cost from your hand.", told.Last ());
		// Splitting on a name gives one more piece than there are matches, so Length - 1 counts
		// the Arrow clones on screen.
		Assert.Equal (4, Shown.Split ("Arrow(Clone)").Length - 1);
		// A null target clicks empty space in the next frame.
		Engine.Click (null);
		Read (told);
		Assert.StartsWith ("Normally you can choose any spellbook", told.Last ());
		Assert.Equal (1, Shown.Split ("Select(Clone)").Length - 1);
		Choose (Game.spellbook1);
		Stop ();
		WaitForPhase (3);
		Read (told);
		Assert.Equal ("Remember, you can learn one spell or rearrange spell once during the learning phase.", told.Last ());
		Click ("Skip learning");
		Press ("Yes");
		Read (told);
		Assert.Contains ("In the app, this part is done automatically.", told);
		Assert.StartsWith ("AI has complete his action.", told.Last ());
		WaitForPhase (2);
		Assert.False (Popup);
		Assert.Equal (3, Shown.Split ("Select(Clone)").Length - 1);
	}

	[Fact]
	public void Cards_fly_effects_move_cards_glow_and_arrows_bob ()
	{
		Scenes.Register ();
		Random.InitState (2);
		Engine.Load ("GameScene");
		Engine.Run (0.1f);
		GameObject card = Engine.Find ("Card(Clone)");
		float x = card.transform.position.x;
		Engine.Run (0.1f);
		// A smaller x means the card moved left between the two readings.
		Assert.True (card.transform.position.x < x);
		Engine.Run (2);
		// A destroyed object compares equal to null through the stub's Object operator, so this
		// checks that the card was destroyed.
		Assert.True (card == null);
		Transform select = Game.spellbook1.spellbookname.GetComponentInChildren<Arrowscript> ().transform;
		float y = select.position.y;
		Engine.Run (0.1f);
		Assert.NotEqual (y, select.position.y);
		Choose (Game.spellbook1);
		SpriteRenderer glow = Card (FIRE).GetComponentInChildren<SpriteRenderer> ();
		Assert.True (glow.color.a > 0);
		Engine.Click (Card (FIRE));
		GameObject attack = null;
		// 300 frames at 0.02 s each allow 6 seconds of game time for the attack effect to appear.
		for (int i = 0; i < 300 && attack == null; i++) {
			Engine.Frame ();
			attack = Engine.Find ("Attack effect(Clone)");
		}
		y = attack.transform.position.y;
		Engine.Run (0.1f);
		// A larger y means the effect moved upward.
		Assert.True (attack.transform.position.y > y);
		Engine.Run (2);
		Assert.True (attack == null);
	}
}
