/*
 * Slides a card image from a source to a destination point while a coroutine flips it by scaling
 * its width along a curve and swapping its sprite partway through. LateUpdate advances the move
 * each frame and tells the owning deck when a normal move finishes; a card sent through ResetCard
 * is instead destroyed once Update sees half the move done.
 */
using UnityEngine; using System.Collections; using UnityEngine.UI; public class BJCardScript :MonoBehaviour { public AnimationCurve scaleCurve; float duration=0.5f; BJDeckRegion deck; Sprite destImg, srcImg; Vector3 src, dest; private bool destroy, flip, split; private Vector3 currLocalScale, targetScale; private float currScale; void Start () { srcImg =gameObject.GetComponent <Image> ().sprite; } void Update () { if (lerpMoving > 0.5f && destroy) { Destroy(gameObject); } } private float lerpMoving =0;void LateUpdate(){ if (lerpMoving<1) { lerpMoving +=Time.deltaTime; transform.position=Vector3.MoveTowards(src, dest,Vector3.Distance(src, dest) * 2 * lerpMoving); if(lerpMoving>=1&&!destroy){ deck.OnCardAnimationComplete(); } } } public void PlayCardAnimation(BJDeckRegion _deck,Vector3 _src,Vector3 _dest,Sprite _destSprite,Vector3 _targetScale) { deck=_deck;lerpMoving=0; destImg=_destSprite; transform.position=_src; src=_src; dest=_dest; flip=true; currLocalScale=transform.localScale;targetScale=_targetScale; StartCoroutine(Flip()); } public void SplitAnimation( BJDeckRegion _deck,Vector3 _src,Vector3 _dest) { deck=_deck;lerpMoving=0; transform.position=_src; src=_src; dest=_dest; } public void ResetCard(Vector3 _dest,Sprite _destSprite,Vector3 _targetScale) { destroy=true;lerpMoving=0; src=transform.position; dest=_dest;destImg=_destSprite; currLocalScale=transform.localScale;targetScale=_targetScale;
			
			// Flips back to the given sprite while the card slides toward the reset point.
			StartCoroutine(Flip());
		}public void FlipCard(Sprite _destSprite)
		{
			// Turns the card in place; no movement is started.
			destImg = _destSprite;
			
			StartCoroutine(Flip());
		}IEnumerator Flip()
		{
			// Progress runs from 0 to just past 1; with duration 0.5 the flip takes about half a
			// second.
			float time=0.0f;
			while(time<=1)
			{
				float scale=scaleCurve.Evaluate(time);
			
				time+=Time.deltaTime/duration;
				Vector3 localScale=transform.localScale;
				// Width is scaled from the value saved before the flip, so repeated flips don't
				// shrink the card; height is left alone.
				localScale.x=scale*currLocalScale.x;
				transform.localScale=localScale;
				// From the flip's midpoint on, every step reassigns the destination sprite.
				if(time>=0.5f)
				{
			gameObject.GetComponent<Image>().sprite=destImg;
				}
// Each step waits for the next physics update before continuing.
yield return new WaitForFixedUpdate();
}}}
