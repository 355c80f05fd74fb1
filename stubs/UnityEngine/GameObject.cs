// Stand-in for the Unity engine (not Unity's code): objects, components, SendMessage and a sound
// source that prints, enough for the game's scripts to run in a plain .NET program.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject() {
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// Calls the method of that name on each component that has it, as Unity does.
		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach(Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method == null)
					continue;
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
				received = true;
			}
			if(!received)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public void SendMessage(string methodName, object value = null) {
			gameObject.SendMessage(methodName, value);
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.components.OfType<T>().FirstOrDefault();
		}
	}

	public class Transform : Component {
	}

	public class MonoBehaviour : Component {
	}

	// Stands in for the sound device: a clip played is printed on the console.
	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("AudioSource plays " + clip.name);
		}
	}
}
