/*
 * Teleports the player's rigidbody to WarpZoneLatter's x and y whenever the player enters this
 * trigger.
 */
using UnityEngine;

public class WarpZone : MonoBehaviour {
    public GameObject WarpZoneLatter;
    Transform Tf;
    void Start () {
        Tf = WarpZoneLatter.GetComponent<Transform>();
    }
    
    void Update () {
    
    }

    void OnTriggerEnter2D(Collider2D c){
        if(c.tag=="Player"){
         // Only the position is set, so the player keeps its velocity through the warp.
         c.rigidbody2D.position = new Vector2(Tf.position.x,Tf.position.y);    
        }
    
    }
}
