/*
 * StartShowUp sets m_bShowUp and starts label 0. Update advances the animation each unpaused frame
 * and, once it stops playing, clears the flag and hides the sprite.
 */
using UnityEngine;

/// <summary>
/// Shows ready, then go; play starts when m_bShowUp goes false.
/// </summary>
public class ReadyGo : MonoBehaviour {

  public  Sprite[]     m_readyGoSprites;

  [HideInInspector]
  public bool m_bShowUp;

  private CodeAnimation m_cAnim = new CodeAnimation();

  void Awake () 
  {
    m_cAnim.Init(
      transform,
      GetComponent<SpriteRenderer>(),
      m_readyGoSprites,
      ROLECTRLCODE.m_readyGoCodes,
      1.0f,1.0f,1.0f,1.0f,1.0f,1.0f
    );
  }

  void Update () 
  {
    if( Global.m_bPause )
      return;

    m_cAnim.UpdateSprite();

    // Only pause freezes this intro; Global.m_bHalt is not checked.
    if( m_bShowUp && !m_cAnim.m_bPlaying ){
      m_bShowUp = false;
      m_cAnim.StopAndHide();
    }
  }

  public void StartShowUp()
  {
    m_bShowUp = true;
    m_cAnim.Start(0);
  }
}
