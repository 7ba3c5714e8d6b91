/*
 * Each player collision raises ListSystem flag Number; whoever reads that flag must clear it.
 */
using UnityEngine;
public class SwitchMove : MonoBehaviour
{

	public int Number;
	public GameObject ListSyst;
	ListSystem LS;
	
	void Start ()
	{
		LS = ListSyst.GetComponent<ListSystem> ();
	}
	
	void Update ()
	{
	}
	
	void OnCollisionEnter2D (Collision2D c)
	{
		if (c.gameObject.tag == "Player") {
			LS.SwitchFlags [Number] = true;
		}
	}
}
