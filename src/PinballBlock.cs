using UnityEngine;

/// <summary>
/// One-shot block that adds Point to Sr's ScoreSystem, then destroys itself.
/// </summary>
public class PinballBlock : MonoBehaviour {
    public int Point;
public GameObject Sr;
    void Start () {
    
    }
    
    void Update () {
    
    }

    void OnCollisionEnter2D(Collision2D c){
        if(c.gameObject.tag=="Player"){
            Debug.Log("fans");
            // Played on the shared SoundSystem, not on this AudioSource, so Destroy below does not cut it off.
            SoundSystem.instance.PlaySound (audio.clip);
            ScoreSystem SSService = Sr.GetComponent<ScoreSystem>();
            SSService.Score+=Point;
            Destroy(gameObject);
        }
    
    }
}
