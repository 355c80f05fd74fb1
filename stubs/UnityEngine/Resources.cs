// Stand-in for the Unity engine (not Unity's code): assets loaded from the Resources folder
// beside the program, player preferences kept in memory, the screen size and level loading.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public class Texture2D : Object {
		public int width;
		public int height;
	}

	public class Font : Object {
	}

	public class AudioClip : Object {
	}

	public static class Resources {
		// A .png becomes a Texture2D sized from its header, a .ttf a Font, a .wav an AudioClip;
		// a missing file gives null.
		public static Object Load(string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if(File.Exists(file + ".png")) {
				byte[] png = File.ReadAllBytes(file + ".png");
				return new Texture2D { name = path, width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)),
					height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
			}
			if(File.Exists(file + ".ttf"))
				return new Font { name = path };
			if(File.Exists(file + ".wav"))
				return new AudioClip { name = path };
			return null;
		}
	}

	public static class PlayerPrefs {
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}
	}

	public static class Screen {
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application {
		// No scenes exist here: the level's name is printed in their place.
		public static void LoadLevel(string name) {
			Console.WriteLine("LoadLevel " + name);
		}
	}
}
