/*
 * Declares an empty DW_GameCamera component with no fields or behaviour.
 */
using UnityEngine;

public class DW_GameCamera : MonoBehaviour 
{
}
