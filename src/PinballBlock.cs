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
            // Played at a point, not on this AudioSource, so Destroy below does not cut it off.
            AudioSource.PlayClipAtPoint (audio.clip, transform.position);
            ScoreSystem SSService = Sr.GetComponent<ScoreSystem>();
            SSService.Score+=Point;
            Destroy(gameObject);
        }
    
    }
}
