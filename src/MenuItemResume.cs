/*
 * Touch handler that sends OnButtonPressed with 1 to the root object, the number MenuPause closes
 * on.
 */
using UnityEngine;

public class MenuItemResume : MonoBehaviour {

  void Start () 
  {
  }
  
  void Update () 
  {
  }
  
  private void OnObjectTouch(Vector3 touchData)
  {
    Debug.Log("MenuItemResume=" + touchData.z);
    transform.root.gameObject.SendMessage("OnButtonPressed", 1);
  }
 
}
