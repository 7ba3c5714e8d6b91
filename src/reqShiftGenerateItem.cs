/*
 * Spawns one Item copy as a child when ListSystem flag ListNum is raised, then hands the signal
 * on.
 */
using UnityEngine;

public class reqShiftGenerateItem : MonoBehaviour
{

	public GameObject Item;
	[System.NonSerialized]
	public GameObject formerItem;

	public GameObject ListSyst;

	ListSystem LS;
	public int ListNum;
	public int OnListNum;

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
			// Consumes this request and raises OnListNum, so the next listener fires on a
			// following frame.
			LS.SwitchFlags[ListNum] = false;
			LS.SwitchFlags[OnListNum] = true;
		}
	}
}
