// The game's start: registers the three scenes, loads the menu and hands the console to the engine stand-in's player.
// An optional first argument seeds the random numbers, so that a run can be repeated.
using UnityEngine;

Scenes.Register ();
if (args.Length > 0) Random.InitState (int.Parse (args [0]));
Engine.Play ("Menuscreen", System.Console.In, System.Console.Out);
