/*
 * On each frame with a touch, checks the first touch. If it lands on a collider tagged TagName and
 * a downward ray from that point also hits, it loads SceneName.
 */
using UnityEngine;

public class TouchChanger2 : MonoBehaviour {
 public string SceneName;
 	public string TagName;
    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
      if(Input.touchCount>0){
        Touch t = Input.GetTouch(0);
        

            // The screen point becomes a world point; assigning it to a Vector2 drops z.
            Vector2 wpos = Camera.main.ScreenToWorldPoint(t.position);

            Collider2D col = Physics2D.OverlapPoint(wpos);
            if(col != null && col.tag == TagName){
                // The scene only loads when this ray hits too, not just when the overlap test
                // passes.
                RaycastHit2D hit = Physics2D.Raycast(wpos,-Vector2.up);
                if(hit){
                    Debug.Log (col.gameObject.name);
					Application.LoadLevel(SceneName);

            }
                
            }
            
            
            
        }
    
    
    }
    
}
