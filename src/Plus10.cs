/*
 * A one-shot effect: its animation starts in Awake and advances only while the game is neither
 * paused nor halted. The object destroys itself once the animation stops playing.
 */
using UnityEngine;

public class Plus10 : MonoBehaviour {

  public  Sprite[]     m_plus10Sprites;
  
  [HideInInspector]
  public CodeAnimation m_cAnim = new CodeAnimation();

  
  void Awake () 
  {
    m_cAnim.Init(
      transform,
      GetComponent<SpriteRenderer>(),
      m_plus10Sprites,
      ROLECTRLCODE.m_plus10Codes,
      1.0f,1.0f,1.0f,1.0f,1.0f,1.0f
    );  
	
	m_cAnim.Start(0);
  }
  
  void Update () 
  {
    if( Global.m_bPause || Global.m_bHalt )
      return;
      
    m_cAnim.UpdateSprite();  

    if( !m_cAnim.m_bPlaying )
      Destroy(gameObject);
  }
  
  public void SetPosition( Vector3 pos )
  {
    transform.position = pos;
    m_cAnim.SyncPosition();
  }
}
