using UnityEngine;

/// <summary>
/// The training round (level 0): a tip while the centre hole's daikon is up, another while its mole
/// is, and level 1 once both have been dealt with.
/// </summary>
public class Training : MonoBehaviour {

  public  Sprite[]     m_tipSprites;

  private bool m_bTip;
  private int  m_tipBranch;

  void Update () 
  {
    if( !m_bTip || Global.m_bPause )
      return;

    switch( m_tipBranch ){
      case 0:
      case 2:
        // A creature has come out of the hole.
        if( Global.m_bTipOk ){
          Global.m_bTipOk = false;
          GetComponent<SpriteRenderer>().sprite = m_tipSprites[m_tipBranch / 2];
          renderer.enabled = true;
          m_tipBranch++;
        }
        break;
      case 1:
      case 3:
        if( Global.m_experience > m_tipBranch / 2 ){
          renderer.enabled = false;
          m_tipBranch++;
        }
        // Both training creatures dealt with: the game proper starts.
        if( m_tipBranch == 4 ){
          Global.m_gameLevel = 1;
          m_bTip = false;
        }
        break;
    }
  }

  public void StartTip()
  {
    if( Global.m_gameLevel != 0 )
      return;

    m_bTip = true;
    m_tipBranch = 0;
    renderer.enabled = false;
  }
}
