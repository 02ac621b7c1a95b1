/*
 * A MonoBehaviour whose empty Start method means attaching it does nothing.
 */
using UnityEngine;

public class AdColony_Calling : MonoBehaviour
{

	void Start()
	{
	}

}
