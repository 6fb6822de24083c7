/*
 * A touchable pause button. Hide removes it and sets Global.m_bPause, ShowUp brings it back and
 * clears the flag, and a touch hides it unless the game is over.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

  private CircleCollider2D m_collider;

  void Start () 
  {
    m_collider  = GetComponent<CircleCollider2D>();
  }
  
  void Update () 
  {
  }
  
  public void ShowUp()
  {
    renderer.enabled = true;
    m_collider.enabled = true;
    
    Global.m_bPause = false;
  }

  public void Hide(bool bPause = true)
  {
    renderer.enabled = false;
    m_collider.enabled = false;
    
    Global.m_bPause = bPause;
  }
  
 private void OnObjectTouch(Vector3 touchData)
  {
    Debug.Log("OnObjectTouch()-Pause");
    if( !Global.m_bGameOver )
    Hide();
  }

}
