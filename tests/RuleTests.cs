// The rules, branches and error paths that the jobs rest on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>
/// In the data, element codes 1 to 4 must match the cost in any order, and code 6 is met by any
/// element. So {1, 6} is paid by {1, 3}, but {2, 3} fails because it has no 1.
/// </summary>
public class RuleTests
{
	// Playerhand.checkspendcost (cost, selection): every payment rests on it.
	[Theory]
	[InlineData (new [] { 2, 3, 4 }, new [] { 2, 3, 4 }, true)]
	[InlineData (new [] { 1, 6 }, new [] { 1, 3 }, true)]
	[InlineData (new [] { 1, 6 }, new [] { 2, 3 }, false)]
	[InlineData (new [] { 2, 3, 4 }, new [] { 4, 2, 3 }, true)]
	public void A_cost_is_paid_by_matching_elements_with_wild_taking_any (int [] cost, int [] selection, bool paid)
	{
		// A bare GameObject holds the component, so this test loads no scene.
		Playerhand hand = new GameObject ("Hand").AddComponent<Playerhand> ();
		Assert.Equal (paid, hand.checkspendcost (new List<int> (cost), new List<int> (selection)));
	}

	[Fact]
	public void Casting_asks_again_after_a_wrong_pick_and_Stop_ends_it ()
	{
		Start ("GameScene", 1);
		Choose (Game.spellbook3);
		// Earth Call costs EARTH, so WATER is refused. The selection is cleared and the hand keeps
		// all 4 cards.
		Pay (WATER);
		Assert.Contains ("Prompt: Pay EARTH  for Earth Call", Shown);
		Assert.Equal (4, Hand.Count);
		Assert.Empty (Game.hand.getselectedlist ());
		// Stop ends the cast with no card spent, and the prompt is gone once phase 3 begins.
		Stop ();
		WaitForPhase (3);
		Assert.Equal (4, Hand.Count);
		Assert.DoesNotContain ("Prompt:", Shown);
	}

	[Fact]
	public void Learning_and_rearranging_refuse_wrong_or_too_few_elements ()
	{
		Start ("GameScene", 2);
		Choose (Game.spellbook1);
		Pay (FIRE);
		WaitForPhase (3);
		// With three cards left after Fire Bolt, Rearrange is refused and the book keeps its
		// spell.
		Click ("Rearrange");
		Assert.Contains ("popup: Insufficient resources for rearrange", Shown);
		Press ("OK");
		Assert.Equal (new [] { "Fire Bolt" }, Spells (Game.spellbook1));
		Click ("Bright Lance");
		Press ("Yes");
		// A refused learning payment costs nothing: the hand stays at 3 cards and the game stays
		// in phase 3.
		Pay (WATER, EARTH);
		Assert.Contains ("popup: Insufficient learning cost.", Shown);
		Press ("OK");
		Assert.Equal (3, Hand.Count);
		Assert.Equal (3, Game.phase.CurrentPhase);
	}

	[Fact]
	public void Fewer_than_two_elements_pass_the_learning_phase_with_a_popup ()
	{
		Start ("GameScene", 8);
		Choose (Game.spellbook1);
		Stop ();
		WaitForPhase (3);
		Learn ("Bright Lance", Game.spellbook2, HOLY, FIRE);
		WaitForPhase (2);
		Choose (Game.spellbook2);
		// Three of the four new cards go in this cast, so after Stop a single card reaches the
		// learning phase. The game then shows the popup and goes on to phase 5.
		Pay (WATER, EARTH, HOLY);
		Stop ();
		WaitFor (() => Popup);
		Assert.Contains ("popup: You have insufficient elements to learn spell", Shown);
		Assert.Single (Hand);
		Press ("OK");
		WaitForPhase (5);
	}

	[Fact]
	public void Stop_while_rearranging_leaves_the_spell_in_the_trash_pile ()
	{
		Start ("GameScene", 1);
		Choose (Game.spellbook1);
		Stop ();
		WaitForPhase (3);
		Click ("Rearrange");
		Press ("OK");
		Click ("Fire Bolt(Clone)");
		Stop ();
		// Stop after clicking Fire Bolt leaves all three spells in the trash pile. The book stays
		// empty and phase 3 stays.
		Assert.Equal (3, Game.spellbook1.trashpile.gettrashdsize ());
		Assert.Empty (Spells (Game.spellbook1));
		Assert.Equal (3, Game.phase.CurrentPhase);
	}

	[Fact]
	public void An_empty_deck_is_refilled_from_the_discard_pile_moving_1_HP_to_VP ()
	{
		Start ("GameScene", 1);
		PassRound ();
		PassRound ();
		Choose (Game.spellbook1);
		Stop ();
		WaitForPhase (3);
		Assert.Contains ("Deck count: 0", Shown);
		// HP and VP are read just before the skip, so the asserts below measure the change from
		// the refill with the deck at 0.
		int hp = Game.player1.Hp, vp = Game.player1.Vp;
		Click ("Skip learning");
		Press ("Yes");
		WaitForPhase (5);
		Engine.Run (2);
		Assert.Equal (4, Hand.Count);
		Assert.Equal (hp - 1, Game.player1.Hp);
		Assert.Equal (vp + 1, Game.player1.Vp);
		Assert.Contains ("Deck count: 4", Shown);
		Assert.Contains ("Discard count: 4", Shown);
	}

	[Theory]
	[InlineData (1, "He create 1 Shield.", "Opponent's shield: 1")]
	[InlineData (3, "He recover 1 HP.", "Opponent's VP: 1")]
	[InlineData (0, "He extract and score 0Vp", "Opponent's VP: 0")]
	[InlineData (2, "He make a 1 Attack to you!", "Your HP: 11")]
	public void The_opponent_takes_one_random_action (int seed, string told, string state)
	{
		// The seed fixes which opponent action comes up. Both the popup sentence and the matching
		// board line are checked.
		Start ("GameScene", seed);
		PassToOpponent ();
		Assert.Contains (told, Shown);
		Assert.Contains (state, Shown);
	}

	[Fact]
	public void An_attack_takes_the_opponents_shield_before_HP ()
	{
		Start ("GameScene", 4);
		Choose (Game.spellbook1);
		Pay (FIRE);
		WaitForPhase (3);
		Assert.Equal (11, Game.player2.Hp);
		Click ("Skip learning");
		Press ("Yes");
		NextRound ();
		// The first cast took the opponent from 12 to 11 HP, and its turn then gave it a shield of
		// 1.
		Assert.Equal (1, Game.player2.Shield);
		WaitForPhase (2);
		Choose (Game.spellbook1);
		Pay (FIRE);
		WaitForPhase (3);
		// The second Fire Bolt takes the shield from 1 to 0 and leaves HP at 11. VP stays at 1, as
		// it was after the first cast.
		Assert.Equal (0, Game.player2.Shield);
		Assert.Equal (11, Game.player2.Hp);
		Assert.Equal (1, Game.player1.Vp);
	}

	[Fact]
	public void A_heal_adds_HP_below_12_and_VP_at_12 ()
	{
		Start ("GameScene", 38);
		Choose (Game.spellbook2);
		Pay (WATER);
		// The heal effect object exists right after payment and is gone by phase 3.
		Assert.NotNull (Engine.Find ("Heal effect(Clone)"));
		WaitForPhase (3);
		Assert.Null (Engine.Find ("Heal effect(Clone)"));
		// At 12 HP the heal gives 1 VP instead. After the opponent's attack brings HP to 11, the
		// same heal restores 12 and VP stays at 1.
		Assert.Equal (12, Game.player1.Hp);
		Assert.Equal (1, Game.player1.Vp);
		Click ("Skip learning");
		Press ("Yes");
		NextRound ();
		Assert.Equal (11, Game.player1.Hp);
		WaitForPhase (2);
		Choose (Game.spellbook2);
		Pay (WATER);
		WaitForPhase (3);
		Assert.Equal (12, Game.player1.Hp);
		Assert.Equal (1, Game.player1.Vp);
	}
}
