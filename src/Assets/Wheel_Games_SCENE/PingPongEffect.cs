/*
 * Pulses the object's uniform scale between minScale and maxScale, one full cycle every 2/speed
 * seconds, while spinning it about z at rotSpeed degrees per second; equal limits keep the scale
 * fixed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PingPongEffect : MonoBehaviour {


    private Image img;

    public float speed = 1.0f;
    public float minScale = 1.0f;
    public float maxScale = 1.0f;
    public float rotSpeed;
    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
        float scale = minScale + Mathf.PingPong(Time.time * speed, 1.0f) * (maxScale - minScale);
        transform.localScale = new Vector3(scale, scale, scale);
        transform.Rotate(0, 0, rotSpeed * Time.deltaTime);
    }
}
