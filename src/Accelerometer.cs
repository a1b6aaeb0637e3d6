using UnityEngine;

public class Accelerometer : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		float x = Input.acceleration.x;
		float z = -Input.acceleration.z;
		float y = Input.acceleration.y;
		// World y gets device y at one fifth strength; world z gets negated device z.
		Vector3 dir = new Vector3(x, y/5, z);
		gameObject.rigidbody.AddForce(dir * 500);		
	}
}
