/*
 * Runs the game-over menu: a title sprite and two buttons, Replay and Main, each animated by its
 * own CodeAnimation. StartMenu starts the opening animations and dims the screen. Each frame, Menu
 * enables the button colliders once the Main animation stops and waits for OnButtonPressed to
 * record a button number. It then plays that button's confirm animation and sound, and after a
 * short delay either closes the menu or loads the Title scene. Numbers arrive as messages such as
 * those MenuItemReplay (1) and MenuItemMain (2) send to their root object.
 */
using UnityEngine;

public class MenuGameOver : MonoBehaviour {

  public  Sprite[]     m_gameOverSprites;
  public  Sprite[]     m_replaySprites;
  public  Sprite[]     m_mainSprites;

  public  DarkScreen   m_darkScreen;
  public  SoundEffects m_soundEffects;
  
  private GameObject   m_goGameOver;
  private GameObject   m_goReplay;
  private GameObject   m_goMain;

  private BoxCollider2D m_colliderReplay;
  private BoxCollider2D m_colliderMain;
 
  [HideInInspector]
  public bool m_bMenu;
  
  private int m_menuBranch;
  private int m_menuButtonNo;
  private float m_menuDelay;

  private CodeAnimation m_caGameOver = new CodeAnimation();
  private CodeAnimation m_caReplay = new CodeAnimation();
  private CodeAnimation m_caMain = new CodeAnimation();

  void Start () 
  {
    m_goGameOver = transform.Find("GameOver").gameObject;
    if( m_goGameOver != null ){ 
      m_caGameOver.Init(
        m_goGameOver.transform,
        m_goGameOver.GetComponent<SpriteRenderer>(),
        m_gameOverSprites,
        ROLECTRLCODE.m_menuTitleCodes,
        1.0f,1.0f,1.0f,1.0f,1.0f,1.0f
      );

      m_caGameOver.SyncPosition();
    }

    m_goReplay = transform.Find("Replay").gameObject;
    if( m_goReplay != null ){ 
      SpriteRenderer spriteRenderer = m_goReplay.GetComponent<SpriteRenderer>();

      m_caReplay.Init(
        m_goReplay.transform,
        spriteRenderer,
        m_replaySprites,
        ROLECTRLCODE.m_menuItem01Codes,
        1.0f,1.0f,1.0f,1.0f,1.0f,1.0f
      );

      m_caReplay.SyncPosition();

      // The collider is sized to the sprite's bounds so the touch area matches the drawn button,
      // and stays off until Menu enables it.
      m_colliderReplay = m_goReplay.GetComponent<BoxCollider2D>();
      m_colliderReplay.size = new Vector2(
        spriteRenderer.bounds.size.x,
        spriteRenderer.bounds.size.y
      );
      
      m_colliderReplay.enabled = false;
    }

    m_goMain = transform.Find("Main").gameObject;
    if( m_goMain != null ){ 
      SpriteRenderer spriteRenderer = m_goMain.GetComponent<SpriteRenderer>();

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

    m_caGameOver.UpdateSprite();
    m_caReplay.UpdateSprite();
    m_caMain.UpdateSprite();
  }
  
  public void StartMenu( )
  {
    m_bMenu = true;
	
    m_menuBranch = 0;
    // Clearing the button number here means a press recorded before this opening is ignored.
    m_menuButtonNo = 0;
    
    m_caGameOver.Start(0);
    m_caReplay.Start(0);
    m_caMain.Start(0);
	m_darkScreen.Enable(128, 100);
  }
  
  public void EndMenu( )
  {
    m_bMenu = false;
    
    m_caGameOver.StopAndHide();
    m_caReplay.StopAndHide();
    m_caMain.StopAndHide();
    
    m_colliderReplay.enabled = false;
    m_colliderMain.enabled   = false;
	
    m_darkScreen.Disable();
  }

  private void Menu( )
  {
	if( !m_bMenu )
	  return;
	    
	switch(m_menuBranch ){
	  case 0:
	    // Only the Main item's animation is checked, so the buttons become touchable when it ends,
	    // whether or not the others have.
	    if( !m_caMain.m_bPlaying ){
          m_colliderReplay.enabled = true;
          m_colliderMain.enabled   = true;
  
          m_menuBranch = 1;
        }
	    break;
	  case 1:
	    // Any nonzero number moves on; a number other than 1 or 2 still plays the confirm sound,
	    // then waits in branch 2 with no action.
	    if( m_menuButtonNo != 0 ){
		  // 6/33 s, about 0.18 s, is six ticks of 1/33 s and leaves time for the confirm animation
		  // before the choice takes effect.
		  m_menuDelay = (6.0f / 33.0f);
		
		  switch( m_menuButtonNo ){
			case 1: m_caReplay.Start(1); break;
			case 2: m_caMain.Start(1); break;
		  }
		  
		  m_soundEffects.Play_ButtonConfirmed();
		
		  m_menuBranch = 2;
		}
		break;
	  case 2 :
	    // Subtracts this frame's time and tests in one step; once EndMenu clears m_bMenu, the
	    // guard at the top stops Menu from the next frame.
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
  /// Reached by SendMessage; it only stores the number, and Menu acts on it in branch 1.
  /// </summary>
  private void OnButtonPressed(int buttonNo)
  {
    Debug.Log("MenuGameOver-ButtonPressed=" + buttonNo);
    m_menuButtonNo = buttonNo;
  }
  
}
