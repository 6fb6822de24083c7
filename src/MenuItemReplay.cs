/*
 * Touching it sends button 1 to the root; MenuGameOver and MenuPause close their menu on 1.
 */
using UnityEngine;

public class MenuItemReplay : MonoBehaviour {

  void Start () 
  {
  }
  
  void Update () 
  {
  }
  
  private void OnObjectTouch(Vector3 touchData)
  {
    Debug.Log("MenuItemReplay=" + touchData.z);
    transform.root.gameObject.SendMessage("OnButtonPressed", 1);
  }
 
}
