// Stand-in for the Unity engine's GUI: GUITexture, GUIText, the immediate-mode GUI, skins, styles, fonts and
// textures. Nothing is rendered: what OnGUI draws is kept in Engine.drawn so the host can show it.
namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle box = new GUIStyle();
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>The viewport position times the screen size plus the pixel inset; the scale times the screen
		/// size is added to the size. Pixels, y from the bottom.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
				pixelInset.width + s.x * Screen.width, pixelInset.height + s.y * Screen.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Matrix4x4 matrix;

		/// <summary>Rects count from the top left.</summary>
		public static void Label(Rect position, string text) { Engine.drawn.Add("label \"" + text + "\" " + position); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.drawn.Add("texture " + (image ? image.name : "none") + " " + position + (matrix.rotation != 0 ? " rotated " + matrix.rotation.ToString("0.#") : ""));
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.matrix.rotation += angle; GUI.matrix.pivot = pivotPoint; }
	}
}
