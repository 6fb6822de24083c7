using UnityEngine;

public class MenuItemSound : MonoBehaviour {

  void Start () 
  {
  }
  
  void Update () 
  {
  }
  
  private void OnObjectTouch(Vector3 touchData)
  {
    Debug.Log("MenuItemSound=" + touchData.z);
    // Button number 4 turns the sound effects off and on in the title menu.
    transform.root.gameObject.SendMessage("OnButtonPressed", 4);
  }
 
}
