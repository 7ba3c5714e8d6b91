/*
 * While ListSystem flag ListNum stays raised, spawns an Item copy as a child every IntervalTime
 * seconds; the flag is never cleared here.
 */
using UnityEngine;

public class reqOptionGenerateItem : MonoBehaviour
{
	
	public GameObject Item;
	[System.NonSerialized]
	public GameObject formerItem;
	
	public GameObject ListSyst;
	
	ListSystem LS;
	public int ListNum;

	public float IntervalTime;
	float time;
	
	void Start ()
	{
		LS = ListSyst.GetComponent<ListSystem> ();
	}
	
	void Update ()
	{
		// The timer runs even while the flag is off, so the first spawn after a raise can happen
		// on that same frame.
		time += Time.deltaTime;
		if(LS.SwitchFlags[ListNum] && time > IntervalTime){
			formerItem = Instantiate(Item,transform.position,transform.rotation) as GameObject;
			formerItem.transform.parent = transform;
			formerItem.layer = gameObject.layer;
			time = 0;
		}

	}
}
