/*
 * Snaps any "Ticket"-tagged object that enters this trigger to local position (0, 0, -80) with
 * zero rotation, and puts it back when it leaves. Its earlier local pose is saved on enter and
 * restored on exit.
 */
using UnityEngine;

public class StartTriggering : MonoBehaviour {
		/// <summary>
		/// Only one saved pose exists. If a second ticket enters before the first leaves, the first
		/// ticket's pose is overwritten.
		/// </summary>
		private Vector3 initialPos;
		private Quaternion initialRot;
		
		// Use this for initialization
		void Start () {
		}
	
		// Update is called once per frame
		void Update () {
	
		}
		
		void OnTriggerEnter(Collider col)
		{
				if(col.gameObject.tag == "Ticket")
				{
						initialPos = col.gameObject.transform.localPosition;
						initialRot = col.gameObject.transform.localRotation;
						
						
						Vector3 targetPos = new Vector3(0f, 0f, -80f);
						Quaternion targetRot = Quaternion.Euler(0, 0 ,0);
						
						print ("I scored : "+ col.gameObject.name);
						col.gameObject.transform.localPosition = targetPos;
						col.gameObject.transform.localRotation = targetRot;
						
				}
				
		}
		
		void OnTriggerExit(Collider col)
		{
				if(col.gameObject.tag == "Ticket")
				{
						print ("Let it go : "+ col.gameObject.name);
						col.gameObject.transform.localPosition = initialPos;
						col.gameObject.transform.localRotation = initialRot;				
				}
		}

}
