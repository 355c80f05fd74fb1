// Stand-in for the Unity engine (not Unity's code): the immediate-mode GUI, events and input.
// Its screen is the console: on a Repaint event each Box, DrawTexture, Label and Button writes
// one line with its screen rectangle.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Prints x,y WxH, unlike Unity's Rect, which prints a labelled (x:, y:, width:, height:)
		/// form.
		/// </summary>
		public override string ToString() {
			return x + "," + y + " " + width + "x" + height;
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;
		public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Color32 {
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c) {
			return new Color { r = c.r / 255f, g = c.g / 255f, b = c.b / 255f, a = c.a / 255f };
		}
	}

	public enum TextAnchor { UpperLeft, MiddleLeft, MiddleCenter, LowerLeft }

	public enum KeyCode { Escape = 27 }

	public enum EventType { MouseUp, KeyDown, Repaint, Layout }

	// The host sets the current event for each frame.
	public class Event {
		public static Event current;
		public EventType type;
		public Vector2 mousePosition;
		public KeyCode keyCode;
	}

	public static class Input {
		/// <summary>
		/// Reads the frame's current event in this stub, unlike Unity, whose Input.GetKeyDown reads
		/// keyboard state whatever the GUI event is.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) {
			return Event.current != null && Event.current.type == EventType.KeyDown && Event.current.keyCode == key;
		}
	}

	public class GUIStyleState {
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin {
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin();
		private static readonly Stack<Rect> groups = new Stack<Rect>();

		// Groups add up their offsets, so that each rectangle is drawn in screen coordinates.
		public static void BeginGroup(Rect position) {
			groups.Push(OnScreen(position));
		}

		public static void EndGroup() {
			groups.Pop();
		}

		public static void Box(Rect position, string text) {
			Draw("Box", text, position, string.Empty);
		}

		public static void DrawTexture(Rect position, Texture2D image) {
			Draw("DrawTexture", image.name, position, string.Empty);
		}

		public static void Label(Rect position, string text) {
			GUIStyle style = skin.label;
			Draw("Label", text, position, " " + style.font?.name + " " + style.fontSize + " " + style.normal.textColor + " " + style.alignment);
		}

		// True when the frame's event is a mouse-up inside the button.
		public static bool Button(Rect position, string text) {
			// Any mouse-up inside counts as a click here, unlike Unity, whose button also needs
			// the press to have started on it.
			Draw("Button", text, position, string.Empty);
			Rect screen = OnScreen(position);
			Event e = Event.current;
			return e != null && e.type == EventType.MouseUp
				&& e.mousePosition.x >= screen.x && e.mousePosition.x < screen.x + screen.width
				&& e.mousePosition.y >= screen.y && e.mousePosition.y < screen.y + screen.height;
		}

		private static Rect OnScreen(Rect position) {
			Rect group = groups.Count > 0 ? groups.Peek() : new Rect();
			return new Rect(group.x + position.x, group.y + position.y, position.width, position.height);
		}

		private static void Draw(string control, string content, Rect position, string style) {
			if(Event.current != null && Event.current.type == EventType.Repaint)
				Console.WriteLine(control + " \"" + content + "\" " + OnScreen(position) + style);
		}
	}
}
