/*
 * Spawns one Item copy as a child per raise of ListSystem flag ListNum, up to LimitAmount spawns
 * in total.
 */
using UnityEngine;

public class reqGenerateWater : MonoBehaviour
{
	
	public GameObject Item;
	[System.NonSerialized]
	public GameObject formerItem;
	
	public GameObject ListSyst;
	
	ListSystem LS;
	public int ListNum;

	int amount = 0;
	int LimitAmount = 3600;
	
	void Start ()
	{
		LS = ListSyst.GetComponent<ListSystem> ();
	}
	
	void Update ()
	{
		if(LS.SwitchFlags[ListNum]){
			// amount never resets, so after 3600 spawns further requests are still consumed but
			// spawn nothing.
			if(amount < LimitAmount){
				amount += 1;
				formerItem = Instantiate(Item,transform.position,transform.rotation) as GameObject;
				formerItem.transform.parent = transform;
				formerItem.layer = gameObject.layer;
			}
			// Cleared outside the limit check, so a request never stays pending.
			LS.SwitchFlags[ListNum] = false;
		}
	}
}
