using UnityEngine;

/// <summary>
/// Plays a table of control codes on one sprite, 33 steps a second: from a label on, sprite frames
/// with waits, moves, signals and jumps until an end. StartTrace flies the sprite to a point while
/// turning and scaling it.
/// </summary>
public class CodeAnimation {

  public const int LABEL  = -1;  // LABEL n       : label n starts here
  public const int SPRITE = -2;  // SPRITE i w    : shows sprite i, then waits w steps
  public const int MOVE   = -3;  // MOVE x y n    : moves by (x, y) / 100 units each step for n steps
  public const int SIGNAL = -4;  // SIGNAL n      : sets m_signal to n
  public const int JUMP   = -5;  // JUMP n        : goes on from label n
  public const int HIDE   = -6;  // HIDE          : hides the sprite
  public const int END    = -7;  // END           : stops; the last sprite stays shown

  public Sprite[] m_sprites;
  public int[]    m_ctrlCodes;

  public bool    m_bPlaying;
  public bool    m_bTrace;
  public int     m_labelIndex;
  public int     m_signal;
  public Vector3 m_initPos;
  public float   m_xPosDelta;
  public float   m_yPosDelta;

  private Transform      m_transform;
  private SpriteRenderer m_spriteRenderer;

  private float   m_xMoveRate;
  private float   m_yMoveRate;
  private float   m_speed;
  private Vector3 m_initScale;

  private int     m_codeIndex;
  private int     m_wait;
  private float   m_stepDelay;
  private Vector3 m_movePos;
  private int     m_moveCount;
  private float   m_xMove;
  private float   m_yMove;

  private Vector3 m_tracePos;
  private float   m_traceRate;
  private float   m_traceAngle;
  private float   m_traceScale;
  private float   m_traceProgress;
  private float   m_traceDistance;

  /// <summary>
  /// Moves are multiplied by xMoveRate and yMoveRate, the scale by xScale, yScale and zScale, and
  /// speed runs the steps faster or slower. The sprite stays hidden until Start.
  /// </summary>
  public void Init( Transform transform, SpriteRenderer spriteRenderer, Sprite[] sprites, int[] ctrlCodes,
                    float xMoveRate, float yMoveRate, float xScale, float yScale, float zScale, float speed )
  {
    m_transform      = transform;
    m_spriteRenderer = spriteRenderer;
    m_sprites        = sprites;
    m_ctrlCodes      = ctrlCodes;
    m_xMoveRate      = xMoveRate;
    m_yMoveRate      = yMoveRate;
    m_speed          = speed;

    m_initScale = new Vector3(transform.localScale.x * xScale, transform.localScale.y * yScale, transform.localScale.z * zScale);
    transform.localScale = m_initScale;

    m_bPlaying = false;
    m_bTrace   = false;
    m_spriteRenderer.enabled = false;
    SyncPosition();
  }

  public void Start( int label )
  {
    m_labelIndex = label;
    m_signal     = 0;
    m_moveCount  = 0;
    m_stepDelay  = (1.0f / 33.0f);
    m_bPlaying   = true;
    m_spriteRenderer.enabled = true;

    Jump(label);
    Step();
  }

  public void StopAndHide()
  {
    m_bPlaying = false;
    m_bTrace   = false;
    m_spriteRenderer.enabled = false;
  }

  /// <summary>
  /// Takes the transform's position as the new base, without the offsets of earlier moves.
  /// </summary>
  public void SyncPosition()
  {
    m_initPos = m_transform.position;
    m_movePos = Vector3.zero;
  }

  /// <summary>
  /// Flies to pos: each step covers rate of the distance left, turning by angle and scaling to scale
  /// times the first scale on the way. m_bTrace is false once there.
  /// </summary>
  public void StartTrace( Vector3 pos, float rate, float angle, float scale )
  {
    m_bTrace        = true;
    m_tracePos      = pos;
    m_traceRate     = rate;
    m_traceAngle    = angle;
    m_traceScale    = scale;
    m_traceProgress = 0.0f;
    m_traceDistance = Distance(pos);
  }

  public void UpdateSprite()
  {
    if( m_bPlaying || m_bTrace ){
      if( (m_stepDelay -= Time.deltaTime * m_speed) <= 0.0f ){
        m_stepDelay += (1.0f / 33.0f);

        if( m_bPlaying )
          Step();
        if( m_bTrace )
          Trace();
      }
    }

    m_transform.position = new Vector3(
      m_initPos.x + m_movePos.x + m_xPosDelta,
      m_initPos.y + m_movePos.y + m_yPosDelta,
      m_initPos.z
    );
  }

  private void Jump( int label )
  {
    for( m_codeIndex = 0; m_codeIndex < m_ctrlCodes.Length - 1; m_codeIndex++ ){
      if( m_ctrlCodes[m_codeIndex] == LABEL && m_ctrlCodes[m_codeIndex + 1] == label ){
        m_codeIndex += 2;
        m_wait = 0;
        return;
      }
    }
    m_bPlaying = false;
  }

  private void Step()
  {
    if( m_moveCount > 0 ){
      m_movePos = new Vector3(m_movePos.x + m_xMove, m_movePos.y + m_yMove, 0.0f);
      if( --m_moveCount > 0 )
        return;
    }
    if( m_wait > 0 && --m_wait > 0 )
      return;

    while( m_bPlaying && m_wait == 0 && m_moveCount == 0 ){
      int[] c = m_ctrlCodes;
      int   i = m_codeIndex;

      switch( c[i] ){
        case LABEL:
          m_codeIndex += 2;
          break;
        case SPRITE:
          m_spriteRenderer.sprite = m_sprites[c[i + 1]];
          m_wait = c[i + 2];
          m_codeIndex += 3;
          break;
        case MOVE:
          m_xMove = c[i + 1] / 100.0f * m_xMoveRate;
          m_yMove = c[i + 2] / 100.0f * m_yMoveRate;
          m_moveCount = c[i + 3];
          m_codeIndex += 4;
          break;
        case SIGNAL:
          m_signal = c[i + 1];
          m_codeIndex += 2;
          break;
        case JUMP:
          Jump(c[i + 1]);
          break;
        case HIDE:
          m_spriteRenderer.enabled = false;
          m_codeIndex += 1;
          break;
        case END:
          m_bPlaying = false;
          break;
      }
    }
  }

  private void Trace()
  {
    m_initPos = new Vector3(
      m_initPos.x + (m_tracePos.x - m_initPos.x - m_movePos.x) * m_traceRate,
      m_initPos.y + (m_tracePos.y - m_initPos.y - m_movePos.y) * m_traceRate,
      m_initPos.z
    );

    // Arrives within a hundredth of a unit. Turning and scaling follow the share of the first
    // distance that has been flown.
    if( Distance(m_tracePos) < 0.01f ){
      m_initPos = new Vector3(m_tracePos.x - m_movePos.x, m_tracePos.y - m_movePos.y, m_initPos.z);
      m_traceProgress = 1.0f;
      m_bTrace = false;
    }
    else if( m_traceDistance > 0.0f )
      m_traceProgress = 1.0f - Distance(m_tracePos) / m_traceDistance;

    m_transform.rotation   = Quaternion.Euler(0.0f, 0.0f, m_traceAngle * m_traceProgress);
    m_transform.localScale = m_initScale * (1.0f + (m_traceScale - 1.0f) * m_traceProgress);
  }

  private float Distance( Vector3 pos )
  {
    float x = pos.x - m_initPos.x - m_movePos.x;
    float y = pos.y - m_initPos.y - m_movePos.y;

    return (float)System.Math.Sqrt(x * x + y * y);
  }
}
