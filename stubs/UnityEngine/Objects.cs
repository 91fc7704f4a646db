// Plain stand-in for the Unity engine (not rebuilt here): scene objects, components, coroutines and the frame loop the host runs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		internal static List<GameObject> scene = new List<GameObject>();
		List<Component> components = new List<Component>();
		
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		
		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent<Transform>();
			scene.Add(this);
		}
		
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		
		public void SetActive(bool value)
		{
			activeSelf = value;
		}
		
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
		
		//The active object of that name, or null
		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(o => o.activeSelf && o.name == name);
		}
		
		//Calls the method of that name, private or not, on each component that has it
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
				{
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}
	}
	
	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		
		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}
	
	//No parenting here, so the local position and rotation are the world ones
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		
		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}
		
		public Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * point;
		}
	}
	
	public class WaitForSeconds
	{
		internal float seconds;
		
		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
	
	public class MonoBehaviour : Component
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
		}
		
		static List<Routine> routines = new List<Routine>();
		
		//Runs the routine to its first yield; the frame loop resumes it
		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { owner = this, body = routine };
			if (Step(r))
			{
				routines.Add(r);
			}
		}
		
		public void StopCoroutine(string methodName)
		{
			routines.RemoveAll(r => r.owner == this && r.body.GetType().Name.StartsWith("<" + methodName + ">"));
		}
		
		static bool Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				return false;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
			return true;
		}
		
		internal static void ResumeCoroutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (Time.time >= r.resumeAt && routines.Contains(r) && !Step(r))
				{
					routines.Remove(r);
				}
			}
		}
		
		internal static void StopAll()
		{
			routines.Clear();
		}
	}
	
	//The host's frame loop: what Unity runs between the scripts' messages
	public static class Engine
	{
		static void Send(string message)
		{
			foreach (GameObject o in GameObject.scene.ToArray())
			{
				if (o.activeSelf)
				{
					o.SendMessage(message);
				}
			}
		}
		
		//Awake on every object, the levels asked for meanwhile loaded as that frame ends, then Start
		public static void Start()
		{
			Send("Awake");
			Application.EndFrame();
			Send("Start");
		}
		
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Send("Update");
			MonoBehaviour.ResumeCoroutines();
			Send("LateUpdate");
		}
	}
}
