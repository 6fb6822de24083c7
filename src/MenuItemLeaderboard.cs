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
    // Button number 5 opens the leaderboard from the title menu.
    transform.root.gameObject.SendMessage("OnButtonPressed", 5);
  }
 
}
