/*
 * Declares an empty Gui_draw component with no fields or behaviour.
 */
using UnityEngine;

public class Gui_draw : MonoBehaviour {
}
