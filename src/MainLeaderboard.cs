/*
 * Runs the leaderboard scene as a state machine in Update, with m_mainBranch holding the step. It
 * signs in to Google Play Games if needed and waits for the sign-in callback. It then posts both
 * high scores and opens the leaderboard UI. Next it hides the loading message, shows the error
 * message if still signed out, and calls StartWork on m_buttonMain. After that it only watches for
 * the back, home or menu key to return to the Title scene. m_bLogging and m_bCallBack link the
 * sign-in request to the polling step.
 */
using UnityEngine;

public class MainLeaderboard : MonoBehaviour {

  public ButtonMain    m_buttonMain;

  private int		   m_mainBranch;

  private bool		   m_bLogging;
  private bool		   m_bCallBack;

  public SpriteRenderer m_errorMsg;
  public SpriteRenderer m_loadingMsg;

  void Start ()
  {
    // Activate the Google Play Games platform
    GooglePlayGames.PlayGamesPlatform.Activate();

	m_mainBranch = 0;

    m_errorMsg.enabled   = false;
    m_loadingMsg.enabled = true;
  }

  void Update ()
  {
	switch(m_mainBranch){
	  case 0:
		// logged in => true, not logged in => false.
		if( !GPG_AlreadyLoggedIn() ){
		  // Authentication finishes asynchronously; branch 1 polls m_bCallBack, which the callback
		  // sets whether sign-in succeeded or not.
		  GPG_Login();
		  m_bLogging = true;
		}
		else {
          m_bLogging = false;
		}
		
		// Branch 1 runs on the next frame either way; with no sign-in request pending it passes
		// straight on to branch 2.
		m_mainBranch = 1;	
		break;
	  case 1:
		if( m_bLogging ){
		  // Waiting for connection...
		  if( m_bCallBack ){
		    m_mainBranch = 2;
		  }
		}
		else {
		  m_mainBranch = 2;
		}
		break;
	  case 2:
        // A failed or declined sign-in skips posting and the leaderboard UI and goes straight to
        // branch 3, which then shows the error message.
        if( GPG_AlreadyLoggedIn() ){
	      Global.ReadData();
		  Global.GPG_PostScoreToLeaderboard(Global.m_hiScore,  0);
		  Global.GPG_PostScoreToLeaderboard(Global.m_hiScore2, 1);
	      GPG_ShowLeaderboard();
	    }
		m_mainBranch = 3;
        break;
	  case 3:
        if( !GPG_AlreadyLoggedIn() ){
          m_errorMsg.enabled = true;
        }
        m_loadingMsg.enabled = false;
		
		// Called only once, since branch 4 never changes m_mainBranch.
		m_buttonMain.StartWork();
		
        m_mainBranch = 4;
	    break;
 	  case 4:
		QuitCheck();		
		break;
	}
  }

  private bool GPG_AlreadyLoggedIn( )
  {
	return Social.localUser.authenticated;
  }

  private void GPG_Login( )
  {
	m_bCallBack = false;
	
	Social.localUser.Authenticate((bool success) => {
	  // handle success or failure
	  Debug.Log("Authenticate=" + success);
	  m_bCallBack = true;
	});
  }

  private void GPG_ShowLeaderboard( )
  {
	Social.ShowLeaderboardUI();
  }

  private void GPG_Logout( )
  {	
	GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
  }

  private void QuitCheck( )
  {
    if(
	  Application.platform == RuntimePlatform.Android ||
      Application.platform == RuntimePlatform.IPhonePlayer
	){
      if(
        Input.GetKeyDown(KeyCode.Home) ||
	    Input.GetKeyDown(KeyCode.Escape) ||
	    Input.GetKeyDown(KeyCode.Menu)
	  ){
        Application.LoadLevel("Title");
      }
    }
  }


  void OnApplicationPause(bool pauseStatus) {
    if( Application.platform == RuntimePlatform.Android ){
    }
  }

}
