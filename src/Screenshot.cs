/*
 * Declares a MonoBehaviour with no members, so it does nothing.
 */
using UnityEngine;

public class Screenshot : MonoBehaviour {
}
