/*
 * When the player hits it, sets Number to 1 on the RotateSystem on Rt, which starts a positive
 * 60-degree turn step.
 */
using UnityEngine;

public class RotateHexagonLeft : MonoBehaviour {
    public GameObject Rt;
    void Start () {
    
    }
    
    void Update () {
    
    }

    void OnCollisionEnter2D(Collision2D c){
        if(c.gameObject.tag=="Player"){
            Debug.Log("fans");
            // The component is fetched on every hit; Rt must carry a RotateSystem.
            RotateSystem RSService = Rt.GetComponent<RotateSystem>();
            RSService.Number = 1; 
        }
    
    }
}
