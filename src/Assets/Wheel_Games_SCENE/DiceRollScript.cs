/*
 * Spins a die for two seconds, then sets it to a fixed orientation for the Result value and tells
 * the game logic that it has stopped. StartRolling picks random spin directions and starts both
 * the per-frame rotation in Update and the Roll coroutine. Result must be assigned before the two
 * seconds end, because Roll reads it only then.
 */
using UnityEngine;
using System.Collections;

public class DiceRollScript : MonoBehaviour
{

    private BetRegionGameLogic gamelogic;

    private Vector3 pan;
    private Vector3 tilt;
    private Quaternion initialRotation;

    private bool isRolling;

    [Range(0.0f, 1.0f)]
    public float rollSpeed = 1.0f;
    // Use this for initialization
    void Start()
    {
        gamelogic = GameObject.FindWithTag("GameController").GetComponent<BetRegionGameLogic>();
        initialRotation = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        if (isRolling)
        {
            // At rollSpeed 1, each call turns the die 1000 degrees per second about each chosen
            // axis.
            transform.Rotate(pan * Time.deltaTime * 1000.0f * rollSpeed, Space.World);
            transform.Rotate(tilt * Time.deltaTime * 1000.0f * rollSpeed, Space.World);
        }
    }

    public void StartRolling()
    {
        isRolling = true;
        // Random direction: right or left
        pan = (Random.Range(0, 100) % 2 == 0) ? Vector3.right : Vector3.left;
        // Random direction: up or down
        tilt = (Random.Range(0, 100) % 2 == 0) ? Vector3.up : Vector3.down;

        StartCoroutine(Roll());
    }


    private IEnumerator Roll()
    {
        yield return new WaitForSeconds(2.0f);
        isRolling = false;
        // Example: Result 4 gives 270 degrees about the up axis, and Result 2 gives 90 degrees
        // about the right axis; values outside 1 to 5 give 0, the identity rotation.
        transform.rotation = Quaternion.AngleAxis(GetDicePosition(res: Result), (Result.Equals(5) || Result.Equals(2)) ? Vector3.right : Vector3.up);
        gamelogic.CheckOnStopRotation();
    }

    float GetDicePosition(int res)
    {
        switch (res)
        {
            case 1:
                return 180.0f;
            case 2:
                return 90.0f;
            case 3:
                return 90.0f;
            case 4:
                return 270.0f;
            case 5:
                return 270.0f;
            default:
                return 0.0f;
        }
    }

    public int Result { get; set; }
}
