/*
 * Shows an integer as a row of digit sprites, one SpriteRenderer per entry of m_spriteObjects,
 * beside an icon chosen by Global.m_gameMode. Show and ShowCurrentSlashMax redraw only when a
 * value changes, writing digits left- or right-aligned from a starting renderer. Update runs two
 * effects. One is a four-step scale bounce of either the icon or the whole object. The other,
 * Effect2, waits for that bounce, pauses half a second, tips the object to 90 degrees about X and
 * then destroys it. Awake stores the starting scales that the bounce multiplies and restores.
 */
using UnityEngine;

public class Numbers : MonoBehaviour {

  public  Sprite[]     m_spriteNumbers;
  public  GameObject[] m_spriteObjects;
  public  Sprite[]     m_spriteIcons;
  public  GameObject   m_scoreIcon;
  
  private SpriteRenderer[] m_spriteRenderers;

  private bool  m_bEffect;
  private int   m_effectIndex;
  private float m_effectDelay;
  private bool  m_bEffectIconOnly;

  private bool  m_bEffect2;
  private float m_effect2Angle;
  private int   m_effect2Branch;
  private float m_effect2Delay;
  
  private int     m_lastValue = -1;
  private int     m_lastCurrentValue = -1;
  private int     m_lastMaxValue = -1;
  private Vector3 m_initLocalScale = Vector3.zero;
  private Vector3 m_initIconLocalScale = Vector3.zero;
  
  void Awake()
  {
    // Renderers and starting scales are captured in Awake, so Show and the effects can run as soon
    // as the object exists.
    m_spriteRenderers = new SpriteRenderer[m_spriteObjects.Length];

    for( int i = 0; i < m_spriteObjects.Length; i++ )
      m_spriteRenderers[i] = m_spriteObjects[i].GetComponent<SpriteRenderer>();
    
    m_initLocalScale     = transform.localScale;
    m_initIconLocalScale = m_scoreIcon.transform.localScale;
  }
  
  void Start () 
  {
    ChangeIcon();
  }
  
  void Update () 
  {
    Effect();
    Effect2();
  }
  
  public void ChangeIcon()
  {
    // A mode without a matching icon leaves the current sprite and rotation as they are.
    if(m_spriteIcons.Length == 0 || Global.m_gameMode >= m_spriteIcons.Length )
      return;
    
    m_scoreIcon.GetComponent<SpriteRenderer>().sprite = m_spriteIcons[Global.m_gameMode];
    
    switch( Global.m_gameMode ){
      case 0: m_scoreIcon.transform.rotation = Quaternion.Euler(0, 0, 45); break;
      case 1: m_scoreIcon.transform.rotation = Quaternion.Euler(0, 0, 0); break;
    }
  }
  
  public void StartEffect(bool bIconOnly = true)
  {
    // A call during a running bounce is ignored, so repeated Show calls neither restart it nor
    // switch between icon and whole object.
    if( !m_bEffect ){
      m_bEffect    = true;
      m_effectIndex = 0;
      m_effectDelay = 0.0f;
      
	  m_bEffectIconOnly = bIconOnly;
    }
  }
  
  public void EndEffect()
  {
    m_bEffect = false;
    
    if( m_bEffectIconOnly ){
      m_scoreIcon.transform.localScale = m_initIconLocalScale;
    }
    else {
      transform.localScale = m_initLocalScale;
    }
  }
  
  private void Effect()
  {
    float[] scale = new float[4] { 1.4f, 1.00f, 1.2f, 1.00f };
    
    if( !m_bEffect )
      return;
      
    // Steps every 1/33 s, and the first step runs at once because the delay starts at zero; after
    // the fourth scale, EndEffect restores the stored scale.
    if( (m_effectDelay -= Time.deltaTime) <= 0.0f ){
      m_effectDelay = (1.0f / 33.0f);

	  if( m_bEffectIconOnly ){
	    m_scoreIcon.transform.localScale = 
          new Vector3(
            m_initIconLocalScale.x * scale[m_effectIndex],
            m_initIconLocalScale.y * scale[m_effectIndex],
            m_initIconLocalScale.z * scale[m_effectIndex]
          );
      }
	  else {
        // For the whole object each step is a further 1.2 times larger; for example, the first
        // step gives 1.4 × 1.2 = 1.68 times the stored scale.
        transform.localScale = 
          new Vector3(
            m_initLocalScale.x * scale[m_effectIndex] * 1.2f,
            m_initLocalScale.y * scale[m_effectIndex] * 1.2f,
            m_initLocalScale.z * scale[m_effectIndex] * 1.2f
          );
      }
	  m_effectIndex++;	

      if( m_effectIndex == scale.Length )
        EndEffect();
    }
  }
  
  public void StartEffect2()
  {
    m_bEffect2    = true;
    m_effect2Branch = 0;
	
    // Branch 0 waits until this bounce has finished before the 0.5 s pause.
    StartEffect(false);
  }
  
  public void EndEffect2()
  {
    m_bEffect2 = false;
    
    Destroy(gameObject);
  }
  
  private void Effect2()
  {
    if( !m_bEffect2 )
      return;
    
    switch( m_effect2Branch ){
	  case 0:
	    // Waits for whichever bounce is running, including one already under way when StartEffect2
	    // was called.
	    if( !m_bEffect ){
		  m_effect2Delay = 0.5f;
		  m_effect2Branch = 1;
	    }
	    break;
	  case 1:
	    if( (m_effect2Delay -= Time.deltaTime) <= 0.0f ){
		  m_effect2Angle = 0.0f;
          m_effect2Branch = 2;
	    }
	    break;
	  case 2:
	    // At 270 degrees per second the turn to 90 degrees takes about a third of a second; the
	    // clamp makes the equality test below exact.
	    m_effect2Angle += 270.0f * Time.deltaTime;
		
		if( m_effect2Angle >= 90.0f )
		  m_effect2Angle = 90.0f;
	    
	    transform.localRotation = Quaternion.Euler(m_effect2Angle, 0.0f, 0.0f);
		
		if( m_effect2Angle == 90.0f )
		  EndEffect2();
	    break;
	}
  }
  
  public void Show(int value, int maxDigit = 8, bool bLeftAlign = true, int effectNo = 0)
  {
    // Only a changed value is redrawn, but a nonzero value starts the chosen effect on every call,
    // even when unchanged.
    if( m_lastValue != value ){
      m_lastValue = value;
      
      if( bLeftAlign )
        LeftAlign(value, maxDigit, 0);
      else
        RightAlign(value, maxDigit, 0);
    }

    // Zero never triggers an effect, and an effectNo other than 0 or 1 draws without one.
    if( value != 0 ){
      switch( effectNo ){
        case 0: StartEffect(true); break;
        case 1: StartEffect2(); break;
      }
    }
  }

  public void ShowCurrentSlashMax(int currentValue, int maxValue)
  {
    Debug.Log("currentValue=" + currentValue + ", maxValue=" + maxValue);
    if( m_lastCurrentValue != currentValue ){
      m_lastCurrentValue = currentValue;
        // The current value goes right-aligned into renderers 0 and 1 and the maximum left-aligned
        // into 2 and 3. For example, 7 and 12 show as blank, 7 and then 1, 2.
        RightAlign(currentValue, 2, 0);
    }

    if( m_lastMaxValue != maxValue ){
      m_lastMaxValue = maxValue;
      LeftAlign(maxValue, 2, 2);
    }
  }
  
  private void LeftAlign(int value, int maxDigit, int rendererIndex)
  {
    string s = value.ToString();

    // A value needing more digits than maxDigit, or than the renderers left from rendererIndex, is
    // not drawn and the old digits stay.
    if(
      rendererIndex >= m_spriteRenderers.Length ||
      s.Length  >  m_spriteRenderers.Length - rendererIndex ||
      s.Length  >  maxDigit
    )
      return;

    // maxDigit is cut to the renderers available and slots past the value's digits are blanked;
    // for example, 42 with maxDigit 4 fills 4, 2, blank, blank.
    if( maxDigit > m_spriteRenderers.Length - rendererIndex )
      maxDigit = m_spriteRenderers.Length - rendererIndex;

    for( int i = 0; i < maxDigit; i++ ){
      if( i < s.Length )
        m_spriteRenderers[rendererIndex + i].sprite = m_spriteNumbers[IntParse(s[i])];
      else
        m_spriteRenderers[rendererIndex + i].sprite = null;
    }
  }

  private void RightAlign(int value, int maxDigit, int rendererIndex)
  {
    string s = value.ToString();

    if(
      rendererIndex >= m_spriteRenderers.Length ||
      s.Length  >  m_spriteRenderers.Length - rendererIndex ||
      s.Length  >  maxDigit
    )
      return;

    if( maxDigit > m_spriteRenderers.Length - rendererIndex )
      maxDigit = m_spriteRenderers.Length - rendererIndex;

    // Digits are written from the last slot backwards, so 42 with maxDigit 4 gives blank, blank,
    // 4, 2.
    int index = s.Length - 1;

    for( int i = maxDigit - 1; i >= 0 ; i-- ){
      if( index >= 0 )
        m_spriteRenderers[rendererIndex + i].sprite = m_spriteNumbers[IntParse(s[index])];
      else
        m_spriteRenderers[rendererIndex + i].sprite = null;
      
      index--;
    }
  }
  
  private int IntParse(string value)
  {
    int valueInt = 0;
    
    for( int i = 0; i < value.Length; i++ )
      valueInt = (10 * valueInt) + (value[i] - '0');
	
    return valueInt;
  }

  private int IntParse(char value)
  {
    // Turns one digit character into its value, for example '7' into 7, which then indexes
    // m_spriteNumbers.
    return value - '0';
  }
}
