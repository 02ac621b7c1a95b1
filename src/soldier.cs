/*
 * Declares an empty soldier component with no fields or behaviour.
 */
using UnityEngine;

public class soldier : MonoBehaviour
{
}
