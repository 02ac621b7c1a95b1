/*
 * Declares an empty Enemy_Car component with no fields or behaviour.
 */
using UnityEngine;

public class Enemy_Car : MonoBehaviour {
}
