/*
 * Turns this rigidbody in 60-degree steps on request. Number 1 or -1 starts a step, and the body
 * spins at 60 degrees per second until it passes the next multiple of 60. Number is then reset to
 * 0.
 */
using UnityEngine;

public class RotateSystem : MonoBehaviour {
    public int Number;
    int Position = 1;
    void Start () {
    
    }
    
    void Update () {
       if(Number == 1){
                         rigidbody2D.angularVelocity = 60;
                         // Position counts completed steps: at Position 1 it stops once rotation
                         // exceeds 60, then Position becomes 2 and the next stop is above 120.
                         if(rigidbody2D.rotation > Position * 60){
                         rigidbody2D.angularVelocity = 0;
                         Position++;
                         Number = 0;
                         }   
       }
       
       if(Number == -1){
                        rigidbody2D.angularVelocity = -60;
                        // At Position 2, turning back stops below 0; at Position 1 it stops below
                        // -60.
                        if(rigidbody2D.rotation < (Position - 2)* 60){
                         rigidbody2D.angularVelocity = 0;
                         Position--;
                         Number = 0;
                         }  
       }
    }
}
