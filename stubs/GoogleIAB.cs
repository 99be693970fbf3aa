// Stands in for the Google Play billing plug-in: answers unpaid unless a test's own call has added a product to paid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public record GooglePurchase(string productId);
public record GoogleSkuInfo(string productId);

public class GoogleIABManager {
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string,int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>,List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
}

public class GoogleIAB {
	public static HashSet<string> paid=new HashSet<string>();
	public static void init(string publicKey){}
	/// <summary>
	/// Results fire at once inside these calls, while Prime31's plug-in reports them later from the
	/// billing service.
	/// </summary>
	public static void queryInventory(string[] skus){
		var purchases=skus.Where(paid.Contains).Select(s=>new GooglePurchase(s)).ToList();
		GoogleIABManager.queryInventorySucceededEvent?.Invoke(purchases,skus.Select(s=>new GoogleSkuInfo(s)).ToList());
	}
	public static void purchaseProduct(string sku,string payload){
		if(paid.Contains(sku)){GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase(sku));}
		else{GoogleIABManager.purchaseFailedEvent?.Invoke("not paid: "+sku,1);}
	}
}

namespace Prime31 {
	public class Utils {
		public static void logObject(object o){Debug.Log(o is IEnumerable e?string.Join(", ",e.Cast<object>()):o);}
	}
}
