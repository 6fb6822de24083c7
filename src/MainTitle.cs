using UnityEngine;

/// <summary>
/// The title scene: plays the title music and takes the numbers of the menu items at its root:
/// 1 game 1, 2 game 2, 3 music off and on, 4 sound effects off and on, 5 the leaderboard.
/// </summary>
public class MainTitle : MonoBehaviour {

  public  Music        m_music;
  public  SoundEffects m_soundEffects;

  void Start () 
  {
    m_music.Play_Title();
  }

  private void OnButtonPressed(int buttonNo)
  {
    Debug.Log("MainTitle-ButtonPressed=" + buttonNo);

    switch( buttonNo ){
      case 1:
      case 2:
        Global.m_gameMode = buttonNo - 1;
        Application.LoadLevel("Game");
        break;
      case 3:
        Global.m_bMusicOn = !Global.m_bMusicOn;
        if( Global.m_bMusicOn )
          m_music.Play_Title();
        else
          m_music.Stop();
        break;
      case 4:
        Global.m_bSoundOn = !Global.m_bSoundOn;
        break;
      case 5:
        Application.LoadLevel("Leaderboard");
        break;
    }
    m_soundEffects.Play_ButtonConfirmed();
  }

}
