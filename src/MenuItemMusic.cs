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
    // Button number 3; the menus shown only act on 1 and 2.
    transform.root.gameObject.SendMessage("OnButtonPressed", 3);
  }
 
}
