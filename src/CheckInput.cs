using UnityEngine;

/// <summary>
/// Turns a touch into OnObjectTouch(x, y, 0 tap or 1 swipe up) on the touched object nearest the
/// camera, or OnScreenTouch on this object when none is touched; tells when the device shakes.
/// </summary>
public class CheckInput : MonoBehaviour {

  private Vector3 m_touchDownPos;

  void Update () 
  {
    if( Input.GetMouseButtonDown(0) )
      m_touchDownPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

    if( !Input.GetMouseButtonUp(0) )
      return;

    // A move of a quarter unit or more upwards is a swipe, anything else a tap.
    Vector3 touchUpPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    float swipeDir = ( touchUpPos.y - m_touchDownPos.y >= 0.25f ) ? 1.0f : 0.0f;

    GameObject touched = null;
    foreach( Collider2D collider in Physics2D.OverlapPointAll(m_touchDownPos) ){
      if( touched == null || collider.transform.position.z < touched.transform.position.z )
        touched = collider.gameObject;
    }

    if( touched != null )
      touched.SendMessage("OnObjectTouch", new Vector3(m_touchDownPos.x, m_touchDownPos.y, swipeDir));
    else
      SendMessage("OnScreenTouch", new Vector2(m_touchDownPos.x, m_touchDownPos.y));
  }

  /// <summary>
  /// True while the acceleration is twice gravity or more.
  /// </summary>
  public bool IsDeviceShaking()
  {
    return Input.acceleration.sqrMagnitude >= 4.0f;
  }
}
