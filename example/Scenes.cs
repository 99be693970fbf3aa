/*
 * Builds four scenes by hand on the stub engine, pointing each script's fields at fresh
 * GameObjects, and Main walks through them in order, printing what each one does. Every builder
 * starts with Player.Load, which sends OnDisable to the last scene's behaviours and drops them
 * with their pending calls, so the next frames run only the new script. The garage and drive
 * helpers run frames before printing.
 */
using System;
using UnityEngine;

public static class Scenes {
	public static BribeviaLoading LoadingScene(){
		Player.Load();
		var l=new GameObject("spinner").AddComponent<BribeviaLoading>();
		l.timuzlogo=new GameObject("timuzlogo");
		l.plystore=new GameObject("plystore");
		l.loadingTxt=text("loadingTxt");
		return l;
	}
	public static UpgradeController GarageScene(){
		Player.Load();
		var g=new GameObject("upgrade").AddComponent<UpgradeController>();
		// Fills ten slots in arrays the controller must already size; each dot gets bulletEnabled
		// and bulletDisabled children, which are found later by name.
		for(int i=0;i<10;i++){
			g.trucks[i]=new GameObject("truck"+(i+1));
			g.dots[i]=new GameObject("dot"+(i+1));
			new GameObject("bulletEnabled").transform.parent=g.dots[i].transform;
			new GameObject("bulletDisabled").transform.parent=g.dots[i].transform;
		}
		g.money=text("money");g.cost=text("cost");g.status=text("status");
		g.blackfade=new GameObject("blackfade");
		return g;
	}
	public static Store StoreScene(){
		Player.Load();
		var s=new GameObject("store").AddComponent<Store>();
		s.noads_btn=new GameObject("noads_btn");
		s.unlock_trucks_btn=new GameObject("unlock_trucks_btn");
		s.unlocklvls_btn=new GameObject("unlocklvls_btn");
		return s;
	}
	public static TruckController DriveScene(){
		Player.Load();
		var t=new GameObject("truck").AddComponent<TruckController>();
		// The camera test expects the camera to settle near x 10, this position, once it follows
		// the truck instead of start.
		t.transform.position=new Vector3(10,2,0);
		t.truckbody=t.gameObject.AddComponent<Rigidbody2D>();
		t.wheelJoint=t.gameObject.AddComponent<WheelJoint2D>();
		t.backwheelmotor=new GameObject("backwheel").AddComponent<Rigidbody2D>();
		t.backwheel2motor=new GameObject("backwheel2").AddComponent<Rigidbody2D>();
		t.truckno=UpgradeController.playselectedtruck;
		new GameObject("camera").AddComponent<SmoothFollow2D>().target=new GameObject("start").transform;
		return t;
	}
	static TextMesh text(string name){return new GameObject(name).AddComponent<TextMesh>();}

	static void Main(){
		var l=LoadingScene();
		// Eight half-second runs print the loading text over four seconds as its dots change.
		for(int i=0;i<8;i++){Player.Run(0.5f);Console.WriteLine(l.loadingTxt.text);}
		PlayerPrefs.SetInt("CARTRANSPORTER2D_money",10000);
		var g=GarageScene();
		Player.Frame();
		garage(g,"opened");
		g.MoveNext();garage(g,"next");
		g.SelectTruck();garage(g,"select");
		g.MoveNext();garage(g,"next");
		g.SelectTruck();garage(g,"select");
		g.MoveBack();g.MoveBack();g.SelectTruck();garage(g,"back twice, select");
		var s=StoreScene();
		Player.Frame();
		s.callNoAds();s.callUnLockAllTrucks();s.callUnLockAllLevels();
		Console.WriteLine("buttons shown: "+s.noads_btn.activeSelf+" "+s.unlock_trucks_btn.activeSelf+" "+s.unlocklvls_btn.activeSelf);
		var t=DriveScene();
		Player.Frame();
		t.StartRide();
		Input.held=true;
		// x 600 and 100 fall on opposite halves of the stub's 800-wide screen; the button stays
		// held across both.
		drive(t,"right",600,1);drive(t,"left",100,2);
		Input.held=false;
		drive(t,"let go",0,1);
	}
	static void garage(UpgradeController g,string what){
		Player.Run(0.5f);
		Console.WriteLine(what+": truck "+UpgradeController.playselectedtruck+" to drive, money "+g.money.text+", cost "+g.cost.text+", "+g.status.text);
	}
	static void drive(TruckController t,string what,float x,float seconds){
		Input.mousePosition=new Vector3(x,0,0);
		// AddTorque only accumulates, so the difference from this reading is the torque added
		// during the run.
		float torque=t.backwheelmotor.torque;
		Player.Run(seconds);
		Console.WriteLine(what+": wheel torque "+(t.backwheelmotor.torque-torque).ToString("0.00")+", camera at "+SmoothFollow2D.obj.transform.position);
	}
}
