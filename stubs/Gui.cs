// Stand-in for the Unity engine's immediate-mode GUI and GUI elements (GUI, GUISkin, GUIStyle,
// GUIElement, GUITexture, Texture, Font): nothing is drawn; each call is kept in
// Engine.DrawList, and buttons and toggles answer the mouse.
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public Font font;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyle() { }
		public GUIStyle(string name) { this.name = name; }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle("label"), button = new GUIStyle("button");
		public Font font;
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle style = customStyles.FirstOrDefault(s => s.name == styleName);
			if (style != null) return style;
			Debug.LogError("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return new GUIStyle();
		}
	}

	public static class GUI
	{
		static GUISkin current, builtIn;
		/// <summary>
		/// The matrix is kept, but no draw call or hit test here applies it; in Unity it transforms
		/// every GUI rect.
		/// </summary>
		public static Matrix4x4 matrix;
		public static GUISkin skin { get { return current ?? builtIn; } set { current = value; } }

		internal static void Reset() { builtIn = new GUISkin { name = "builtin" }; current = null; matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1)); }

		static void Draw(string kind, Rect rect, string text, GUIStyle style, Texture texture, bool value)
		{
			Engine.DrawList.Add(new Engine.DrawItem { kind = kind, rect = rect, text = text, style = style == null ? null : style.name, texture = texture == null ? null : texture.name, value = value });
		}

		static bool Clicked(Rect rect)
		{
			return Input.GetMouseButtonUp(0) && rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static void DrawTexture(Rect position, Texture image) { Draw("DrawTexture", position, null, null, image, false); }
		/// <summary>
		/// Scale mode, blending and aspect are ignored, and the full position rect is recorded;
		/// Unity fits or crops the image inside that rect.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text, style, null, false); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("Button", position, text, style, null, false);
			return Clicked(position);
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			if (Clicked(position)) value = !value;
			Draw("Toggle", position, text, style, null, value);
			return value;
		}
	}

	public class GUIElement : Behaviour
	{
		public bool HitTest(Vector3 screenPosition) { return ScreenRect().Contains(screenPosition); }

		internal virtual Rect ScreenRect() { return new Rect(); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		internal override Rect ScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		/// <summary>Host call, no Unity member: the element's rect in screen pixels from the top left.</summary>
		public Rect GuiRect()
		{
			Rect r = ScreenRect();
			return new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height);
		}
	}
}
