// One test a job of ../shared/JOBS.md, played as a player would.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>
/// Each test begins with Player.Start, which seeds Random before loading the scene, so a given seed
/// repeats the same deal and opponent actions. Engine's scene and output are static, which is why
/// the assembly attribute in Player runs the tests one at a time.
/// </summary>
public class GameTests
{
	[Fact]
	public void Menu_buttons_load_the_game_and_the_tutorial_and_open_the_page ()
	{
		// Engine.Output is swapped for a StringWriter before the menu loads, so the open request
		// made by the Crowdfunding button ends up as text that the next assert can search.
		var output = new StringWriter ();
		Engine.Output = output;
		Start ("Menuscreen", 0);
		Click ("Crowdfunding");
		Assert.Contains ("open: https://crowdfunding.example/", output.ToString ());
		Click ("New game");
		Assert.Equal ("GameScene", Engine.Scene);
		// New game has already left the menu for GameScene, so the menu must be started again
		// before the Tutorial button can be clicked.
		Start ("Menuscreen", 0);
		Click ("Tutorial");
		Assert.Equal ("TutorialScene", Engine.Scene);
	}

	[Fact]
	public void A_new_game_deals_four_elements_and_a_spell_a_book_then_asks_for_a_book ()
	{
		Start ("GameScene", 1);
		Assert.Equal (4, Hand.Count);
		// A deck of 8 is shown right after the deal of 4 cards, and each of the three books starts
		// with one spell.
		Assert.Contains ("Deck count: 8", Shown);
		Assert.Equal (new [] { "Fire Bolt" }, Spells (Game.spellbook1));
		Assert.Equal (new [] { "Tide Mend" }, Spells (Game.spellbook2));
		Assert.Equal (new [] { "Earth Call" }, Spells (Game.spellbook3));
		// Split on "Select(Clone)" returns one more piece than there are matches, hence the minus
		// one; three matches are expected while phase 2 waits for a book.
		Assert.Equal (2, Game.phase.CurrentPhase);
		Assert.Equal (3, Shown.Split ("Select(Clone)").Length - 1);
	}

	[Fact]
	public void Casting_a_book_pays_its_cost_from_the_hand_and_runs_its_effect ()
	{
		Start ("GameScene", 2);
		Choose (Game.spellbook1);
		Assert.Contains ("Prompt: Pay FIRE  for Fire Bolt", Shown);
		// Waiting only Engine.Step keeps the FIRE card selected when WATER is added on the next
		// line, so the two cards are judged together as one pick.
		Click (Card (FIRE), Engine.Step);
		// A pick that doesn't match the cost is refused: the prompt stays up and all 4 cards stay
		// in the hand.
		Pay (WATER);
		Assert.Contains ("Prompt: Pay FIRE  for Fire Bolt", Shown);
		Assert.Equal (4, Hand.Count);
		// Paying the FIRE card takes the hand from 4 to 3. The opponent goes from 12 to 11 HP,
		// player1 gains 1 VP and the paid card is counted on the discard pile.
		Pay (FIRE);
		WaitForPhase (3);
		Assert.Equal (3, Hand.Count);
		Assert.Equal (11, Game.player2.Hp);
		Assert.Equal (1, Game.player1.Vp);
		Assert.Contains ("Discard count: 1", Shown);
	}

	[Fact]
	public void Learning_at_the_academy_adds_the_spell_to_the_chosen_book ()
	{
		Start ("GameScene", 55);
		Choose (Game.spellbook2);
		// Casting Tide Mend with WATER ends phase 2. In phase 3, academy cards can be clicked to
		// learn them.
		Pay (WATER);
		WaitForPhase (3);
		Click ("Twin Flame");
		Assert.Contains ("popup: Do you want to learn Twin Flame?", Shown);
		Press ("Yes");
		Assert.Contains ("Prompt: Pay FIRE FIRE for learning spell Twin Flame.", Shown);
		// The hand started with 4 cards. After WATER for the cast and FIRE, FIRE for learning,
		// only HOLY is left.
		Pay (FIRE, FIRE);
		Assert.Equal (new [] { HOLY }, Hand);
		Assert.Contains ("Prompt: Select a spell book to place the spell Twin Flame.", Shown);
		Choose (Game.spellbook2);
		// The learned spell goes after the spell the book already held.
		Assert.Equal (new [] { "Tide Mend", "Twin Flame" }, Spells (Game.spellbook2));
		WaitForPhase (5);
	}

	[Fact]
	public void Rearranging_puts_each_spell_from_the_trash_pile_into_a_chosen_book ()
	{
		Start ("GameScene", 1);
		Choose (Game.spellbook1);
		Stop ();
		WaitForPhase (3);
		// Rearrange spends the whole hand here and empties the books. Each spell then waits to be
		// clicked and placed, so one book may take two spells and another may end up empty.
		Click ("Rearrange");
		Assert.Empty (Hand);
		Assert.Empty (Spells (Game.spellbook1));
		Press ("OK");
		Click ("Earth Call(Clone)");
		Assert.Contains ("Prompt: Select a spell book for Earth Call.", Shown);
		Choose (Game.spellbook1);
		Click ("Tide Mend(Clone)");
		Choose (Game.spellbook1);
		Click ("Fire Bolt(Clone)");
		Choose (Game.spellbook3);
		// The completion popup appears only after the last of the three spells has been placed.
		Assert.Contains ("popup: You have just successfully rearrange all your spells", Shown);
		Press ("OK");
		Assert.Equal (new [] { "Earth Call", "Tide Mend" }, Spells (Game.spellbook1));
		Assert.Empty (Spells (Game.spellbook2));
		Assert.Equal (new [] { "Fire Bolt" }, Spells (Game.spellbook3));
		WaitForPhase (5);
	}

	[Fact]
	public void Skipping_learning_moves_on_with_yes_and_stays_with_no ()
	{
		Start ("GameScene", 1);
		Choose (Game.spellbook1);
		Stop ();
		WaitForPhase (3);
		Click ("Skip learning");
		// No closes the popup and keeps phase 3, so the same button can be clicked again.
		Press ("No");
		Assert.Equal (3, Game.phase.CurrentPhase);
		Click ("Skip learning");
		Assert.Contains ("popup: Do you want to skip learning phase?", Shown);
		Press ("Yes");
		Assert.NotEqual (3, Game.phase.CurrentPhase);
	}

	[Fact]
	public void Phase4_discards_the_hand_and_draws_four_then_the_opponent_acts ()
	{
		Start ("GameScene", 1);
		// Phase 4 discards the four held cards and draws four new ones, so the deck goes from 8 to
		// 4 and the discard pile from 0 to 4.
		PassToOpponent ();
		Assert.Equal (4, Hand.Count);
		Assert.Contains ("Deck count: 4", Shown);
		Assert.Contains ("Discard count: 4", Shown);
		Assert.Contains ("popup: AI has complete his action.", Shown);
		Press ("OK");
		WaitForPhase (2);
		// After OK on the opponent's popup, a new round starts in phase 2 with the three select
		// buttons back.
		Assert.Equal (3, Shown.Split ("Select(Clone)").Length - 1);
	}

	[Fact]
	public void Quitting_with_no_plays_on_and_with_yes_forfeits_back_to_the_menu ()
	{
		Start ("GameScene", 1);
		Click ("Menu");
		Assert.Contains ("popup: Do you want to quit the gamme and back to menu?", Shown);
		Press ("No");
		Assert.Equal ("GameScene", Engine.Scene);
		Click ("Menu");
		// Yes doesn't leave at once: the scene turns back to the menu only after OK on the forfeit
		// popup.
		Press ("Yes");
		Assert.Contains ("popup: You have forfeit the game!", Shown);
		Press ("OK");
		Assert.Equal ("Menuscreen", Engine.Scene);
	}

	[Fact]
	public void Info_opens_the_three_rule_pages_and_a_click_closes_each ()
	{
		Start ("GameScene", 1);
		Click ("Info");
		// The pages come one at a time: clicking page i removes it, and page i+1 is expected to be
		// shown next.
		for (int i = 1; i <= 3; i++) {
			Assert.Contains ($"Rule page {i}(Clone)", Shown);
			Click ($"Rule page {i}(Clone)");
			Assert.DoesNotContain ($"Rule page {i}(Clone)", Shown);
		}
	}

	[Fact]
	public void Academy_cards_and_spells_in_a_book_are_enlarged_and_put_back_by_clicks ()
	{
		Start ("GameScene", 1);
		Click ("Stone Ward");
		GameObject preview = Engine.Find ("Stone Ward(Clone)");
		Assert.Equal (new Vector3 (0, 0, -5), preview.transform.position);
		// Clicking the enlarged copy destroys it. Unity's overloaded == reports a destroyed object
		// as null, so the check compares with == instead of Assert.Null.
		Click (preview);
		Assert.True (preview == null);
		Transform spell = Engine.Find ("Fire Bolt(Clone)").transform;
		Vector3 place = spell.position;
		// A spell in a book is moved itself, not copied. The first click puts its own transform at
		// (0, 0, -5) with scale 2.1, and the second click restores the saved position and scale
		// 0.6.
		Click (spell.gameObject);
		Assert.Equal (new Vector3 (0, 0, -5), spell.position);
		Assert.Equal (2.1f, spell.localScale.x, 3);
		Click (spell.gameObject);
		Assert.Equal (place, spell.position);
		Assert.Equal (0.6f, spell.localScale.x, 3);
	}

	[Fact]
	public void Trays_open_and_close_on_a_click_and_for_the_phases ()
	{
		Start ("GameScene", 1);
		Transform hand = Game.hand.transform, academy = Game.academy.tray.transform, shield = Game.shield.transform;
		// The hand tray starts at y -6.36, and one click raises it to -4. Each click on the shield
		// tray or the academy toggles it, with x 0 or -1.5 for open.
		Assert.Equal (-6.36f, hand.position.y, 2);
		Click ("Hand tray");
		Assert.Equal (-4f, hand.position.y, 2);
		Click ("Shield tray");
		Assert.Equal (0f, shield.position.x, 2);
		Click ("Shield tray");
		Assert.Equal (7.79f, shield.position.x, 2);
		Click ("Academy");
		Assert.Equal (-1.5f, academy.position.x, 2);
		Click ("Academy");
		Assert.Equal (-17f, academy.position.x, 2);
		Choose (Game.spellbook1);
		Stop ();
		WaitForPhase (3);
		// On entering phase 3 the academy tray opens by itself. The two extra seconds let it reach
		// x -1.5.
		Engine.Run (2);
		Assert.Equal (-1.5f, academy.position.x, 2);
	}

	[Fact]
	public void The_board_shows_counts_points_the_banner_and_the_phase ()
	{
		Start ("GameScene", 5);
		string screen = Shown;
		foreach (string line in new [] { "Deck count: 8", "Discard count: 0", "Fire in hand: 2", "Water in hand: 1", "Earth in hand: 1",
			"Holy in hand: 0", "Fire deck count: 4", "Your HP: 12", "Your VP: 0", "Opponent's HP: 12", "Opponent's shield: 0" })
			Assert.Contains (line, screen);
		// Only the opponent's shield is listed on the board, so no line for the player's own
		// shield is expected.
		Assert.DoesNotContain ("Your shield", screen);
		// While phase 2 is current, its marker sits at local y 0 and phase1's marker at 1.
		Assert.Equal (0f, Game.phase.phase2.transform.localPosition.y, 2);
		Assert.Equal (1f, Game.phase.phase1.transform.localPosition.y, 2);
		Choose (Game.spellbook1);
		Assert.Contains ("Prompt: Pay FIRE  for Fire Bolt", Shown);
		// During a cast the banner's button reads Stop, which is the label Player.Stop waits for.
		Assert.Contains ("OK button label: Stop", Shown);
	}
}
