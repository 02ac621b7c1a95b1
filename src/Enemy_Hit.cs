/*
 * Declares an empty Enemy_Hit component with no fields or behaviour.
 */
using UnityEngine;

public class Enemy_Hit : MonoBehaviour {
}
