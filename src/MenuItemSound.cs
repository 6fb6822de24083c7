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
    // Button number 4; the menus shown only act on 1 and 2.
    transform.root.gameObject.SendMessage("OnButtonPressed", 4);
  }
 
}
