using UnityEngine;

/// <summary>
/// The scratch marks over the screen after a mole scratches.
/// </summary>
public class Scratch : MonoBehaviour {

  [HideInInspector]
  public bool m_bShow;

  private float m_showDelay;

  void Update () 
  {
    if( !m_bShow || Global.m_bPause )
      return;

    if( (m_showDelay -= Time.deltaTime) <= 0.0f )
      EndShow();
  }

  public void StartShow()
  {
    m_bShow = true;
    m_showDelay = 1.5f;
    renderer.enabled = true;
  }

  public void EndShow()
  {
    m_bShow = false;
    renderer.enabled = false;
  }
}
