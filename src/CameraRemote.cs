/*
 * Records the main camera's position and size in Start as the rest state. On each unpaused frame
 * of a zoom, a rate goes from 0 up to 1, holds, and comes back down. The camera moves that share
 * of the way toward the target and shrinks its size by up to 40 percent of the rest size. Reset
 * returns to rest at once.
 */
using UnityEngine;

/// <summary>
/// Zooms the main camera in to a point and back out; m_bZoom while it does.
/// </summary>
public class CameraRemote : MonoBehaviour {

  [HideInInspector]
  public bool m_bZoom;

  private int     m_zoomBranch;
  private float   m_zoomRate;
  private float   m_zoomDelay;
  private Vector3 m_zoomPos;
  private Vector3 m_initPos;
  private float   m_initSize;

  void Start () 
  {
    m_initPos  = Camera.main.transform.position;
    m_initSize = Camera.main.orthographicSize;
  }

  void Update () 
  {
    if( !m_bZoom || Global.m_bPause )
      return;

    switch( m_zoomBranch ){
      case 0:
        // In, over half a second.
        if( (m_zoomRate += Time.deltaTime * 2.0f) >= 1.0f ){
          // The rate is clamped at exactly 1, then held for one second.
          m_zoomRate = 1.0f;
          m_zoomDelay = 1.0f;
          m_zoomBranch = 1;
        }
        break;
      case 1:
        if( (m_zoomDelay -= Time.deltaTime) <= 0.0f )
          m_zoomBranch = 2;
        break;
      case 2:
        if( (m_zoomRate -= Time.deltaTime * 2.0f) <= 0.0f ){
          m_zoomRate = 0.0f;
          m_bZoom = false;
        }
        break;
    }

    // For example, with rate 0.5, a rest point of (0,0,-10) and a target of (2,1,-10), the camera
    // sits at (1,0.5,-10) and its size is 0.8 of the rest size. On the frame the zoom ends, rate 0
    // puts the camera exactly back at rest.
    Camera.main.transform.position = m_initPos + (m_zoomPos - m_initPos) * m_zoomRate;
    Camera.main.orthographicSize = m_initSize * (1.0f - 0.4f * m_zoomRate);
  }

  public void Reset()
  {
    m_bZoom = false;
    m_zoomRate = 0.0f;
    Camera.main.transform.position = m_initPos;
    Camera.main.orthographicSize = m_initSize;
  }

  public void StartZoom( Vector3 pos )
  {
    m_bZoom = true;
    m_zoomBranch = 0;
    // z comes from the rest position, so the camera never moves in depth.
    m_zoomPos = new Vector3(pos.x, pos.y, m_initPos.z);
  }
}
