/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;

public class earnings_time : MonoBehaviour {

}
