// Stand-in for the outside AutoFade script: a fade is drawing, which nothing here does, so it only loads the level.
using UnityEngine;

public class AutoFade
{
	public static void LoadLevel (string level, float fadeOutTime, float fadeInTime, Color color) => Application.LoadLevel (level);
}
