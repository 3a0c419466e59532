using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class CardFlipper : MonoBehaviour
{
    public AnimationCurve scaleCurve;

    private float duration = 0.5f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void FlipCard(Sprite src, Sprite dest, string card)
    {
        StartCoroutine(Flip(src, dest, card));
    }

    /// <summary>
    /// Time runs from 0 to 1 over duration seconds while x scale follows scaleCurve. Past the
    /// halfway point the sprite changes to dest.
    /// </summary>
    IEnumerator Flip(Sprite src, Sprite dest, string card)
    {
        bool flipped = false;
        float time = 0.0f;
        while (time <= 1.0f)
        {
            float scale = scaleCurve.Evaluate(time);
            // With duration 0.5, time gains 2 × deltaTime per step, so a flip lasts about half a
            // second.
            time += Time.deltaTime / duration;
            // use this scale to scale the card horizontally
            Vector3 localScale = transform.localScale;
            localScale.x = scale;
            transform.localScale = localScale;

            //We are half way through so lets change this card
            if (time >= 0.5f && !flipped)
            {
                // The flag makes the sprite swap happen only once per flip.
                flipped = true;
                gameObject.GetComponent<Image>().sprite = dest;
            }

            yield return new WaitForFixedUpdate();
        }
    }
}
