/*
 * Listens to the touch control beside it and stores the axis it reports under "xaxis" and "yaxis",
 * which fall back to 0 when the finger lifts.
 */
using UnityEngine;

public class Controls : MonoBehaviour 
{
	void Awake()
	{
		GetComponent<CNAbstractController>().ControllerMoved += axis => {
			PlayerPrefs.SetFloat("xaxis", axis.x);
			PlayerPrefs.SetFloat("yaxis", axis.y);
		};
	}
}
