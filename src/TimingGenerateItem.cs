/*
 * Every itemTime seconds, destroys the last spawned Item copy and spawns a new one as a child of
 * this object.
 */
using UnityEngine;

public class TimingGenerateItem : MonoBehaviour
{
    public GameObject Item;
	public float itemTime;
    private float time;
    private bool flag = false;
	[System.NonSerialized]
	public GameObject formerItem;

	void Start ()
	{
	}

	void Update ()
	{
		time += Time.deltaTime;
		if (time > itemTime) {
			// flag stays false until the first spawn, so no destroy is tried before then.
			if (flag) {
				Destroy (formerItem);
			}
			formerItem = Instantiate (Item, transform.position, transform.rotation) as GameObject;
			// Parenting keeps each copy moving with this spawner.
			formerItem.transform.parent = transform;
			time = 0;
			flag = true;
		}
	}
}
