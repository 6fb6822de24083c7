/*
 * Plays one looping background track at a time on the required AudioSource, choosing among three
 * clips loaded from Resources at start; Global.m_bMusicOn gates every new track.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Music : MonoBehaviour {
  private AudioClip m_acTitle;
  private AudioClip m_acGame1;
  private AudioClip m_acGame2;
  
  void Start () 
  {
    audio.minDistance = 100.0f;
    audio.loop        = true;
  
    m_acTitle = Resources.Load( "Musics/village10" ) as AudioClip;
    m_acGame1 = Resources.Load( "Musics/village05" ) as AudioClip;
    m_acGame2 = Resources.Load( "Musics/rock42" ) as AudioClip;
  }
  
  void Update () 
  {
  }
  
  public void Play_Title(){ Play(m_acTitle, 1.0f); }
  public void Play_Game1(){ Play(m_acGame1, 1.0f); }
  public void Play_Game2(){ Play(m_acGame2, 1.0f); }
  
  public void Stop() { audio.Stop(); }
  
  
  private void Play( AudioClip audioClip, float volume = 1.0f )
  {
    // If the clip failed to load or music is off, whatever is already playing keeps playing
    // unchanged.
    if( audioClip != null && Global.m_bMusicOn ){
      audio.Stop();
      audio.clip   = audioClip;
      audio.volume = volume;
      audio.Play();
    }
  }
  
}
