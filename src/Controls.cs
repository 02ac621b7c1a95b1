/*
 * Declares an empty Controls component with no fields or behaviour.
 */
using UnityEngine;

public class Controls : MonoBehaviour 
{
}
