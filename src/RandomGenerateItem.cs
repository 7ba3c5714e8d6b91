/*
 * Every itemTime seconds, replaces the previously spawned item with a new one picked at random
 * from Item, at this object's position and rotation.
 */
using UnityEngine;

public class RandomGenerateItem : MonoBehaviour
{
	public float itemTime;
	private float time;
    private bool flag = false;
	[System.NonSerialized]
	public GameObject formerItem;

	public GameObject[] Item = new GameObject[4];
	private int r;

	void Start ()
	{
	}

	void Update ()
	{
		time += Time.deltaTime;
		if (time > itemTime) {
			// flag stays false until the first spawn, so there is nothing to destroy before then.
			if (flag) {
				Destroy (formerItem);
			}
			// With integer bounds the upper end is excluded, so r is 0 to 3, matching the four
			// Item slots.
			r = Random.Range (0, 4);
			formerItem = Instantiate (Item [r], transform.position, transform.rotation) as GameObject;
			time = 0;
			flag = true;
		}
	}
}
