/*
 * Each time the player enters this trigger, adds Point to the ScoreSystem on Sr and plays this
 * object's AudioSource.
 */
using UnityEngine;

public class ScoreZOne : MonoBehaviour {
public int Point;
public GameObject Sr;
    void Start () {
    
    }
    
    void Update () {
    
    }

    void OnTriggerEnter2D(Collider2D c){
        if(c.tag=="Player"){
            // The ScoreSystem is fetched on every entry; Sr must carry one.
            ScoreSystem SSService = Sr.GetComponent<ScoreSystem>();
           SSService.Score+=Point; 
           audio.Play ();
        }
    
    }
}
