/*
 * Answers whether a given item name is the one that works on a particular puzzle target.
 */
using UnityEngine;
using UnityEngine.UI;

public class MysteryManager:MonoBehaviour
{
	private static MysteryManager instance;
	public static MysteryManager Instance
	{
		get
		{
			if (instance == null)
			{
				// Found by a scene search on first use; stays null, with an error logged, if the
				// scene has no MysteryManager.
				instance = (MysteryManager)FindObjectOfType(typeof(MysteryManager));
				if (instance == null)
				{
					Debug.LogError("MysteryManager Instance Error");
				}
			}
			return instance;
		}
	}

	//赤の机(引き出し)
	public bool isZoom_Door_00(string itemName){
		bool isBool = false;
		// Exact string match; any other name gives false.
		if(itemName == "Item_DoorKey_00"){
			isBool = true;
		}
		return isBool;
	}

	//赤の机01(引き出し内の小さい取手のついたドア)
	public bool isZoom_Machine_00_Shine(string itemName){
		bool isBool = false;
		if(itemName == "Item_Mugcup_01"){
			isBool = true;
		}
		return isBool;
	}
}
