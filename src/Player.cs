/*
 * Animates the player sprite through a CodeAnimation and can jitter it. Shake cycles four small
 * position offsets every 1/33 s, written to the animation's position deltas, until EndShake zeroes
 * them.
 */
using UnityEngine;

public class Player : MonoBehaviour {

  public  Sprite[]     m_playerSprites;

  private bool  m_bShake;
  private int   m_shakeIndex;
  private float m_shakeDelay;
  
  [HideInInspector]
  public CodeAnimation m_cAnim = new CodeAnimation();

  
  void Start()
  {
    m_cAnim.Init(
      transform,
      GetComponent<SpriteRenderer>(),
      m_playerSprites,
      ROLECTRLCODE.m_playerCodes,
      1.0f,1.0f,1.0f,1.0f,1.0f,1.0f
    );  
  }

  public void Reset( )
  {
    m_bShake = false;
    m_cAnim.StopAndHide();
  }

  void Update () 
  {

    Shake();      

    m_cAnim.UpdateSprite();
  }
  
  public void SetPosition( Vector3 pos )
  {
    transform.position = pos;
    m_cAnim.SyncPosition();
  }

  public void StartShake()
  {
    m_bShake = true;
    m_shakeDelay = 0.0f;
  }
  
  public void EndShake()
  {
    m_bShake = false;
    m_cAnim.m_xPosDelta = 0.0f;
    m_cAnim.m_yPosDelta = 0.0f;
  }
  
  private void Shake()
  {
    float[] shakeX = new float[4] { -2.0f, 2.0f, 2.0f, -2.0f };
    float[] shakeY = new float[4] { -2.0f, 2.0f, -2.0f, 2.0f };
    
    if( !m_bShake )
      return;
      
    // The offsets are 2/60, about 0.033 units, in the four diagonal directions. The index wraps at
    // 4 and continues from where it stopped when a shake restarts.
    if( (m_shakeDelay -= Time.deltaTime) <= 0.0f ){
      m_shakeDelay = (1.0f / 33.0f);
      
      m_cAnim.m_xPosDelta = shakeX[m_shakeIndex] / 60.0f;
      m_cAnim.m_yPosDelta = shakeY[m_shakeIndex] / 60.0f;
      m_shakeIndex++;
      
      if( m_shakeIndex == 4 )
        m_shakeIndex = 0;   
    }
  }
  
}
