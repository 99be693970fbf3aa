/*
 * Exercises the loading, garage, store and drive scenes through the stub frame loop with xUnit,
 * checking text, alpha, positions, saved prefs, button visibility and wheel torque. Tests share
 * static state, so parallel running is switched off. The constructor resets prefs, paid products,
 * the ad manager and input, and routes Console into log so tests can search what Debug.Log
 * printed.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

public class GameTests {
	StringWriter log=new StringWriter();
	/// <summary>
	/// Product ids the Store is expected to use; putting them in GoogleIAB.paid makes the stub
	/// report them as bought.
	/// </summary>
	const string noads="timuzsolutions.cartransporter.noads",trucks="timuzsolutions.cartransporter.unlockalltrucks",levels="timuzsolutions.cartransporter.unlockalllevels";

	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every one.
	/// </summary>
	public GameTests(){
		PlayerPrefs.DeleteAll();
		GoogleIAB.paid.Clear();
		BribeviaAdsManager.Instance=new BribeviaAdsManager();
		Input.held=false;
		Console.SetOut(log);
	}

	/// <summary>
	/// The first frame shows one dot and hides the logo, the second leaves z at -6, and the dots
	/// then grow and wrap about every half second.
	/// </summary>
	[Fact]
	public void LoadingCyclesItsTextSpinsAndFadesTheLogos(){
		var l=Scenes.LoadingScene();
		Player.Frame();
		Assert.Equal("Loading.",l.loadingTxt.text);
		Assert.Equal(0,l.timuzlogo.alpha);
		Player.Frame();
		Assert.Equal(-6,l.transform.eulerAngles.z);
		Player.Run(0.99f);
		Assert.Equal("Loading..",l.loadingTxt.text);
		Player.Run(0.5f);
		Assert.Equal("Loading...",l.loadingTxt.text);
		Assert.Equal((0,0),(l.plystore.alpha,l.timuzlogo.alpha));
		Player.Run(0.5f);
		Assert.Equal("Loading.",l.loadingTxt.text);
		Player.Run(2);
		Assert.Equal(1,l.timuzlogo.alpha);
	}

	/// <summary>
	/// 10000 buys truck 2 at 3500, leaving 6500, which falls short of truck 3's 8500; stepping back
	/// twice reaches truck 1, which is already owned.
	/// </summary>
	[Fact]
	public void GarageBrowsesBuysAndSelects(){
		PlayerPrefs.SetInt("CARTRANSPORTER2D_money",10000);
		var g=Scenes.GarageScene();
		Player.Run(0.5f);
		Assert.Equal("10000",g.money.text);
		Assert.Equal("0",g.cost.text);
		Assert.Equal(1,g.trucks[0].alpha);
		Assert.Equal(0,g.trucks[1].alpha);
		Assert.True(g.dots[0].transform.FindChild("bulletEnabled").gameObject.activeSelf);
		Assert.Contains("ad: LEVEL_COMPLETE",log.ToString());
		g.MoveNext();
		Player.Run(0.5f);
		Assert.Equal(("3500","BUY"),(g.cost.text,g.status.text));
		Assert.Equal(1,g.trucks[1].alpha);
		Assert.Equal(2,g.trucks[0].transform.position.x);
		g.SelectTruck();
		Assert.Equal(("6500","PURCHASE SUCCESSFUL",2),(g.money.text,g.status.text,UpgradeController.playselectedtruck));
		g.MoveNext();
		Assert.Equal("NOT ENOUGH MONEY",g.status.text);
		g.MoveBack();g.MoveBack();
		Assert.Equal("AVAILABLE",g.status.text);
		g.SelectTruck();
		Assert.Equal(("SELECTED",1),(g.status.text,UpgradeController.playselectedtruck));
	}

	/// <summary>
	/// 3000 is under truck 2's 3500, so neither the money nor the owned flags change.
	/// </summary>
	[Fact]
	public void TooLittleMoneyBuysNothing(){
		PlayerPrefs.SetInt("CARTRANSPORTER2D_money",3000);
		var g=Scenes.GarageScene();
		Player.Frame();
		g.MoveNext();
		g.SelectTruck();
		Assert.Equal(("3000","NOT ENOUGH MONEY"),(g.money.text,g.status.text));
		Assert.Equal(3000,GameController.GetSavedMoney());
		Assert.Equal("1000000000",GameController.GetSavedTruck());
	}

	/// <summary>
	/// 9000 minus truck 3's 8500 leaves 500; after reopening, the skipped truck 2 also reads
	/// AVAILABLE, matching GetSavedTruck flagging every truck below the saved count.
	/// </summary>
	[Fact]
	public void BoughtTruckIsOwnedWhenTheGarageOpensAgain(){
		PlayerPrefs.SetInt("CARTRANSPORTER2D_money",9000);
		var g=Scenes.GarageScene();
		Player.Frame();
		g.MoveNext();g.MoveNext();
		g.SelectTruck();
		g=Scenes.GarageScene();
		Player.Frame();
		Assert.Equal(("500","8500",3),(g.money.text,g.cost.text,UpgradeController.playselectedtruck));
		g.MoveBack();
		Assert.Equal("AVAILABLE",g.status.text);
	}

	/// <summary>
	/// Four logged inventory answers are expected: one when the store opens, then one after each of
	/// the three refused purchases.
	/// </summary>
	[Fact]
	public void StoreUnpaidFailsAndAsksTheInventoryAgain(){
		var s=Scenes.StoreScene();
		Player.Frame();
		s.callNoAds();s.callUnLockAllTrucks();s.callUnLockAllLevels();
		Assert.Equal(4,log.ToString().Split("queryInventorySucceededEvent").Length-1);
		Assert.True(s.noads_btn.activeSelf&&s.unlock_trucks_btn.activeSelf&&s.unlocklvls_btn.activeSelf);
		Assert.Equal("1000000000",GameController.GetSavedTruck());
		Assert.Equal(0,PlayerPrefs.GetInt("CARTRANSPORTER2D_locks",0));
	}

	/// <summary>
	/// Products become paid only after the opening query, so the buttons start out shown and each
	/// purchase call then succeeds.
	/// </summary>
	[Fact]
	public void StorePaidPurchasesUnlock(){
		var s=Scenes.StoreScene();
		Player.Frame();
		GoogleIAB.paid.UnionWith(new[]{noads,trucks,levels});
		s.callNoAds();
		BribeviaAdsManager.Instance.ShowAd(GameState.MENU);
		Assert.DoesNotContain("ad:",log.ToString());
		Assert.False(s.noads_btn.activeSelf);
		Assert.True(s.unlock_trucks_btn.activeSelf);
		s.callUnLockAllTrucks();
		// All ten flags need a saved truck count of at least 11.
		Assert.Equal(("true","1111111111"),(PlayerPrefs.GetString("ct_trucksUnlock"),GameController.GetSavedTruck()));
		Assert.False(s.unlock_trucks_btn.activeSelf);
		s.callUnLockAllLevels();
		Assert.Equal(("true",21),(PlayerPrefs.GetString("ct_trucksnlevels"),PlayerPrefs.GetInt("CARTRANSPORTER2D_locks",0)));
		Assert.False(s.unlocklvls_btn.activeSelf);
	}

	/// <summary>
	/// The products are paid before the store opens, so the opening inventory alone hides two
	/// buttons and unlocks the trucks.
	/// </summary>
	[Fact]
	public void StoreRestoresFromTheInventory(){
		GoogleIAB.paid.UnionWith(new[]{noads,trucks});
		var s=Scenes.StoreScene();
		Player.Frame();
		Assert.False(s.noads_btn.activeSelf||s.unlock_trucks_btn.activeSelf);
		Assert.True(s.unlocklvls_btn.activeSelf);
		Assert.Equal("1111111111",GameController.GetSavedTruck());
	}

	/// <summary>
	/// The saved flag strings alone unlock everything when the store starts; the garage then lands
	/// on truck 10, costing 60000.
	/// </summary>
	[Fact]
	public void SavedFlagsUnlockAllTrucksAndLevels(){
		PlayerPrefs.SetString("ct_trucksUnlock","true");
		PlayerPrefs.SetString("ct_trucksnlevels","true");
		Scenes.StoreScene();
		Player.Frame();
		Assert.Equal(21,PlayerPrefs.GetInt("CARTRANSPORTER2D_locks",0));
		var g=Scenes.GarageScene();
		Player.Frame();
		Assert.Equal(("60000",10),(g.cost.text,UpgradeController.playselectedtruck));
	}

	/// <summary>
	/// At x 400, five frames give -1.2 (-0.24 a frame) on both wheels; two seconds later one frame
	/// adds -4.5, and the camera closes on the truck at x 10.
	/// </summary>
	[Fact]
	public void DriveAddsSpeedAsTorqueAndTheCameraFollows(){
		UpgradeController.playselectedtruck=2;
		var t=Scenes.DriveScene();
		Player.Frame();
		Assert.Equal(0,SmoothFollow2D.obj.transform.position.x);
		t.StartRide();
		Assert.False(t.truckbody.isKinematic||t.wheelJoint.useMotor);
		Input.held=true;
		Input.mousePosition=new Vector3(400,0,0);
		Player.Run(0.1f);
		Assert.Equal(-1.2f,t.backwheelmotor.torque,4);
		Assert.Equal(-1.2f,t.backwheel2motor.torque,4);
		Player.Run(2);
		float torque=t.backwheelmotor.torque;
		Player.Frame();
		Assert.Equal(-4.5f,t.backwheelmotor.torque-torque,4);
		Assert.InRange(SmoothFollow2D.obj.transform.position.x,9.9f,10);
	}

	/// <summary>
	/// Held input adds nothing before StartRide; at x 100, five frames give 0.75, and after one
	/// released frame a single held frame adds only 0.05.
	/// </summary>
	[Fact]
	public void DriveWaitsForTheRideReversesOnTheLeftAndStopsOnLettingGo(){
		UpgradeController.playselectedtruck=1;
		var t=Scenes.DriveScene();
		Input.held=true;
		Input.mousePosition=new Vector3(100,0,0);
		Player.Run(0.1f);
		Assert.Equal(0,t.backwheelmotor.torque);
		Assert.True(t.truckbody.isKinematic&&t.wheelJoint.useMotor);
		t.StartRide();
		Player.Run(0.1f);
		Assert.Equal(0.75f,t.backwheelmotor.torque,4);
		Input.held=false;
		Player.Frame();
		Input.held=true;
		Player.Frame();
		Assert.Equal(0.8f,t.backwheelmotor.torque,4);
	}
}
