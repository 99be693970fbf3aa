/*
 * Sells three Google Play in-app products: removing ads, unlocking all trucks and unlocking all
 * levels. Start reapplies saved unlocks, initializes billing, subscribes to the purchase and
 * inventory events and asks for the owned items. The three call methods start a purchase. The
 * success handlers hide the matching button and write the unlock values to PlayerPrefs, while a
 * failed purchase triggers a fresh inventory query.
 */
using UnityEngine;
using System.Collections.Generic;

public class Store : MonoBehaviour {

	GUITexture noads;
	GUITexture trucks;
	GUITexture levels;
	public GameObject noads_btn;
	public GameObject unlocklvls_btn;
	public GameObject unlock_trucks_btn;
	int nextlevel;
	public static Store obj;
	bool onTimeclick;
	void Start () {
		// The static handle points to the live instance, and checkLocks runs first so stored
		// unlock flags are reapplied before any billing reply arrives.
		obj=this;
		 checkLocks();
		string publicKey="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		GoogleIAB.init(publicKey);
		// The handlers are attached before queryInventory, so owned items reach
		// queryInventorySucceededEvent, and OnDisable detaches all four.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent; 
		GoogleIABManager.purchaseFailedEvent+=purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		onTimeclick=false;

			string[] skus = { "timuzsolutions.cartransporter.noads", "timuzsolutions.cartransporter.unlockalltrucks", "timuzsolutions.cartransporter.unlockalllevels" };
		GoogleIAB.queryInventory( skus );	
	}
	void OnDisable(){
					GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent-=purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent-=purchaseFailedEvent;
		}
	
	public void callNoAds(){
			GoogleIAB.purchaseProduct( "timuzsolutions.cartransporter.noads", "payload that gets stored and returned" );
			// onTimeclick stays true from a purchase request until either purchase event clears
			// it.
			onTimeclick=true;
		}
	public void callUnLockAllTrucks(){
		GoogleIAB.purchaseProduct( "timuzsolutions.cartransporter.unlockalltrucks", "payload that gets stored and returned" );
		onTimeclick=true;
		}
	public void callUnLockAllLevels(){
		GoogleIAB.purchaseProduct( "timuzsolutions.cartransporter.unlockalllevels", "payload that gets stored and returned" );
		onTimeclick=true;
		}
	
	
	void checkLocks(){
		if( PlayerPrefs.GetString("ct_trucksUnlock")=="true")
			{PlayerPrefs.SetInt("CARTRANSPORTER2D_t",11);}
		if(PlayerPrefs.GetString("ct_trucksnlevels")=="true")
			{PlayerPrefs.SetInt("CARTRANSPORTER2D_locks",21);}
		
		}
	
	
	/// <summary>
	/// Each product id has its own branch, and the unlock purchases also save a string flag that
	/// checkLocks turns into the stored int on later starts.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{		
		onTimeclick=false;
		
		
		if(purchase.productId== "timuzsolutions.cartransporter.noads")
			{		BribeviaAdsManager.Instance.RemoveAds();
				noads_btn.SetActive(false);
					
			}
		if(purchase.productId== "timuzsolutions.cartransporter.unlockalltrucks")
		{		PlayerPrefs.SetString("ct_trucksUnlock","true");
			PlayerPrefs.SetInt("CARTRANSPORTER2D_t",11);
			unlock_trucks_btn.SetActive(false);
				
		}
		if(purchase.productId== "timuzsolutions.cartransporter.unlockalllevels"){	PlayerPrefs.SetString("ct_trucksnlevels","true");
			
			PlayerPrefs.SetInt("CARTRANSPORTER2D_locks",21);
			unlocklvls_btn.SetActive(false);
				
		}

		checkLocks();
		
	}
		

/// <summary>
/// After a failed purchase the inventory is queried again, so items already owned are still applied
/// through queryInventorySucceededEvent.
/// </summary>
void purchaseFailedEvent( string error, int response )
{		onTimeclick=false;
	
	string[] skus = { "timuzsolutions.cartransporter.noads", "timuzsolutions.cartransporter.unlockalltrucks", "timuzsolutions.cartransporter.unlockalllevels" };
	GoogleIAB.queryInventory( skus );
}
	
void queryInventoryFailedEvent( string error )
{
}


/// <summary>
/// Applies every owned product returned by the store. Unlike a fresh purchase, it writes only the
/// int values and not the string flags, and checkLocks then reapplies any flags already saved.
/// </summary>
void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
{
	Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
	Prime31.Utils.logObject( purchases );
	Prime31.Utils.logObject( skus );
	
	foreach(GooglePurchase item in purchases){
		
		if(item.productId== "timuzsolutions.cartransporter.noads")
			{BribeviaAdsManager.Instance.RemoveAds();
				noads_btn.SetActive(false);
				
			}
		if(item.productId== "timuzsolutions.cartransporter.unlockalltrucks"){	PlayerPrefs.SetInt("CARTRANSPORTER2D_t",11);
			unlock_trucks_btn.SetActive(false);
				
			}
		if(item.productId== "timuzsolutions.cartransporter.unlockalllevels"){	PlayerPrefs.SetInt("CARTRANSPORTER2D_locks",21);
			unlocklvls_btn.SetActive(false);
				
			}
	}
	checkLocks();
}




}
