/*
 * On touch, sends button number 1 as OnButtonPressed to the root object's scripts.
 */
using UnityEngine;

public class MenuItemGame1 : MonoBehaviour {

  void Start () 
  {
  }
  
  void Update () 
  {
  }
  
  private void OnObjectTouch(Vector3 touchData)
  {
    Debug.Log("MenuItemGame1=" + touchData.z);
    transform.root.gameObject.SendMessage("OnButtonPressed", 1);
  }
 
}
