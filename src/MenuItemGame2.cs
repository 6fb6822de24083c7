/*
 * On touch, tells the root object's scripts through OnButtonPressed that button 2 was pressed.
 */
using UnityEngine;

public class MenuItemGame2 : MonoBehaviour {

  void Start () 
  {
  }
  
  void Update () 
  {
  }
  
  private void OnObjectTouch(Vector3 touchData)
  {
    Debug.Log("MenuItemGame2=" + touchData.z);
    transform.root.gameObject.SendMessage("OnButtonPressed", 2);
  }
 
}
