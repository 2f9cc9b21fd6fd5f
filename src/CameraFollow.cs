/*
 * Each Update moves this object to the target's x and y but keeps its own z; with no target set,
 * it stays put.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	private Transform trackingTarget;

	// Update is called once per frame
	void Update () {

		if (trackingTarget != null)
		{
			transform.position = new Vector3 (trackingTarget.position.x, trackingTarget.position.y, transform.position.z);
		}

	}

	public void setTrackingTarget(Transform target)
	{
		trackingTarget = target;
	}
}
