/*
 * Runs the pause menu with a title and the Resume and Main buttons. StartMenu plays the opening
 * animations and dims the screen. Menu enables the button colliders once the Main animation has
 * stopped, then waits for a number from OnButtonPressed. It plays that button's confirm animation
 * and sound, and after about 0.18 s either closes the menu (1) or loads the Title scene (2).
 * m_bMenu gates Menu, and EndMenu hides all three sprites and turns the colliders and the dimming
 * off.
 */
using UnityEngine;

public class MenuPause : MonoBehaviour {

  public  Sprite[]     m_pauseSprites;
  public  Sprite[]     m_resumeSprites;
  public  Sprite[]     m_mainSprites;

  public  DarkScreen   m_darkScreen;
  public  SoundEffects m_soundEffects;
  
  private GameObject   m_goPause;
  private GameObject   m_goResume;
  private GameObject   m_goMain;

  private BoxCollider2D m_colliderResume;
  private BoxCollider2D m_colliderMain;
 
  [HideInInspector]
  public bool m_bMenu;
  
  private int m_menuBranch;
  private int m_menuButtonNo;
  private float m_menuDelay;

  private CodeAnimation m_caPause = new CodeAnimation();
  private CodeAnimation m_caResume = new CodeAnimation();
  private CodeAnimation m_caMain = new CodeAnimation();

  void Start () 
  {
    m_goPause = transform.Find("Pause").gameObject;
    if( m_goPause != null ){ 
      m_caPause.Init(
        m_goPause.transform,
        m_goPause.GetComponent<SpriteRenderer>(),
        m_pauseSprites,
        ROLECTRLCODE.m_menuTitleCodes,
        1.0f,1.0f,1.0f,1.0f,1.0f,1.0f
      );

      m_caPause.SyncPosition();
    }

    m_goResume = transform.Find("Resume").gameObject;
    if( m_goResume != null ){ 
      SpriteRenderer spriteRenderer = m_goResume.GetComponent<SpriteRenderer>();

      m_caResume.Init(
        m_goResume.transform,
        spriteRenderer,
        m_resumeSprites,
        ROLECTRLCODE.m_menuItem01Codes,
        1.0f,1.0f,1.0f,1.0f,1.0f,1.0f
      );

      m_caResume.SyncPosition();

      // Sized to the sprite's bounds so the touch area matches the drawn button; kept off until
      // Menu enables it in branch 0.
      m_colliderResume = m_goResume.GetComponent<BoxCollider2D>();
      m_colliderResume.size = new Vector2(
        spriteRenderer.bounds.size.x,
        spriteRenderer.bounds.size.y
      );
      
      m_colliderResume.enabled = false;
    }

    m_goMain = transform.Find("Main").gameObject;
    if( m_goMain != null ){ 
      SpriteRenderer spriteRenderer  = m_goMain.GetComponent<SpriteRenderer>();

      m_caMain.Init(
        m_goMain.transform,
        spriteRenderer,
        m_mainSprites,
        ROLECTRLCODE.m_menuItem02Codes,
        1.0f,1.0f,1.0f,1.0f,1.0f,1.0f
      );

      m_caMain.SyncPosition();
      
      m_colliderMain = m_goMain.GetComponent<BoxCollider2D>();
      m_colliderMain.size = new Vector2(
        spriteRenderer.bounds.size.x,
        spriteRenderer.bounds.size.y
      );
      
      m_colliderMain.enabled = false;
    }
  }
  
  void Update () 
  {
    Menu();

    m_caPause.UpdateSprite();
    m_caResume.UpdateSprite();
    m_caMain.UpdateSprite();
  }
  
  public void StartMenu( )
  {
    m_bMenu = true;
	
    m_menuBranch = 0;
    // Resetting the button number drops any press recorded while the menu was closed.
    m_menuButtonNo = 0;
    
    m_caPause.Start(0);
    m_caResume.Start(0);
    m_caMain.Start(0);
	m_darkScreen.Enable(128, 100);
  }
  
  public void EndMenu( )
  {
    m_bMenu = false;
    
    m_caPause.StopAndHide();
    m_caResume.StopAndHide();
    m_caMain.StopAndHide();
    
    m_colliderResume.enabled = false;
    m_colliderMain.enabled   = false;
	
	m_darkScreen.Disable();
  }

  private void Menu( )
  {
	if( !m_bMenu )
	  return;
	    
	switch(m_menuBranch ){
	  case 0:
	    // Only the Main animation's end is checked before the buttons become touchable.
	    if( !m_caMain.m_bPlaying ){
          m_colliderResume.enabled = true;
          m_colliderMain.enabled   = true;
  
          m_menuBranch = 1;
        }
	    break;
	  case 1:
	    if( m_menuButtonNo != 0 ){
		  // The 6/33 s delay, about 0.18 s, lets the confirm animation play before the choice
		  // takes effect.
		  m_menuDelay = (6.0f / 33.0f);
		
		  switch( m_menuButtonNo ){
			case 1: m_caResume.Start(1); break;
			case 2: m_caMain.Start(1); break;
		  }
		  
		  m_soundEffects.Play_ButtonConfirmed();
		
		  m_menuBranch = 2;
		}
		break;
	  case 2 :
	    // Counts down once per frame; EndMenu clears m_bMenu, so Menu stops at its guard from the
	    // next frame.
	    if( (m_menuDelay -= Time.deltaTime) <= 0.0f ){
		  switch( m_menuButtonNo ){
            case 1: 
			  EndMenu();
              break;
            case 2: 
		      Application.LoadLevel("Title");
              break;
          }
		}
		break;
	}
  }
  
  /// <summary>
  /// Called through SendMessage from touched items; it only stores the number for Menu to pick up
  /// in branch 1.
  /// </summary>
  private void OnButtonPressed(int buttonNo)
  {
    Debug.Log("MenuPause-ButtonPressed=" + buttonNo);
    m_menuButtonNo = buttonNo;
  }
  
}
