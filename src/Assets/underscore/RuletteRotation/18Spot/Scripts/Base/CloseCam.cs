/*
 * Turns camPosition toward targetPos on every frame once SetCamPosition is called, slerping by
 * Time.deltaTime × 10; nothing here clears the flag, so tracking continues.
 */
using UnityEngine;

public class SpAm18CloseCam : MonoBehaviour {

	public Transform camPosition;
	public Transform targetPos;
	private Vector3 currCamPos;
	public  bool m_bGetBallPos = false;
	// Use this for initialization
	void Awake ()
	{
		currCamPos = camPosition.position;
	}

	// Update is called once per frame
	void Update () 
	{
		if(m_bGetBallPos)
		{
			var lookDirection = (targetPos.position - camPosition.position).normalized;
			camPosition.rotation = Quaternion.Slerp(camPosition.rotation, Quaternion.LookRotation(lookDirection), Time.deltaTime * 10.0f);
		}
	}
	public  void SetCamPosition()
	{
		m_bGetBallPos = true;
	}
}
