// Stands in for the iTween plug-in: fades and moves a GameObject over time, driven by the frame loop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	bool move;
	float from=float.NaN,to,time,delay,t;
	public static Hashtable Hash(params object[] args){
		var h=new Hashtable();
		for(int i=0;i+1<args.Length;i+=2){h[args[i]]=args[i+1];}
		return h;
	}
	static float get(Hashtable h,string k){return Convert.ToSingle(h[k]??0);}
	static iTween add(GameObject g,Hashtable h,bool move){
		var w=g.AddComponent<iTween>();
		w.move=move;w.time=get(h,"time");w.delay=get(h,"delay");
		w.to=get(h,move?"x":h.ContainsKey("a")?"a":"alpha");
		return w;
	}
	public static void FadeTo(GameObject g,Hashtable h){add(g,h,false);}
	public static void MoveTo(GameObject g,Hashtable h){add(g,h,true);}
	public static void FadeFrom(GameObject g,Hashtable h){
		var w=add(g,h,false);
		w.from=w.to;w.to=g.alpha;g.alpha=w.from;
	}
	float value{
		get{return move?transform.position.x:gameObject.alpha;}
		set{if(move){transform.position=new Vector3(value,transform.position.y,transform.position.z);}else{gameObject.alpha=value;}}
	}
	void Update () {
		if(t>delay+time){return;}
		t+=Player.deltaTime;
		if(t<delay){return;}
		if(float.IsNaN(from)){from=value;}
		// Progress is linear here and MoveTo ignores any y or z key, whereas iTween eases by
		// default and moves every axis given.
		value=from+(to-from)*(time>0?Mathf.Clamp((t-delay)/time,0,1):1);
	}
}
