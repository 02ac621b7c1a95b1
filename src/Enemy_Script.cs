/*
 * Declares an empty Enemy_Script component with no fields or behaviour.
 */
using UnityEngine;

public class Enemy_Script : MonoBehaviour
{
}
