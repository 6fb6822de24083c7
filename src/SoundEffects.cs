/*
 * Start loads each sound clip by name from Resources, and the clips are played through the
 * AudioSource on request. Each public Play_ method passes one clip to Play. Play does nothing when
 * the clip failed to load (Resources.Load gives null for a missing path, and the as cast keeps it
 * null) or when Global.m_bSoundOn is off; otherwise PlayOneShot plays it, so clips can overlap.
 * Loading happens in Start, so a Play_ call made before this object's first frame finds every clip
 * null and stays silent.
 */
using UnityEngine;

/// <summary>
/// Unity adds an AudioSource alongside this script, and Play reaches it through audio.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundEffects : MonoBehaviour {
  private AudioClip m_acAlarm;
  private AudioClip m_acBiteHurt;
  private AudioClip m_acBombHit;
  private AudioClip m_acButtonConfirmed;
  private AudioClip m_acCactusHit;
  private AudioClip m_acDaikonHit;
  private AudioClip m_acGetRidOf;
  private AudioClip m_acGotItem;
  private AudioClip m_acHeal;
  private AudioClip m_acHit;
  private AudioClip m_acMoleHit;
  private AudioClip m_acMoleRoar;
  private AudioClip m_acPull;
  private AudioClip m_acPullHurt;
  private AudioClip m_acPullOut;
  private AudioClip m_acScore;
  private AudioClip m_acWinBonus;

  void Start () 
  {
    m_acAlarm = Resources.Load( "Sounds/alarm" ) as AudioClip;
    m_acBiteHurt = Resources.Load( "Sounds/biteHurt" ) as AudioClip;
    m_acBombHit = Resources.Load( "Sounds/bombHit" ) as AudioClip;
    m_acButtonConfirmed = Resources.Load( "Sounds/buttonConfirmed" ) as AudioClip;
    m_acCactusHit = Resources.Load( "Sounds/cactusHit" ) as AudioClip;
    m_acDaikonHit = Resources.Load( "Sounds/daikonHit" ) as AudioClip;
    m_acGetRidOf = Resources.Load( "Sounds/getRidOf" ) as AudioClip;
    m_acGotItem = Resources.Load( "Sounds/gotItem" ) as AudioClip;
    m_acHeal = Resources.Load( "Sounds/heal" ) as AudioClip;
    m_acHit = Resources.Load( "Sounds/hit" ) as AudioClip;
    m_acMoleHit = Resources.Load( "Sounds/moleHit" ) as AudioClip;
    m_acMoleRoar = Resources.Load( "Sounds/moleRoar" ) as AudioClip;
    m_acPull = Resources.Load( "Sounds/pull" ) as AudioClip;
    m_acPullHurt = Resources.Load( "Sounds/pullHurt" ) as AudioClip;
    m_acPullOut = Resources.Load( "Sounds/pullOut" ) as AudioClip;
    m_acScore = Resources.Load( "Sounds/score" ) as AudioClip;
    m_acWinBonus = Resources.Load( "Sounds/winBonus" ) as AudioClip;
  }

  public void Play_Alarm(){ Play(m_acAlarm); }
  public void Play_BiteHurt(){ Play(m_acBiteHurt); }
  public void Play_BombHit(){ Play(m_acBombHit); }
  public void Play_ButtonConfirmed(){ Play(m_acButtonConfirmed); }
  public void Play_CactusHit(){ Play(m_acCactusHit); }
  public void Play_DaikonHit(){ Play(m_acDaikonHit); }
  public void Play_GetRidOf(){ Play(m_acGetRidOf); }
  public void Play_GotItem(){ Play(m_acGotItem); }
  public void Play_Heal(){ Play(m_acHeal); }
  public void Play_Hit(){ Play(m_acHit); }
  public void Play_MoleHit(){ Play(m_acMoleHit); }
  public void Play_MoleRoar(){ Play(m_acMoleRoar); }
  public void Play_Pull(){ Play(m_acPull); }
  public void Play_PullHurt(){ Play(m_acPullHurt); }
  public void Play_PullOut(){ Play(m_acPullOut); }
  public void Play_Score(){ Play(m_acScore); }
  public void Play_WinBonus(){ Play(m_acWinBonus); }

  /// <summary>
  /// volume scales the source's own volume, and every caller here passes the default of 1.
  /// </summary>
  private void Play( AudioClip audioClip, float volume = 1.0f )
  {
    // The flag is checked on each play, so turning sound effects off in the title menu silences
    // later calls but not clips already playing.
    if( audioClip != null && Global.m_bSoundOn )
      audio.PlayOneShot(audioClip, volume);
  }
}
