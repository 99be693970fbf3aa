/*
 * Drives a 2D truck that stays kinematic with its wheel motor on until StartRide releases it.
 * After that, holding the pointer on the right half of the screen builds speed and holding on the
 * left half lowers it, and the speed is applied as torque to both drive wheels.
 */
using UnityEngine;

public class TruckController : MonoBehaviour {
	public Rigidbody2D backwheelmotor;public Rigidbody2D backwheel2motor;
	public int truckno=1;
	private float speed;
	public bool started;
	public WheelJoint2D wheelJoint;
	public Rigidbody2D truckbody;
	public static TruckController obj;
	// Use this for initialization
	void Start () {
	
		obj=this;
		wheelJoint.useMotor=true;
		truckbody.isKinematic=true;
	}
	public void StartRide(){
		started=true;
		wheelJoint.useMotor=false;
		truckbody.isKinematic=false;
		SmoothFollow2D.obj.ShiftTarget();
		}
	// Update is called once per frame
	void Update () {
			
			
		// Releasing the pointer, or holding it before StartRide, drops speed to zero at once.
		if(Input.GetMouseButton(0)&&started)
		{
			if(Input.mousePosition.x/Screen.width>=0.5f)
			
			{	if(truckno==1)
				{speed+=0.05f;
				speed=Mathf.Clamp(speed,-4,4);}
				else if(truckno==2)
				{speed+=0.08f;
				speed=Mathf.Clamp(speed,-4.5f,4.5f);}
				else if(truckno==3)
				{speed+=0.1f;
				speed=Mathf.Clamp(speed,-4.8f,4.8f);}
				else if(truckno==4)
				{speed+=0.14f;
				speed=Mathf.Clamp(speed,-5f,5f);}
				else if(truckno==5)
				{speed+=0.18f;
				speed=Mathf.Clamp(speed,-5.5f,5.5f);}
				else if(truckno==6)
				{speed+=0.2f;
				speed=Mathf.Clamp(speed,-5.7f,5.7f);}
				else if(truckno==7)
				{speed+=0.24f;
				speed=Mathf.Clamp(speed,-5.9f,5.9f);}
				else if(truckno==8)
				{speed+=0.24f;
				speed=Mathf.Clamp(speed,-5.9f,5.9f);}
				else if(truckno==9)
				{speed+=0.25f;
				speed=Mathf.Clamp(speed,-6,6);}
				else if(truckno==10)
				{speed+=0.26f;
				speed=Mathf.Clamp(speed,-6,6);}
			backwheel2motor.AddTorque(-speed);
			backwheelmotor.AddTorque(-speed);
			}
			else
			{speed-=0.05f;
			speed=Mathf.Clamp(speed,-4,4);
			backwheel2motor.AddTorque(-speed);
			backwheelmotor.AddTorque(-speed);
			}
		}
		else
		{speed=0;}
		
		
	}
}
