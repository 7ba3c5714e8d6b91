/*
 * Swaps a row of up to seven lettered child objects between two sets of prefabs, following the
 * down state of a FlameDown component on DownFlame. Start records the position and current object
 * of the first ListNum children. Update watches FlameDown.down and replaces them with DownObj
 * prefabs when it turns on, and with UpObj prefabs when it turns off.
 */
using UnityEngine;
using System.Collections.Generic;

public class MysterySystem : MonoBehaviour {
	public int ListNum;

	public GameObject DownFlame;

	public List<GameObject> UpObj = new List<GameObject>();

	public List<GameObject> DownObj = new List<GameObject>();

	List<Vector3> fPosition = new List<Vector3>();

	List<Transform> Mystery = new List<Transform>();

	List<GameObject> NowObj = new List<GameObject>();

	FlameDown FD;

	bool flag = false;

	/// <summary>
	/// Children are looked up in a fixed order, so index i always means the same letter and ListNum
	/// can be at most seven.
	/// </summary>
	void Start () { 
		Mystery.Add(transform.Find("Mystery_m"));
		Mystery.Add(transform.Find("Mystery_y1"));
		Mystery.Add(transform.Find("Mystery_s"));
		Mystery.Add(transform.Find("Mystery_t"));
		Mystery.Add(transform.Find("Mystery_e"));
		Mystery.Add(transform.Find("Mystery_r"));
		Mystery.Add(transform.Find("Mystery_y2"));

		for (int i = 0; i < ListNum; i++) {
			fPosition.Add (Mystery[i].position);
			NowObj.Add(Mystery[i].gameObject);
		}

		FD = DownFlame.GetComponent<FlameDown>(); 
	}

	void Update () {
		// flag records which set is shown, so each swap runs once per change of FD.down and not on
		// every frame.
		if (!flag && FD.down) {
			Debug.Log ("Eidas");
			for (int i = 0; i < ListNum; i++) {
				Destroy(NowObj[i]);
                         }
            // The down set fills one slot fewer than ListNum: with ListNum 7, slots 0 to 5 get
            // DownObj items and slot 6 keeps the destroyed object.
            for (int i = 0; i < ListNum - 1; i++) {
            	NowObj[i] = Instantiate(DownObj[i],fPosition[i],Quaternion.identity) as GameObject;
            }
			flag = true;
		}

		if (flag && !FD.down) {
			Debug.Log ("Eidak");
			// The last slot is skipped here because its object was already destroyed on the way
			// down; all ListNum slots are then refilled from UpObj.
			for (int i = 0; i < ListNum - 1; i++) {
				Destroy(NowObj[i]);
                         }
            for (int i = 0; i < ListNum; i++) {
            	NowObj[i] = Instantiate(UpObj[i],fPosition[i],Quaternion.identity) as GameObject;
            }
			flag = false;
		}
	}
}
