// Stand-in for the Unity engine (not rebuilt, nothing is drawn): the members that the game's scripts
// call, a scene of GameObjects, SendMessage and Invoke by name, Application.LoadLevel, and Host.frame,
// the player loop that the example and the tests run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class GameObject {
		public string name;
		public Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;
		internal List<MonoBehaviour> components = new List<MonoBehaviour>();

		public GameObject(string name){
			this.name = name;
			Host.objects.Add(this);
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		// No object here has children, so only the object itself is searched.
		public T GetComponentInChildren<T>() where T : class {
			return GetComponent<T>();
		}

		// Calls the named method, private ones too, on each of this object's MonoBehaviours.
		public void SendMessage(string methodName){
			bool received = false;
			foreach(MonoBehaviour component in components.ToArray()){
				received |= component.receive(methodName);
			}
			if(!received){
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name){
			return Host.objects.Find(gameObject => gameObject.activeSelf && gameObject.name == name);
		}
	}

	public class MonoBehaviour {
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class {
			return gameObject.GetComponentInChildren<T>();
		}

		public void SendMessage(string methodName){
			gameObject.SendMessage(methodName);
		}

		public void Invoke(string methodName, float time){
			Host.invokes.Add((this, methodName, Host.now + time));
		}

		internal bool receive(string methodName){
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			return method != null;
		}
	}

	public class Transform {
		public Vector3 localScale = Vector3.one;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Color {
		public float r, g, b;

		public Color(float r, float g, float b){
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
	}

	public class AudioClip {
	}

	public static class Random {
		private static System.Random random = new System.Random();

		// Like the engine's: min included, max excluded.
		public static int Range(int min, int max){
			return random.Next(min, max);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Application {
		public static string loadedLevelName = "";
		// Builds a level's objects, as its scene would hold them; the example sets it.
		public static Action<string> levelBuilder;

		public static void LoadLevel(string name){
			Host.objects.Clear();
			Host.invokes.Clear();
			loadedLevelName = name;
			levelBuilder(name);
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	// The engine's player loop, run by the example and the tests.
	public static class Host {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour behaviour, string methodName, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static float now;

		// One frame: Awake then Start on the components that have not had them, Update on all, then the
		// Invokes that are due.
		public static void frame(float deltaTime){
			Time.deltaTime = deltaTime;
			MonoBehaviour[] live = objects.Where(gameObject => gameObject.activeSelf).SelectMany(gameObject => gameObject.components).ToArray();
			foreach(MonoBehaviour behaviour in live.Where(behaviour => !behaviour.awoken)){
				behaviour.awoken = true;
				behaviour.receive("Awake");
			}
			foreach(MonoBehaviour behaviour in live.Where(behaviour => !behaviour.started)){
				behaviour.started = true;
				behaviour.receive("Start");
			}
			foreach(MonoBehaviour behaviour in live){
				behaviour.receive("Update");
			}
			now += deltaTime;
			foreach(var call in invokes.Where(call => call.time <= now).ToArray()){
				invokes.Remove(call);
				call.behaviour.receive(call.methodName);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface ISocialPlatform {
	}
}
