/*
 * Touching it sends OnButtonPressed with 2 to its root; both menus here load Title then.
 */
using UnityEngine;

public class MenuItemMain : MonoBehaviour {

  void Start () 
  {
  }
  
  void Update () 
  {
  }
  
  private void OnObjectTouch(Vector3 touchData)
  {
    Debug.Log("MenuItemMain=" + touchData.z);
    transform.root.gameObject.SendMessage("OnButtonPressed", 2);
  }
 
}
