using UnityEngine;

/// <summary>
/// The glove from a glove item: shown, and protecting the player, for ten seconds.
/// </summary>
public class ItemGlove : MonoBehaviour {

  [HideInInspector]
  public bool m_bWork;

  private float m_workDelay;

  void Update () 
  {
    if( !m_bWork || Global.m_bPause || Global.m_bHalt )
      return;

    if( (m_workDelay -= Time.deltaTime) <= 0.0f )
      Reset();
  }

  public void Reset()
  {
    m_bWork = false;
    renderer.enabled = false;
  }

  public void StartWork()
  {
    m_bWork = true;
    m_workDelay = 10.0f;
    renderer.enabled = true;
  }
}
