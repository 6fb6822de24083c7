using UnityEngine;

/// <summary>
/// A butterfly that flies once across the top of the field.
/// </summary>
public class Butterfly : MonoBehaviour {

  private bool m_bFly;

  void Update () 
  {
    if( !m_bFly || Global.m_bPause )
      return;

    transform.position = transform.position + new Vector3(0.8f * Time.deltaTime, 0.0f, 0.0f);

    if( transform.position.x > 3.5f ){
      m_bFly = false;
      renderer.enabled = false;
    }
  }

  public void StartFly()
  {
    m_bFly = true;
    transform.position = new Vector3(-3.5f, 2.8f, -2.0f);
    renderer.enabled = true;
  }
}
