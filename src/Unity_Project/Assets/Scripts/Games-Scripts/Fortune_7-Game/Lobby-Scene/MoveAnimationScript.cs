/*
 * PlayAnimation slides the object from src to dest. LateUpdate grows lerpMoving by elapsed time
 * and allows twice the distance times it, so the object arrives after half a second.
 */
using UnityEngine;

public class MoveAnimationScript : MonoBehaviour {
	private Vector3 src;
	private Vector3 dest;
	private float lerpMoving = 1.0f;

	void LateUpdate () {
		if (lerpMoving < 1.0f)
		{
			lerpMoving += Time.deltaTime;
			transform.position = Vector3.MoveTowards(src, dest, Vector3.Distance(src,dest) * 2 * lerpMoving);
		}
	}

	public void PlayAnimation(Vector3 _src, Vector3 _dest)
	{
		lerpMoving = 0.0f;

		src = _src;
		dest = _dest;
	}
}
