/*
 * Moves its object by the smoothing fraction (a tenth by default) toward target each Update,
 * keeping z; obj holds the last awakened instance.
 */
using UnityEngine;

public class SmoothFollow2D : MonoBehaviour {
	public Transform target;
	public float smoothing=0.1f;
	public static SmoothFollow2D obj;
	void Awake () {
		obj=this;
	}
	void Update () {
		Vector3 pos=transform.position;
		transform.position=new Vector3(pos.x+(target.position.x-pos.x)*smoothing,pos.y+(target.position.y-pos.y)*smoothing,pos.z);
	}
	public void ShiftTarget(){
		target=TruckController.obj.transform;
	}
}
