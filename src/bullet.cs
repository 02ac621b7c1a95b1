/*
 * Declares an empty Bullet component with no fields or behaviour.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
}
