/*
 * Shows m_liveSprites[live] on this object; live must index that array.
 */
using UnityEngine;

public class Lives : MonoBehaviour {

  public  Sprite[]     m_liveSprites;

  public void SetLiveSprite( int live )
  {
    GetComponent<SpriteRenderer>().sprite = m_liveSprites[live];
  }
}
