using UnityEngine;

/// <summary>
/// A creature out of its hole: one that flies off, bites or is paid out, animated by its codes.
/// </summary>
public class Role : MonoBehaviour {

  [HideInInspector] public int  m_eventNo;
  [HideInInspector] public bool m_bPauseNoEffect;

  [HideInInspector]
  public CodeAnimation m_cAnim = new CodeAnimation();

  void Update () 
  {
    // Frozen while paused or halted, unless it is to go on regardless.
    if( (Global.m_bPause || Global.m_bHalt) && !m_bPauseNoEffect )
      return;

    m_cAnim.UpdateSprite();
  }

  /// <summary>
  /// Shows sprites[spriteIndex] until the first Start.
  /// </summary>
  public void InitCodeAnimation( Sprite[] sprites, int[] ctrlCodes, int spriteIndex )
  {
    SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

    m_cAnim.Init(
      transform,
      spriteRenderer,
      sprites,
      ctrlCodes,
      1.0f,1.0f,1.0f,1.0f,1.0f,1.0f
    );

    spriteRenderer.sprite  = sprites[spriteIndex];
    spriteRenderer.enabled = true;
  }

  public void SetPosition( Vector3 pos )
  {
    transform.position = pos;
    m_cAnim.SyncPosition();
  }
}
