using UnityEngine;

public class MenuItemLeaderboard : MonoBehaviour {

  void Start () 
  {
  }
  
  void Update () 
  {
  }
  
  private void OnObjectTouch(Vector3 touchData)
  {
    Debug.Log("MenuItemLeaderboard=" + touchData.z);
    // Button number 5; the menus shown only act on 1 and 2.
    transform.root.gameObject.SendMessage("OnButtonPressed", 5);
  }
 
}
