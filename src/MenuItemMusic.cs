using UnityEngine;

public class MenuItemMusic : MonoBehaviour {

  void Start () 
  {
  }
  
  void Update () 
  {
  }
  
  private void OnObjectTouch(Vector3 touchData)
  {
    Debug.Log("MenuItemMusic=" + touchData.z);
    // Button number 3 turns the music off and on in the title menu.
    transform.root.gameObject.SendMessage("OnButtonPressed", 3);
  }
 
}
