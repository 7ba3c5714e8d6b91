/*
 * Each player collision adds Point to the ScoreSystem on Sr and plays clip through the shared
 * SoundSystem.
 */
using UnityEngine;

public class ScoreBumper : MonoBehaviour {
    public int Point;
public GameObject Sr;
public AudioClip clip;
    void Start () {
    
    }
    
    void Update () {
    
    }

    void OnCollisionEnter2D(Collision2D c){
        if(c.gameObject.tag=="Player"){
            // The ScoreSystem is fetched on every hit; Sr must carry one.
            ScoreSystem SSService = Sr.GetComponent<ScoreSystem>();
           SSService.Score+=Point; 
			SoundSystem.instance.PlaySound (clip);
        }
    
    }
}
