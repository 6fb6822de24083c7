using UnityEngine;

/// <summary>
/// A dark sheet over the field, under the menus.
/// </summary>
public class DarkScreen : MonoBehaviour {

  public void Enable( int alpha, int sortingOrder )
  {
    SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

    spriteRenderer.color = new Color(0.0f, 0.0f, 0.0f, alpha / 255.0f);
    spriteRenderer.sortingOrder = sortingOrder;
    spriteRenderer.enabled = true;
  }

  public void Disable()
  {
    renderer.enabled = false;
  }
}
