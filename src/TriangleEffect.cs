using UnityEngine;

/// <summary>
/// The celebration around the golden daikon, and the blast of a bomb: m_explodeBranch counts the
/// blast's stages (3 strikes) and m_bExplode is false once it is over.
/// </summary>
public class TriangleEffect : MonoBehaviour {

  public  Sprite[]     m_triangleSprites;

  [HideInInspector] public bool m_bExplode;
  [HideInInspector] public int  m_explodeBranch;

  private CodeAnimation m_cAnim = new CodeAnimation();

  void Awake () 
  {
    m_cAnim.Init(
      transform,
      GetComponent<SpriteRenderer>(),
      m_triangleSprites,
      ROLECTRLCODE.m_triangleCodes,
      1.0f,1.0f,1.0f,1.0f,1.0f,1.0f
    );
  }

  void Update () 
  {
    if( Global.m_bPause || Global.m_bHalt )
      return;

    m_cAnim.UpdateSprite();

    if( m_bExplode ){
      m_explodeBranch = m_cAnim.m_signal;
      if( !m_cAnim.m_bPlaying )
        m_bExplode = false;
    }
  }

  public void StartCelebrate()
  {
    SetPosition(Vector3.zero);
    m_cAnim.Start(0);
  }

  public void EndCelebrate()
  {
    m_cAnim.StopAndHide();
  }

  public void StartExplode( Vector3 pos )
  {
    m_bExplode = true;
    m_explodeBranch = 0;
    SetPosition(pos);
    m_cAnim.Start(1);
  }

  private void SetPosition( Vector3 pos )
  {
    transform.position = pos;
    m_cAnim.SyncPosition();
  }
}
