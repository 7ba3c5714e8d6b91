/*
 * Spawns one Item copy, as a child on this object's layer, each time ListSystem flag ListNum is
 * raised.
 */
using UnityEngine;

public class reqGenerateItem : MonoBehaviour
{

	public GameObject Item;
	[System.NonSerialized]
	public GameObject formerItem;

	public GameObject ListSyst;

	ListSystem LS;
	public int ListNum;

	void Start ()
	{
		LS = ListSyst.GetComponent<ListSystem> ();
	}

	void Update ()
	{
		if(LS.SwitchFlags[ListNum]){
			formerItem = Instantiate(Item,transform.position,transform.rotation) as GameObject;
			formerItem.transform.parent = transform;
			formerItem.layer = gameObject.layer;
			// Clearing the flag consumes the request, so one raise gives exactly one spawn.
			LS.SwitchFlags[ListNum] = false;
		}
	}
}
