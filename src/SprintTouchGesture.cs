/*
 * Toggles sprinting after two touches begin on the joystick texture; any touch moving on the
 * texture resets the count to zero.
 */
using UnityEngine;

public class SprintTouchGesture : MonoBehaviour {

	public PlayerSprint sprint;
	
	public GUITexture JoyStickTexture;
	
	public int FingerCount;
	
	void Update()
	{
		if (Input.touchCount > 0)
		{
			foreach (Touch curTouch in Input.touches)
			{
				if (JoyStickTexture.HitTest (curTouch.position))
				{
					if (curTouch.phase == TouchPhase.Began && curTouch.phase != TouchPhase.Ended)
					{
						FingerCount++;
					}
					if (curTouch.phase == TouchPhase.Moved)
					{
						FingerCount = 0;
					}
				}
			}
			// The count carries across frames, so two taps in separate frames also toggle.
			if (FingerCount == 2)
			{
				FingerCount = 0;
				sprint.SprintBool = !sprint.SprintBool;
			}
		}
	}
}
