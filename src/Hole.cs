using UnityEngine;

/// <summary>
/// One of the nine holes and the creature in it. MainGame deals a role type with SetRoleType and
/// drives the states from WaitTouch on; the hole raises the creature, takes touches and sends it
/// back.
/// </summary>
public class Hole : MonoBehaviour {

  public enum eHoleState {
    Empty,
    ShowUp,
    WaitTouch,
    PullOut,
    SwipeAnimeWait,
    TapAnimeWait,
    TapAnimeWaitWait,
    TapAnimeEnd,
    MoleScratchy,
    MoleScratchyAnimeWait,
    MoleScratchyAnimeWaitWait,
    MoleScratchyAnimeEnd,
    Exploding,
  }

  public  Sprite[]     m_sprites;
  public  Sprite[]     m_goldernDaikonSprites;

  [HideInInspector] public int        m_holeNo;
  [HideInInspector] public int        m_roleType;
  [HideInInspector] public float      m_showUpDelay;
  [HideInInspector] public eHoleState m_holeState;
  [HideInInspector] public int        m_touchSwipeDir = -1;
  [HideInInspector] public Vector2    m_touchPos;
  [HideInInspector] public int        m_swipeUpCount;
  [HideInInspector] public int        m_tapCount;
  [HideInInspector] public float      m_attackTime;
  [HideInInspector] public bool       m_bShowUpComplete;
  [HideInInspector] public bool       m_bShowUpComplete2;
  [HideInInspector] public bool       m_bPullOut;

  [HideInInspector]
  public CodeAnimation m_cAnim = new CodeAnimation();

  // By role type: the swipes and the taps that deal with it (-1 never), and the seconds until a
  // bomb bursts or a mole scratches.
  private static int[]   m_swipeUpCounts = new int[]   { 0, 1, 3, 1, 1, -1, -1, 1, 1, 3, 2, 4, -1 };
  private static int[]   m_tapCounts     = new int[]   { 0, 1, 1, 1, 1, 1, 2, -1, 1, -1, 1, 1, 1 };
  private static float[] m_attackTimes   = new float[] { 0, 0, 0, 0, 0, 0, 0, 4.0f, 2.5f, 0, 0, 0, 0 };

  private int   m_showUpBranch;
  private int   m_goBackBranch;
  private float m_goBackDelay;

  private bool  m_bShake;
  private int   m_shakeNo;
  private int   m_shakeIndex;
  private float m_shakeDelay;

  void Awake () 
  {
    m_cAnim.Init(
      transform,
      GetComponent<SpriteRenderer>(),
      m_sprites,
      ROLECTRLCODE.m_roleCodes[1],
      1.0f,1.0f,1.0f,1.0f,1.0f,1.0f
    );  
  }

  void Start () 
  {
    Reset();
  }

  void Update () 
  {
    if( Global.m_bPause )
      return;

    ShowUp();
    GoBack();
    Shake();

    if( m_bPullOut && !m_cAnim.m_bPlaying )
      m_bPullOut = false;

    m_cAnim.UpdateSprite();
  }

  public void Reset()
  {
    m_roleType         = 0;
    m_holeState        = eHoleState.Empty;
    m_touchSwipeDir    = -1;
    m_bShowUpComplete  = false;
    m_bShowUpComplete2 = false;
    m_bPullOut         = false;
    m_goBackBranch     = 0;

    EndShake();

    transform.position = GetBasePosition();
    m_cAnim.SyncPosition();
    m_cAnim.StopAndHide();
  }

  public void SetRoleType( int roleType )
  {
    m_roleType     = roleType;
    m_swipeUpCount = m_swipeUpCounts[roleType];
    m_tapCount     = m_tapCounts[roleType];
    m_attackTime   = m_attackTimes[roleType];
    m_cAnim.m_ctrlCodes = ROLECTRLCODE.m_roleCodes[roleType];

    m_showUpDelay  = Random.Range(0.2f, 1.0f);
    m_showUpBranch = 0;
    m_holeState    = eHoleState.ShowUp;
  }

  /// <summary>
  /// The hole's place on the 3 x 3 field, numbered from the top left.
  /// </summary>
  public Vector2 GetBasePosition()
  {
    return new Vector2(-1.5f + 1.5f * (m_holeNo % 3), 1.0f - 1.4f * (m_holeNo / 3));
  }

  public void EndShowUp()
  {
    m_bShowUpComplete = false;
  }

  public void StartPullOut()
  {
    m_bPullOut = true;
  }

  public void StartGoBack( float delay )
  {
    m_goBackDelay  = delay;
    m_goBackBranch = 1;
  }

  public void StartShake( int shakeNo )
  {
    m_bShake     = true;
    m_shakeNo    = shakeNo;
    m_shakeIndex = 0;
    m_shakeDelay = 0.0f;
  }

  private void EndShake()
  {
    m_bShake = false;
    m_cAnim.m_xPosDelta = 0.0f;
    m_cAnim.m_yPosDelta = 0.0f;
  }

  private void ShowUp()
  {
    if( m_holeState != eHoleState.ShowUp )
      return;

    switch( m_showUpBranch ){
      case 0:
        if( (m_showUpDelay -= Time.deltaTime) <= 0.0f ){
          m_cAnim.Start(0);
          m_showUpBranch = 1;
        }
        break;
      case 1:
        // Signal 1 is raised once the creature is out of the hole.
        if( m_cAnim.m_signal == 1 ){
          m_bShowUpComplete  = true;
          m_bShowUpComplete2 = true;
          m_holeState = eHoleState.WaitTouch;
        }
        break;
    }
  }

  private void GoBack()
  {
    switch( m_goBackBranch ){
      case 1:
        if( (m_goBackDelay -= Time.deltaTime) <= 0.0f ){
          m_cAnim.Start(7);
          m_goBackBranch = 2;
        }
        break;
      case 2:
        // Back in the hole: the hole is empty again.
        if( !m_cAnim.m_bPlaying )
          Reset();
        break;
    }
  }

  private void Shake()
  {
    // Four steps about 1/33 s apart: 0 wriggles after a swipe, 1 nods, 2 recoils after a tap.
    float[,] shakeX = new float[3, 4] { { -3.0f, 3.0f, -3.0f, 3.0f }, { 0.0f, 0.0f, 0.0f, 0.0f }, { 0.0f, 0.0f, 0.0f, 0.0f } };
    float[,] shakeY = new float[3, 4] { { 0.0f, 0.0f, 0.0f, 0.0f }, { 3.0f, -3.0f, 3.0f, -3.0f }, { -4.0f, -2.0f, -1.0f, 0.0f } };

    if( !m_bShake )
      return;

    if( (m_shakeDelay -= Time.deltaTime) <= 0.0f ){
      m_shakeDelay = (1.0f / 33.0f);

      if( m_shakeIndex == 4 ){
        EndShake();
        return;
      }
      m_cAnim.m_xPosDelta = shakeX[m_shakeNo, m_shakeIndex] / 60.0f;
      m_cAnim.m_yPosDelta = shakeY[m_shakeNo, m_shakeIndex] / 60.0f;
      m_shakeIndex++;
    }
  }

  private void OnObjectTouch( Vector3 touchData )
  {
    // An empty hole takes no touch, nor does any hole while the game is paused.
    if( m_roleType == 0 || Global.m_bPause )
      return;

    m_touchPos      = new Vector2(touchData.x, touchData.y);
    m_touchSwipeDir = (int)touchData.z;
  }
}
