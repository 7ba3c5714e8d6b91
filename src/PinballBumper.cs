/*
 * Each player collision adds Point to the ScoreSystem on Sr and plays this object's own
 * AudioSource; the bumper stays in place.
 */
using UnityEngine;

public class PinballBumper : MonoBehaviour {
    public int Point;
public GameObject Sr;
    void Start () {
    
    }
    
    void Update () {
    
    }

    void OnCollisionEnter2D(Collision2D c){
        if(c.gameObject.tag=="Player"){
            // The ScoreSystem is fetched on every hit instead of cached in Start.
            ScoreSystem SSService = Sr.GetComponent<ScoreSystem>();
            SSService.Score+=Point;
            audio.Play ();
        }
    
    }
}
