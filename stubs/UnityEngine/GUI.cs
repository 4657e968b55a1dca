// Plain stand-in for the Unity engine, not the engine: immediate GUI, GUI elements and art.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	// Rects have their origin top-left; each frame's calls are kept for the host to show.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static List<string> calls = new List<string>();

		// True in the frame the left mouse button is released inside the rect.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("Button", position, style.normal.background);
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
		public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", position, image); }
		public static void Box(Rect position, string text) { Record("Box", position, null); }

		static void Record(string kind, Rect r, Texture texture)
		{
			float turned = Mathf.Repeat(Mathf.Atan2(matrix.m[1, 0], matrix.m[0, 0]) * Mathf.Rad2Deg, 360);
			calls.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0} {2:0} {3:0}x{4:0} {5}{6}", kind, r.x, r.y, r.width, r.height,
				texture ? texture.name : "-", Mathf.Round(turned) % 360 == 0 ? "" : string.Format(CultureInfo.InvariantCulture, " turned {0:0}", turned)));
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 pivot = pivotPoint;
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, new Vector3(1, 1, 1)) * Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angle), new Vector3(1, 1, 1))
				* Matrix4x4.TRS(-pivot, Quaternion.identity, new Vector3(1, 1, 1)) * GUI.matrix;
		}
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public enum TextAnchor { MiddleLeft, MiddleCenter, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }

	// Its transform's x and y are fractions of the screen.
	public class GUIText : Behaviour
	{
		public string text = "";
		public TextAnchor anchor;
		public TextAlignment alignment;
		public int fontSize;
		public Material material = new Material();
	}

	// Shown at its transform's x and y, fractions of the screen, offset by pixelInset; origin bottom-left.
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			return ScreenRect.Contains(screenPosition);
		}

		public Rect ScreenRect
		{
			get { return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); }
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class Material
	{
		public Color color;
	}
}
