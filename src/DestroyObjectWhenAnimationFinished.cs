using UnityEngine;

public class DestroyObjectWhenAnimationFinished : MonoBehaviour {
	
	public string animationName="Please fill the animation name here";
	
	// Update is called once per frame
	void Update () {
		// Also false when no clip by that name is playing, so the object goes at once.
		if (!animation.IsPlaying(animationName))
		{
			Destroy(gameObject);
		}
	}
}
