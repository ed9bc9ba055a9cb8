// The jobs that take more than one round: shields, the spell effects, winning, the tutorial and motion.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

public class FlowTests
{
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
		Assert.Contains ("Fire deck count: 3", Shown);
		Assert.Equal (1, Game.shield.getshieldsize ());
		Stop ();
		WaitForPhase (3);
		Click ("Skip learning");
		Press ("Yes");
		NextRound ();
		Assert.Contains ("popup: Press Okay when you finish shield discarding", Shown);
		string discarded = Shown.Split ('\n').First (l => l.StartsWith ("Discard count"));
		Click ("Fire shield(Clone)");
		Engine.Run (2);
		Assert.Equal (0, Game.shield.getshieldsize ());
		Assert.NotEqual (discarded, Shown.Split ('\n').First (l => l.StartsWith ("Discard count")));
		Press ("OK");
		WaitForPhase (2);
	}

	[Theory, InlineData (0)]
	public void Spell_effects_draw_and_extract (int seed)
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
		Click (Card (element));
		Engine.Run (2);
		Assert.Equal (vp + 1, Game.player1.Vp);
		Assert.Equal (count - 1, Hand.Count);
		Assert.Contains (discarded, Shown);
		Assert.Contains ("Prompt: Pay EARTH  for Earth Call", Shown);
	}
}
