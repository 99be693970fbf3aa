/*
 * Runs the truck upgrade screen, showing one of ten trucks at a time with position dots, its price
 * and an ownership status. Awake restores the last owned truck from the saved truck string.
 * MoveNext and MoveBack slide between trucks and refresh the price and status. SelectTruck either
 * selects an owned truck or buys it with saved money, and playselectedtruck holds the choice for
 * other scripts.
 */
using UnityEngine;

public class UpgradeController : MonoBehaviour {
	public GameObject blackfade;
	public static UpgradeController obj;
	public GameObject[] trucks=new GameObject[10];
	
	public GameObject[] dots=new GameObject[10];
	
	public TextMesh money;
	public TextMesh cost;
	public TextMesh status;
	/// <summary>
	/// Prices are read as truckcost[currentTruck-1], so truck 1 costs nothing.
	/// </summary>
	int[] truckcost=new int[]{0,3500,8500,16500,20000,25000,30000,40000,50000,60000}; 
	
	/// <summary>
	/// currentTruck counts from 1 to 10 and is static, but Awake recomputes it on every load.
	/// </summary>
	static int currentTruck=1;
	
	Vector3 pos;
	public static int playselectedtruck=1;
	void Awake () {
		
		
		obj=this;
		string txt= GameController.GetSavedTruck();
		// A character equal to txt[0] marks an owned truck, the same test that SelectTruck and
		// CheckStatus use. The loop keeps the last match, so for "aab" currentTruck becomes 2, and
		// since index 0 always matches, the result is at least 1.
		for(int i=0;i<txt.Length;i++)
			{if(txt[i]==txt[0])
				{
					currentTruck=i+1;
					}
				}
		
		money.text=GameController.GetSavedMoney().ToString();
		 // Every truck is centred on the first truck's starting position, and each slide moves
		 // relative to this point.
		 pos=trucks[0].transform.position;
		HideAlltrucks();
		iTween.FadeTo(trucks[currentTruck-1],iTween.Hash("alpha",1,"time",0));
		dots[currentTruck-1].transform.FindChild("bulletEnabled").gameObject.SetActive(true);
		dots[currentTruck-1].transform.FindChild("bulletDisabled").gameObject.SetActive(false);
		
		
		blackfade.SetActive(true);
		iTween.FadeTo(blackfade,iTween.Hash("alpha",0,"time",0.15f,"delay",0.1f));
		
		cost.text=truckcost[currentTruck-1].ToString();
		playselectedtruck=currentTruck;
		Invoke("callingad",0);
	}
	void callingad(){
		BribeviaAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
	
		
		
		}
	public void SelectTruck(){
	string txt= GameController.GetSavedTruck();
		print("currentTruck:"+txt[0]);
		
		// Buying truck 2 (3500) with 5000 money leaves 1500, which is saved; with too little money
		// nothing changes.
		if(txt[currentTruck-1]==txt[0])
		{
			playselectedtruck=currentTruck;
			status.text="SELECTED";
		}
		else if(	GameController.MONEY>=	truckcost[currentTruck-1])
		{status.text="PURCHASE SUCCESSFUL";
		GameController.MONEY-=truckcost[currentTruck-1];
		GameController.SaveMoney();
		GameController.SELECTEDTRUCK=currentTruck;
		GameController.SaveCurrentTruck();
		money.text=GameController.MONEY.ToString();
			playselectedtruck=currentTruck;
		}
		else
		{}
		
		
	}
	public void MoveNext(){
		
		// The limit of 9 keeps the incremented index inside the ten-element arrays. The current
		// truck leaves to the right while the next one enters from two units to the left.
		if(currentTruck<=9)
		{iTween.FadeTo(trucks[currentTruck-1],iTween.Hash("alpha",0,"time",0.5f));
		
		iTween.MoveTo(trucks[currentTruck-1],iTween.Hash("x",pos.x+2,"time",0.5f));
		dots[currentTruck-1].transform.FindChild("bulletEnabled").gameObject.SetActive(false);
		dots[currentTruck-1].transform.FindChild("bulletDisabled").gameObject.SetActive(true);
		
		currentTruck+=1;
		
		
		
		trucks[currentTruck-1].transform.position=pos+new Vector3(-2,0,0);
		
		iTween.FadeTo(trucks[currentTruck-1],iTween.Hash("alpha",1,"time",0.5f));
		
		iTween.MoveTo(trucks[currentTruck-1],iTween.Hash("x",pos.x,"time",0.5f));
		
		dots[currentTruck-1].transform.FindChild("bulletEnabled").gameObject.SetActive(true);
		dots[currentTruck-1].transform.FindChild("bulletDisabled").gameObject.SetActive(false);
		cost.text=truckcost[currentTruck-1].ToString();
		
		
		CheckStatus();
		}
	}
	
	void CheckStatus(){
		string txt= GameController.GetSavedTruck();
		print("ST VALUE:"+ txt);
		if(txt[currentTruck-1]==txt[0])
		{
			status.text="AVAILABLE";
		}
		else if(	GameController.MONEY>=	truckcost[currentTruck-1])
		{
			status.text="BUY";
		}
		else	
		{
			status.text="NOT ENOUGH MONEY";
		}
		
	}
	
	public void MoveBack(){
		
		if(currentTruck>1)
		{iTween.FadeTo(trucks[currentTruck-1],iTween.Hash("alpha",0,"time",0.5f));
		
		iTween.MoveTo(trucks[currentTruck-1],iTween.Hash("x",pos.x-2,"time",0.5f));
		dots[currentTruck-1].transform.FindChild("bulletEnabled").gameObject.SetActive(false);
				dots[currentTruck-1].transform.FindChild("bulletDisabled").gameObject.SetActive(true);
		
		currentTruck-=1;
		
		
		
		trucks[currentTruck-1].transform.position=pos+new Vector3(2,0,0);
		
		iTween.FadeTo(trucks[currentTruck-1],iTween.Hash("alpha",1,"time",0.5f));
		
		iTween.MoveTo(trucks[currentTruck-1],iTween.Hash("x",pos.x,"time",0.5f));
		
		
		dots[currentTruck-1].transform.FindChild("bulletEnabled").gameObject.SetActive(true);
		dots[currentTruck-1].transform.FindChild("bulletDisabled").gameObject.SetActive(false);
			cost.text=truckcost[currentTruck-1].ToString();
		
		CheckStatus();
		}
	}
	
	/// <summary>
	/// Trucks stay active and are hidden by alpha alone, so the fades in MoveNext and MoveBack can
	/// reveal them.
	/// </summary>
	void HideAlltrucks()
	{for(int i=0;i<trucks.Length;i++)
		{trucks[i].SetActive(true);
		iTween.FadeTo(trucks[i],iTween.Hash("alpha",0,"time",0));
		}
	
	for(int i=0;i<dots.Length;i++)
		{dots[i].transform.FindChild("bulletEnabled").gameObject.SetActive(false);
		dots[i].transform.FindChild("bulletDisabled").gameObject.SetActive(true);}
	
	}
	
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
