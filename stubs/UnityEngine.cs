// Stands in for the Unity engine: the members the scripts use, and a plain frame loop in place of the Unity player.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x,y,z;
		public Vector3(float x,float y,float z){this.x=x;this.y=y;this.z=z;}
		public static Vector3 back{get{return new Vector3(0,0,-1);}}
		public static Vector3 operator+(Vector3 a,Vector3 b){return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);}
		public static Vector3 operator*(Vector3 a,float f){return new Vector3(a.x*f,a.y*f,a.z*f);}
		/// <summary>
		/// Prints only x and y, unlike Unity, which includes z.
		/// </summary>
		public override string ToString(){return "("+x.ToString("0.00")+", "+y.ToString("0.00")+")";}
	}
	public static class Mathf {
		public static float Clamp(float v,float min,float max){return Math.Clamp(v,min,max);}
	}
	public static class Debug {
		public static void Log(object o){Console.WriteLine(o);}
	}
	public static class Screen {
		public static int width=800;
	}
	public static class Input {
		public static bool held;
		public static Vector3 mousePosition;
		public static bool GetMouseButton(int b){return b==0&&held;}
	}
	/// <summary>
	/// Values live in memory and vanish with the process, unlike Unity's PlayerPrefs, which persist
	/// on the device.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string,object> prefs=new Dictionary<string,object>();
		public static string GetString(string k){return prefs.GetValueOrDefault(k) as string??"";}
		public static int GetInt(string k,int d){return prefs.GetValueOrDefault(k) is int i?i:d;}
		public static void SetString(string k,string v){prefs[k]=v;}
		public static void SetInt(string k,int v){prefs[k]=v;}
		public static void DeleteAll(){prefs.Clear();}
	}
	public class GameObject {
		public string name;
		public bool activeSelf=true;
		public float alpha=1;
		public Transform transform;
		public GameObject(string name){this.name=name;transform=new Transform{gameObject=this};}
		public void SetActive(bool value){activeSelf=value;}
		public T AddComponent<T>() where T:Component,new(){
			T c=new T{gameObject=this};
			// Awake waits for the next Player.Frame here, while Unity calls it during
			// AddComponent.
			if(c is MonoBehaviour b){Player.fresh.Add(b);}
			return c;
		}
	}
	public class Component {
		public GameObject gameObject;
		public Transform transform{get{return gameObject.transform;}}
	}
	public class Transform : Component {
		public Vector3 position,eulerAngles;
		Transform up;
		List<Transform> children=new List<Transform>();
		/// <summary>
		/// Setting parent never removes the child from its old parent's list, unlike Unity's
		/// reparenting.
		/// </summary>
		public Transform parent{get{return up;}set{up=value;value.children.Add(this);}}
		public void Rotate(Vector3 angles){eulerAngles+=angles;}
		public Transform FindChild(string n){return children.Find(c=>c.gameObject.name==n);}
	}
	public class TextMesh : Component {
		public string text;
	}
	public class GUITexture : Component {}
	public class WheelJoint2D : Component {
		public bool useMotor;
	}
	public class Rigidbody2D : Component {
		public bool isKinematic;
		public float torque;
		public void AddTorque(float t){torque+=t;}
	}
	public class MonoBehaviour : Component {
		public static void print(object o){Debug.Log(o);}
		public void Invoke(string m,float time){InvokeRepeating(m,time,0);}
		public void InvokeRepeating(string m,float time,float rate){Player.calls.Add(new Player.Call{b=this,m=m,due=Player.time+time,rate=rate});}
		internal void send(string m){GetType().GetMethod(m,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)?.Invoke(this,null);}
	}
	public static class Player {
		public const float deltaTime=0.02f;
		public static float time;
		internal static List<MonoBehaviour> fresh=new List<MonoBehaviour>(),all=new List<MonoBehaviour>();
		internal class Call {public MonoBehaviour b;public string m;public float due,rate;}
		internal static List<Call> calls=new List<Call>();
		public static void Frame(){
			var added=fresh;
			fresh=new List<MonoBehaviour>();
			added.ForEach(b=>b.send("Awake"));
			added.ForEach(b=>b.send("Start"));
			all.AddRange(added);
			foreach(var b in all.ToArray()){if(b.gameObject.activeSelf){b.send("Update");}}
			foreach(var c in calls.ToArray()){
				if(c.due>time+deltaTime/2){continue;}
				c.b.send(c.m);
				if(c.rate>0){c.due+=c.rate;}else{calls.Remove(c);}
			}
			time+=deltaTime;
		}
		public static void Run(float seconds){for(int i=(int)Math.Round(seconds/deltaTime);i>0;i--){Frame();}}
		public static void Load(){
			all.ForEach(b=>b.send("OnDisable"));
			all.Clear();fresh.Clear();calls.Clear();
		}
	}
}
