/*
 * Spins five reel planes by scrolling a texture offset and swapping textures, then lands each reel
 * on a result read from the game logic. Play starts five coroutines in the same frame. Each
 * coroutine reads its result from BingoGameLogic and, every frame, advances the shared uvoffset
 * and shows one of thirty textures, chosen by the whole-number band the y offset falls in. After
 * its own duration, from 1.6 s up to 2.8 s in 0.3 s steps, it shows the result texture at a fixed
 * offset. The five coroutines share uvoffset, m_fSpeed, changeInterval and offset, so each one's
 * writes are seen by the others.
 */
using UnityEngine;
using System.Collections;

public class AnimateTexture : MonoBehaviour {

	/// <summary>
	/// Direction and rate of the scroll in UV units per second, before the m_fSpeed multiplier.
	/// Only the y part drives which texture is shown. With the default (1, 0), y never grows and
	/// uvoffset.y stays at 0, so no texture band matches unless a y rate is set in the Inspector.
	/// </summary>
	public Vector2 uvAnimationRate = new Vector2 (1.0f, 0.0f);
	/// <summary>
	/// Shader property whose offset is scrolled during the spin. The landing offset is always
	/// written to _MainTex, whatever this field holds.
	/// </summary>
	public string texturename = "_MainTex";
	/// <summary>
	/// Index into the renderer's materials, used only for the scrolling offset. Texture swaps and
	/// the landing offset go through Renderer.material instead.
	/// </summary>
	public int materialIndex=0;
	public bool m_bAnimationPlay;
	public bool m_bAnimationStop;
	/// <summary>
	/// Reel planes. Each must carry a Renderer, because every spin frame and the landing step call
	/// GetComponent&lt;Renderer&gt;() on them.
	/// </summary>
	public GameObject Result1;
	public GameObject Result2;
	public GameObject Result3;
	public GameObject Result4;
	public GameObject Result5;
	/// <summary>
	/// Reel faces, indexed by band during the spin and by the adjusted result on landing. The spin
	/// reads indices 0 through 29, and a result of 0 on reel five maps to 29, so at least thirty
	/// entries are needed to avoid an IndexOutOfRangeException.
	/// </summary>
	public Texture[] textures;
	/// <summary>
	/// Multiplier on the per-frame scroll step. Every spinning coroutine sets it to 60 at the top
	/// of each frame, and a coroutine that lands sets it to 0.
	/// </summary>
	public float m_fSpeed = 60;
	/// <summary>
	/// One offset shared by all five reels. Each running coroutine adds its own step every frame,
	/// so while five reels spin it advances five steps per frame. A reset made by one reel is seen
	/// by all of them.
	/// </summary>
	private Vector2 uvoffset = Vector2.zero;
	/// <summary>
	/// Set to 0.33 on every spinning frame and to 0 when a reel lands, so its value depends on
	/// whether any reel is still in its loop.
	/// </summary>
	public float changeInterval=0.33f;
	/// <summary>
	/// Cached in Start. Play must run after Start, or the coroutines read results through a null
	/// reference.
	/// </summary>
	private BingoGameLogic m_oBingoGameLogic;
	public int m_iPlaneNumber;
	
	/// <summary>
	/// Texture index each reel lands on, derived from its result: the result minus one, or a fixed
	/// index when the result is 0.
	/// </summary>
	int no1;
	int no2;
	int no3;
	int no4;
	int no5;
	/// <summary>
	/// Landing y offset, one more than the landing index. It is shared, so once all reels finish it
	/// holds the value written by the last reel to land.
	/// </summary>
	public float offset;
	public GameObject[] m_gResultPlane;
	// Use this for initialization
	void Start () {
		// Looks the object up by name, not by tag. If no object is named BingoGameLogic, Find
		// returns null and this line throws.
		m_oBingoGameLogic = GameObject.Find ("BingoGameLogic").GetComponent<BingoGameLogic> ();
	}
	void Update() {
	}
	
	/// <summary>
	/// Starts all five reels in the same frame. Their loop lengths differ, so they stop one after
	/// another, 0.3 s apart. If a start call throws, the calls after it are skipped and the
	/// exception is dropped with no log.
	/// </summary>
	public void Play() {
		try{
			StartCoroutine(FinalSpin1());
			StartCoroutine(FinalSpin2());
			StartCoroutine(FinalSpin3());
			StartCoroutine(FinalSpin4());
			StartCoroutine(FinalSpin5());
		}catch(System.Exception){
			
		}
	}
	/// <summary>
	/// Reel one reads m_iResult1 once, at start, so the game logic must already hold the result
	/// when Play is called.
	/// </summary>
	IEnumerator FinalSpin1()
	{
		int r1=m_oBingoGameLogic.m_iResult1;
		// A result of 0 maps to texture 25, and any other result r maps to r - 1. For example,
		// result 7 lands on textures[6].
		if(r1==0)
		{
			no1=25;
		}
		else
		{
			no1=r1-1;
		}
		// Accumulates frame time. The loop runs while the timer is at most 1.6, so the reel spins
		// for about 1.6 seconds plus at most one frame.
		float timer = 0.0f;
		
		while (timer <= 1.6f)
		{	changeInterval=0.33f;
			m_fSpeed=60;
			//Animation speed
			uvoffset += (uvAnimationRate*Time.deltaTime*m_fSpeed);
			// The offset has already advanced above, even when the renderer is disabled; a
			// disabled renderer only skips the material update and texture swap. Example step:
			// with a y rate of 1 and a 1/60 s frame, this reel alone adds 1 to y per frame.
			if(Result1.GetComponent<Renderer>().enabled==true)
			{
				// Applies the full accumulated offset, not a per-frame delta, to the selected
				// material.
				Result1.GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(texturename, uvoffset);
				
				// Picks a texture by the unit band y lies in: y in (n, n + 1) selects textures[n]
				// for n from 0 to 29, so y = 4.3 shows textures[4]. The bounds are strict, so at
				// exactly a whole number, or at 0, no branch matches and the previous texture
				// stays.
				float yOffset=uvoffset.y;
				if(yOffset>0.0f && yOffset<1.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[0];
				}
				else if(yOffset>1.0f && yOffset<2.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[1];

				}
				else if(yOffset>2.0f && yOffset<3.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[2];

				}
				else if(yOffset>3.0f && yOffset<4.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[3];
					
				}
				else if(yOffset>4.0f && yOffset<5.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[4];
					
				}
				else if(yOffset>5.0f && yOffset<6.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[5];
					
				}
				else if(yOffset>6.0f && yOffset<7.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[6];
					
				}
				else if(yOffset>7.0f && yOffset<8.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[7];
					
				}
				else if(yOffset>8.0f && yOffset<9.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[8];
					
				}
				else if(yOffset>9.0f && yOffset<10.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[9];
					
				}
				else if(yOffset>10.0f && yOffset<11.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[10];
					
				}
				else if(yOffset>11.0f && yOffset<12.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[11];
					
				}
				else if(yOffset>12.0f && yOffset<13.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[12];
					
				}
				else if(yOffset>13.0f && yOffset<14.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[13];
					
				}
				else if(yOffset>14.0f && yOffset<15.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[14];
					
				}
				else if(yOffset>15.0f && yOffset<16.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[15];
					
				}
				else if(yOffset>16.0f && yOffset<17.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[16];
					
				}
				else if(yOffset>17.0f && yOffset<18.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[17];
					
				}
				else if(yOffset>18.0f && yOffset<19.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[18];
					
				}
				else if(yOffset>19.0f && yOffset<20.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[19];
					
				}
				else if(yOffset>20.0f && yOffset<21.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[20];
					
				}
				else if(yOffset>21.0f && yOffset<22.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[21];
					
				}
				else if(yOffset>22.0f && yOffset<23.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[22];
					
				}
				else if(yOffset>23.0f && yOffset<24.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[23];			
				}
				else if(yOffset>24.0f && yOffset<25.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[24];
					
				}
				else if(yOffset>25.0f && yOffset<26.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[25];
					
				}
				else if(yOffset>26.0f && yOffset<27.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[26];
					
				}
				else if(yOffset>27.0f && yOffset<28.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[27];
					
				}
				else if(yOffset>28.0f && yOffset<29.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[28];
					
				}
				else if(yOffset>29.0f && yOffset<30.0f)
				{
					Result1.GetComponent<Renderer>().material.mainTexture= textures[29];
					
				}
				else if(yOffset>30.0f)
				{
					
					// Above 30, only the y part is set back to 0 and x keeps growing. Because
					// uvoffset is shared, this restarts the band sequence for every reel. At
					// exactly 30 no branch fires, and the next step carries y past it.
					uvoffset.y=0;
				}
			}
			
			// Time.deltaTime is scaled, so the spin length follows Time.timeScale. At a timeScale
			// of 0 the timer does not advance.
			timer += Time.deltaTime;
			// Yields once per frame, so each reel adds one step per rendered frame.
			yield return null;
		}
		// Landing shows the result texture and pins the offset to (0, no1 + 1); result 7 gives
		// textures[6] at offset (0, 7). This offset goes to _MainTex on Renderer.material, not
		// through materialIndex and texturename.
		Result1.GetComponent<Renderer>().material.mainTexture= textures[no1];
		// These zeros last only once every reel has landed. Until then, the next spinning frame of
		// another reel sets both values back.
		changeInterval=0;
		m_fSpeed=0;
		offset=no1+1;
		Result1.GetComponent<Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2 (0, offset));
	}
	/// <summary>
	/// Reel two follows the same steps as reel one, using Result2 and m_iResult2, but a result of 0
	/// maps to texture 26.
	/// </summary>
	IEnumerator FinalSpin2()
	{
		int r2=m_oBingoGameLogic.m_iResult2;
		if(r2==0)
		{
			no2=26;
		}
		else
		{
			no2=r2-1;
		}
		float timer = 0.0f;
		
		// Runs 0.3 s longer than reel one, so this reel lands after it.
		while (timer <= 1.9f)
		{changeInterval=0.33f;
			m_fSpeed=60;
			//Animation speed
			uvoffset += (uvAnimationRate*Time.deltaTime*m_fSpeed);
			// uvoffset is shared, so the band, and the texture shown, can jump several bands in
			// one frame while all five reels add their steps.
			if(Result2.GetComponent<Renderer>().enabled==true)
			{
				Result2.GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(texturename, uvoffset);
				
				float yOffset=uvoffset.y;
				if(yOffset>0.0f && yOffset<1.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[0];
				}
				else if(yOffset>1.0f && yOffset<2.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[1];
					
				}
				else if(yOffset>2.0f && yOffset<3.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[2];
					
				}
				else if(yOffset>3.0f && yOffset<4.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[3];
					
				}
				else if(yOffset>4.0f && yOffset<5.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[4];
					
				}
				else if(yOffset>5.0f && yOffset<6.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[5];
					
				}
				else if(yOffset>6.0f && yOffset<7.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[6];
					
				}
				else if(yOffset>7.0f && yOffset<8.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[7];
					
				}
				else if(yOffset>8.0f && yOffset<9.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[8];
					
				}
				else if(yOffset>9.0f && yOffset<10.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[9];
					
				}
				else if(yOffset>10.0f && yOffset<11.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[10];
					
				}
				else if(yOffset>11.0f && yOffset<12.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[11];
					
				}
				else if(yOffset>12.0f && yOffset<13.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[12];
					
				}
				else if(yOffset>13.0f && yOffset<14.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[13];
					
				}
				else if(yOffset>14.0f && yOffset<15.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[14];
					
				}
				else if(yOffset>15.0f && yOffset<16.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[15];
					
				}
				else if(yOffset>16.0f && yOffset<17.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[16];
					
				}
				else if(yOffset>17.0f && yOffset<18.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[17];
					
				}
				else if(yOffset>18.0f && yOffset<19.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[18];
					
				}
				else if(yOffset>19.0f && yOffset<20.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[19];
					
				}
				else if(yOffset>20.0f && yOffset<21.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[20];
					
				}
				else if(yOffset>21.0f && yOffset<22.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[21];
					
				}
				else if(yOffset>22.0f && yOffset<23.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[22];
					
				}
				else if(yOffset>23.0f && yOffset<24.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[23];			
				}
				else if(yOffset>24.0f && yOffset<25.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[24];
					
				}
				else if(yOffset>25.0f && yOffset<26.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[25];
					
				}
				else if(yOffset>26.0f && yOffset<27.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[26];
					
				}
				else if(yOffset>27.0f && yOffset<28.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[27];
					
				}
				else if(yOffset>28.0f && yOffset<29.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[28];
					
				}
				else if(yOffset>29.0f && yOffset<30.0f)
				{
					Result2.GetComponent<Renderer>().material.mainTexture= textures[29];
					
				}
				else if(yOffset>30.0f)
				{
					
					// Wraps the shared y offset for every reel, as in reel one.
					uvoffset.y=0;
				}
			}
			
			timer += Time.deltaTime;
			yield return null;
		}
		// Result r shows textures[r - 1] at offset (0, r); result 0 shows textures[26] at (0, 27).
		Result2.GetComponent<Renderer>().material.mainTexture= textures[no2];
		changeInterval=0;
		m_fSpeed=0;
		offset=no2+1;
		Result2.GetComponent<Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2 (0, offset));
	}
	/// <summary>
	/// Reel three follows the same steps as reel one, using Result3 and m_iResult3; a result of 0
	/// maps to texture 27.
	/// </summary>
	IEnumerator FinalSpin3()
	{
		int r3=m_oBingoGameLogic.m_iResult3;
		if(r3==0)
		{
			no3=27;
		}
		else
		{
			no3=r3-1;
		}
		float timer = 0.0f;
		
		// Runs for 2.2 seconds, landing after reels one and two.
		while (timer <= 2.2f)
		{changeInterval=0.33f;
			m_fSpeed=60;
			//Animation speed
			uvoffset += (uvAnimationRate*Time.deltaTime*m_fSpeed);
			if(Result3.GetComponent<Renderer>().enabled==true)
			{
				Result3.GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(texturename, uvoffset);
				
				float yOffset=uvoffset.y;
				if(yOffset>0.0f && yOffset<1.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[0];
				}
				else if(yOffset>1.0f && yOffset<2.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[1];
					
				}
				else if(yOffset>2.0f && yOffset<3.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[2];
					
				}
				else if(yOffset>3.0f && yOffset<4.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[3];
					
				}
				else if(yOffset>4.0f && yOffset<5.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[4];
					
				}
				else if(yOffset>5.0f && yOffset<6.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[5];
					
				}
				else if(yOffset>6.0f && yOffset<7.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[6];
					
				}
				else if(yOffset>7.0f && yOffset<8.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[7];
					
				}
				else if(yOffset>8.0f && yOffset<9.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[8];
					
				}
				else if(yOffset>9.0f && yOffset<10.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[9];
					
				}
				else if(yOffset>10.0f && yOffset<11.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[10];
					
				}
				else if(yOffset>11.0f && yOffset<12.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[11];
					
				}
				else if(yOffset>12.0f && yOffset<13.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[12];
					
				}
				else if(yOffset>13.0f && yOffset<14.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[13];
					
				}
				else if(yOffset>14.0f && yOffset<15.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[14];
					
				}
				else if(yOffset>15.0f && yOffset<16.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[15];
					
				}
				else if(yOffset>16.0f && yOffset<17.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[16];
					
				}
				else if(yOffset>17.0f && yOffset<18.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[17];
					
				}
				else if(yOffset>18.0f && yOffset<19.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[18];
					
				}
				else if(yOffset>19.0f && yOffset<20.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[19];
					
				}
				else if(yOffset>20.0f && yOffset<21.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[20];
					
				}
				else if(yOffset>21.0f && yOffset<22.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[21];
					
				}
				else if(yOffset>22.0f && yOffset<23.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[22];
					
				}
				else if(yOffset>23.0f && yOffset<24.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[23];			
				}
				else if(yOffset>24.0f && yOffset<25.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[24];
					
				}
				else if(yOffset>25.0f && yOffset<26.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[25];
					
				}
				else if(yOffset>26.0f && yOffset<27.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[26];
					
				}
				else if(yOffset>27.0f && yOffset<28.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[27];
					
				}
				else if(yOffset>28.0f && yOffset<29.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[28];
					
				}
				else if(yOffset>29.0f && yOffset<30.0f)
				{
					Result3.GetComponent<Renderer>().material.mainTexture= textures[29];
					
				}
				else if(yOffset>30.0f)
				{
					
					// Wraps the shared y offset for every reel.
					uvoffset.y=0;
				}
			}
			
			timer += Time.deltaTime;
			yield return null;
		}
		// Result 0 lands on textures[27] at offset (0, 28).
		Result3.GetComponent<Renderer>().material.mainTexture= textures[no3];
		changeInterval=0;
		m_fSpeed=0;
		offset=no3+1;
		Result3.GetComponent<Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2 (0, offset));
	}
	/// <summary>
	/// Reel four follows the same steps, using Result4 and m_iResult4; a result of 0 maps to
	/// texture 28.
	/// </summary>
	IEnumerator FinalSpin4()
	{
		int r4=m_oBingoGameLogic.m_iResult4;
		if(r4==0)
		{
			no4=28;
		}
		else
		{
			no4=r4-1;
		}
		float timer = 0.0f;
		
		// Runs for 2.5 seconds, landing fourth.
		while (timer <= 2.5f)
		{changeInterval=0.33f;
			m_fSpeed=60;
			//Animation speed
			uvoffset += (uvAnimationRate*Time.deltaTime*m_fSpeed);
			if(Result4.GetComponent<Renderer>().enabled==true)
			{
				Result4.GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(texturename, uvoffset);
				
				float yOffset=uvoffset.y;
				if(yOffset>0.0f && yOffset<1.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[0];
				}
				else if(yOffset>1.0f && yOffset<2.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[1];
					
				}
				else if(yOffset>2.0f && yOffset<3.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[2];
					
				}
				else if(yOffset>3.0f && yOffset<4.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[3];
					
				}
				else if(yOffset>4.0f && yOffset<5.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[4];
					
				}
				else if(yOffset>5.0f && yOffset<6.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[5];
					
				}
				else if(yOffset>6.0f && yOffset<7.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[6];
					
				}
				else if(yOffset>7.0f && yOffset<8.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[7];
					
				}
				else if(yOffset>8.0f && yOffset<9.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[8];
					
				}
				else if(yOffset>9.0f && yOffset<10.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[9];
					
				}
				else if(yOffset>10.0f && yOffset<11.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[10];
					
				}
				else if(yOffset>11.0f && yOffset<12.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[11];
					
				}
				else if(yOffset>12.0f && yOffset<13.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[12];
					
				}
				else if(yOffset>13.0f && yOffset<14.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[13];
					
				}
				else if(yOffset>14.0f && yOffset<15.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[14];
					
				}
				else if(yOffset>15.0f && yOffset<16.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[15];
					
				}
				else if(yOffset>16.0f && yOffset<17.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[16];
					
				}
				else if(yOffset>17.0f && yOffset<18.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[17];
					
				}
				else if(yOffset>18.0f && yOffset<19.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[18];
					
				}
				else if(yOffset>19.0f && yOffset<20.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[19];
					
				}
				else if(yOffset>20.0f && yOffset<21.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[20];
					
				}
				else if(yOffset>21.0f && yOffset<22.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[21];
					
				}
				else if(yOffset>22.0f && yOffset<23.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[22];
					
				}
				else if(yOffset>23.0f && yOffset<24.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[23];			
				}
				else if(yOffset>24.0f && yOffset<25.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[24];
					
				}
				else if(yOffset>25.0f && yOffset<26.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[25];
					
				}
				else if(yOffset>26.0f && yOffset<27.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[26];
					
				}
				else if(yOffset>27.0f && yOffset<28.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[27];
					
				}
				else if(yOffset>28.0f && yOffset<29.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[28];
					
				}
				else if(yOffset>29.0f && yOffset<30.0f)
				{
					Result4.GetComponent<Renderer>().material.mainTexture= textures[29];
					
				}
				else if(yOffset>30.0f)
				{
					
					// Wraps the shared y offset for every reel.
					uvoffset.y=0;
				}
			}
			
			timer += Time.deltaTime;
			yield return null;
		}
		// Result 0 lands on textures[28] at offset (0, 29).
		Result4.GetComponent<Renderer>().material.mainTexture= textures[no4];
		changeInterval=0;
		m_fSpeed=0;
		offset=no4+1;
		Result4.GetComponent<Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2 (0, offset));
	}
	/// <summary>
	/// Reel five uses Result5 and m_iResult5; a result of 0 maps to texture 29, the highest index
	/// the spin reads.
	/// </summary>
	IEnumerator FinalSpin5()
	{
		int r5=m_oBingoGameLogic.m_iResult5;
		if(r5==0)
		{
			no5=29;
		}
		else
		{
			no5=r5-1;
		}
		float timer = 0.0f;
		
		// Longest loop, at 2.8 seconds, so this reel lands last of the five.
		while (timer <= 2.8f)
		{changeInterval=0.33f;
			m_fSpeed=60;
			//Animation speed
			uvoffset += (uvAnimationRate*Time.deltaTime*m_fSpeed);
			if(Result5.GetComponent<Renderer>().enabled==true)
			{
				Result5.GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(texturename, uvoffset);
				
				float yOffset=uvoffset.y;
				if(yOffset>0.0f && yOffset<1.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[0];
				}
				else if(yOffset>1.0f && yOffset<2.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[1];
					
				}
				else if(yOffset>2.0f && yOffset<3.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[2];
					
				}
				else if(yOffset>3.0f && yOffset<4.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[3];
					
				}
				else if(yOffset>4.0f && yOffset<5.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[4];
					
				}
				else if(yOffset>5.0f && yOffset<6.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[5];
					
				}
				else if(yOffset>6.0f && yOffset<7.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[6];
					
				}
				else if(yOffset>7.0f && yOffset<8.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[7];
					
				}
				else if(yOffset>8.0f && yOffset<9.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[8];
					
				}
				else if(yOffset>9.0f && yOffset<10.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[9];
					
				}
				else if(yOffset>10.0f && yOffset<11.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[10];
					
				}
				else if(yOffset>11.0f && yOffset<12.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[11];
					
				}
				else if(yOffset>12.0f && yOffset<13.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[12];
					
				}
				else if(yOffset>13.0f && yOffset<14.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[13];
					
				}
				else if(yOffset>14.0f && yOffset<15.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[14];
					
				}
				else if(yOffset>15.0f && yOffset<16.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[15];
					
				}
				else if(yOffset>16.0f && yOffset<17.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[16];
					
				}
				else if(yOffset>17.0f && yOffset<18.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[17];
					
				}
				else if(yOffset>18.0f && yOffset<19.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[18];
					
				}
				else if(yOffset>19.0f && yOffset<20.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[19];
					
				}
				else if(yOffset>20.0f && yOffset<21.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[20];
					
				}
				else if(yOffset>21.0f && yOffset<22.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[21];
					
				}
				else if(yOffset>22.0f && yOffset<23.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[22];
					
				}
				else if(yOffset>23.0f && yOffset<24.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[23];			
				}
				else if(yOffset>24.0f && yOffset<25.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[24];
					
				}
				else if(yOffset>25.0f && yOffset<26.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[25];
					
				}
				else if(yOffset>26.0f && yOffset<27.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[26];
					
				}
				else if(yOffset>27.0f && yOffset<28.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[27];
					
				}
				else if(yOffset>28.0f && yOffset<29.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[28];
					
				}
				else if(yOffset>29.0f && yOffset<30.0f)
				{
					Result5.GetComponent<Renderer>().material.mainTexture= textures[29];
					
				}
				else if(yOffset>30.0f)
				{
					
					// Wraps the shared y offset for every reel.
					uvoffset.y=0;
				}
			}
			
			timer += Time.deltaTime;
			yield return null;
		}
		// Result 0 lands on textures[29] at offset (0, 30).
		Result5.GetComponent<Renderer>().material.mainTexture= textures[no5];
		changeInterval=0;
		m_fSpeed=0;
		// As the last reel to land, this leaves offset at no5 + 1. With no reel left spinning, its
		// zeros of changeInterval and m_fSpeed remain.
		offset=no5+1;
		Result5.GetComponent<Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2 (0, offset));
	}
}
