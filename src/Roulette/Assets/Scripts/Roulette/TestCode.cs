using UnityEngine;
using UnityEngine.UI;

public class TestCode : MonoBehaviour 
{ 
    public RuntimeAnimatorController[] animControllerArray;
	
	private SpriteRenderer ren;
	private Image img;
	private Animator anim;
	private int index = 0;
	private Sprite oldSprite;
	private bool isAnimate;
	// Use this for initialization
	void Start () 
	{ 
		ren = GetComponent<SpriteRenderer>();
		img = GetComponent<Image>();
        anim = GetComponent<Animator>(); 
		oldSprite = img.sprite;
		isAnimate = false;
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{   
		if(Input.GetKeyUp(KeyCode.Y))
		{
			isAnimate = !isAnimate;
		}

		if(Input.GetKeyUp(KeyCode.I))
		{
			img.sprite = oldSprite;
		}

		if (ren && img && animControllerArray.Length > 0 && isAnimate )
		{
			if(Input.GetKeyUp(KeyCode.U))
			{
                anim.runtimeAnimatorController = animControllerArray[index];
				index++;
				// Wraps the index around: with three controllers, index returns to 0 after
				// controller 2 is assigned.
				if(index > animControllerArray.Length-1)
				{
					index = 0;
				}  
			}   
			img.sprite = ren.sprite; 
		}

	}
}
