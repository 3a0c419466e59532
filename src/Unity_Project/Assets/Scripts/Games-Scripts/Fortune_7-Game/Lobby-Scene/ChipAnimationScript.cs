/*
 * Moves a chip from a start point to an end point and then destroys it; ResetChip starts the move
 * and arms the destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChipAnimationScript : MonoBehaviour {
	private Vector3 src;
	private Vector3 dest;
	private bool destroy;
	private float lerpMoving = 1.0f;
	
	void Start () {
		
	}


	void Update () {
		if (lerpMoving > 0.5f)
		{
			if (destroy)						
				Destroy(this.gameObject);
		}
	}
	
	void LateUpdate () {
		if (lerpMoving < 1.0f)
		{
			lerpMoving += Time.deltaTime;
			// The step allowed is twice the distance times lerpMoving, so the chip reaches dest
			// when lerpMoving hits 0.5, about half a second in. Update then destroys it.
			transform.position = Vector3.MoveTowards(src, dest, Vector3.Distance(src,dest) * 2 * lerpMoving);
		}
	}
	
	
	public void playChipAnimation(Vector3 _src, Vector3 _dest)
	{	}
	
	public void ResetChip(Vector3 _src, Vector3 _dest)
	{
		lerpMoving = 0.0f;
		destroy = true;
		
		src = _src;
		dest = _dest;
	}
	
}
