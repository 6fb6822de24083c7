/*
 * StartMove places the snake at x -3.5 on its road's row, enables its collider and starts the
 * looping snake codes. Update advances them until x passes 3.5, and then Reset hides the snake and
 * disables the collider. OnObjectTouch stores the swipe direction taken from the touch's z for
 * other code to read, and -1 means no swipe.
 */
using UnityEngine;

/// <summary>
/// A snake that crosses the field from left to right on its road (1-3), between the rows of holes.
/// </summary>
public class Snake : MonoBehaviour {

  public  Sprite[]     m_sprites;

  [HideInInspector] public int  m_roadNo;
  [HideInInspector] public bool m_bMove;
  [HideInInspector] public int  m_touchSwipeDir = -1;

  [HideInInspector]
  public CodeAnimation m_cAnim = new CodeAnimation();

  private BoxCollider2D m_collider;

  void Awake () 
  {
    m_collider = GetComponent<BoxCollider2D>();

    m_cAnim.Init(
      transform,
      GetComponent<SpriteRenderer>(),
      m_sprites,
      ROLECTRLCODE.m_snakeCodes,
      1.0f,1.0f,1.0f,1.0f,1.0f,1.0f
    );
  }

  void Start () 
  {
    Reset();
  }

  void Update () 
  {
    if( !m_bMove || Global.m_bPause || Global.m_bHalt )
      return;

    m_cAnim.UpdateSprite();

    // Gone past the right edge.
    if( transform.position.x > 3.5f )
      Reset();
  }

  public void Reset()
  {
    m_bMove = false;
    m_touchSwipeDir = -1;
    m_collider.enabled = false;
    m_cAnim.StopAndHide();
  }

  public void StartMove()
  {
    m_bMove = true;
    m_collider.enabled = true;

    // Road 1 gives y 0.65, road 2 gives -0.75 and road 3 gives -2.15.
    transform.position = new Vector3(-3.5f, 2.05f - 1.4f * m_roadNo, -1.0f);
    m_cAnim.SyncPosition();
    m_cAnim.Start(0);
  }

  private void OnObjectTouch( Vector3 touchData )
  {
    if( Global.m_bPause )
      return;
    m_touchSwipeDir = (int)touchData.z;
  }
}
