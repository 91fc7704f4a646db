// Plain stand-in for the Unity engine (not rebuilt here): input, time, saved settings, levels and the log.
// The host sets the touches, tilt and loaded level; PlayerPrefs are kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}
	
	public static class Input
	{
		public static bool multiTouchEnabled;
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		
		public static int touchCount { get { return touches.Length; } }
		
		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
		
		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}
	
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}
	
	public static class PlayerPrefs
	{
		static Dictionary<string, object> saved = new Dictionary<string, object>();
		
		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return saved.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}
		
		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object value;
			return saved.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}
		
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static void SetFloat(string key, float value) { saved[key] = value; }
		public static void DeleteKey(string key) { saved.Remove(key); }
		public static void Save() { }
	}
	
	public static class Application
	{
		public static int loadedLevel;
		
		//The host's builders of the levels that are loaded additively, by name
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static List<string> loading = new List<string>();
		
		//The level's objects are built when the frame ends, not at once
		public static void LoadLevelAdditive(string name)
		{
			loading.Add(name);
		}
		
		internal static void EndFrame()
		{
			foreach (string name in loading.ToArray())
			{
				loading.Remove(name);
				levels[name]();
			}
		}
		
		//Leaves the current level's objects, routines and loads behind; the host builds the new one's
		public static void LoadLevel(int index)
		{
			GameObject.scene.Clear();
			loading.Clear();
			MonoBehaviour.StopAll();
			loadedLevel = index;
		}
	}
	
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
