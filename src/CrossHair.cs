/*
 * Declares an empty CrossHair component with no fields or behaviour.
 */
using UnityEngine;

public class CrossHair : MonoBehaviour {
}
