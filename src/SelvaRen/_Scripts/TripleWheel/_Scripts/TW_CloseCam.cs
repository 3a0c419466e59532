/*
 * Turns the close-up camera one frame-scaled step toward a given point per call, so repeated calls
 * from the slot trigger track it. With a zero or negative speed, the call only logs.
 */
using UnityEngine;

public class TW_CloseCam : MonoBehaviour
{
    /// <summary>
    /// Access Gameobjects 
    /// </summary>
	public static TW_CloseCam Instance;

    [Header("Variables")]
    [SerializeField]
    private float twCloseCamSpeed;

    void Awake()
    {
        Instance = this;
    }

    public void SetCamPosition(Vector3 pos)
    {
        if (twCloseCamSpeed > 0)
        {
            Vector3 dir = (pos - this.transform.position).normalized;
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(dir), Time.deltaTime * twCloseCamSpeed);
        }
        else
            Debug.Log("Please set some value to twCloseCamSpeed, then only Close cam will move to ball position.");
    }
}
