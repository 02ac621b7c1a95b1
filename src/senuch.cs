using UnityEngine;

public class Senuch : MonoBehaviour {
	public AnimationState anims;
	// Use this for initialization
	void Awake () {
	
	}
}
