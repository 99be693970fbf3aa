/*
 * Reads and writes the player's money and owned-truck count in PlayerPrefs, caching the money in
 * MONEY.
 */
using UnityEngine;

public class GameController {
	public static int MONEY;
	public static int SELECTEDTRUCK=1;
	public static int GetSavedMoney(){
		MONEY=PlayerPrefs.GetInt("CARTRANSPORTER2D_money",0);
		return MONEY;
	}
	public static void SaveMoney(){
		PlayerPrefs.SetInt("CARTRANSPORTER2D_money",MONEY);
	}
	public static string GetSavedTruck(){
		// The default count 2 gives "1000000000"; truck 1 always shows as owned; saving
		// SELECTEDTRUCK 3 stores 4, giving "1110000000".
		int owned=PlayerPrefs.GetInt("CARTRANSPORTER2D_t",2);
		string txt="";
		for(int i=1;i<=10;i++)
			{txt+=i<owned||i==1?"1":"0";}
		return txt;
	}
	public static void SaveCurrentTruck(){
		PlayerPrefs.SetInt("CARTRANSPORTER2D_t",SELECTEDTRUCK+1);
	}
}
