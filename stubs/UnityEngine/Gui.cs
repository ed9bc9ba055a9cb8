// Stand-in for the game engine's immediate-mode GUI: it draws nothing, and keeps the popup's text and buttons for the player's screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public class GUIStyle
	{
		public bool wordWrap;
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle box = new GUIStyle (), button = new GUIStyle ();
	}

	public static class GUI
	{
		public delegate void WindowFunction (int id);
		public static GUISkin skin;
		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text)
		{
			func (id);
			return clientRect;
		}
		public static void Box (Rect position, string text) => Engine.gui.Add (text);
		// True in the frame after the player pressed this label.
		public static bool Button (Rect position, string text)
		{
			Engine.gui.Add ("[" + text + "]");
			if (Engine.pressed != text) return false;
			Engine.pressed = null;
			return true;
		}
	}
}
