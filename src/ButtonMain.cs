using UnityEngine;

/// <summary>
/// The Main button: from StartWork on, a touch goes back to the title scene.
/// </summary>
public class ButtonMain : MonoBehaviour {

  private bool m_bWork;

  public void StartWork()
  {
    m_bWork = true;
  }

  private void OnObjectTouch( Vector3 touchData )
  {
    if( m_bWork )
      Application.LoadLevel("Title");
  }
}
