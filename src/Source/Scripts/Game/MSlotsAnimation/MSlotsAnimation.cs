/*
 * Drives the visual side of a five-reel, three-row slot round. It builds sprite reels from a
 * prefab, scrolls them in Update to a stopping point with a rebound, and then plays the win
 * presentation from the result passed in as SmartFoxServer data. Play is the entry point: it
 * rebuilds each reel strip with the new result at the top and the symbols currently shown at the
 * bottom, starts the spin, and schedules timed coroutines. These coroutines cycle the winning
 * lines, turn wild positions into a replacement symbol with movies, and write win, balance and
 * history to the MSlotGameLogic found by the GameController tag. PopulateReel must run before
 * Play, because it creates the reels array. Grid positions are row-major, with index = row*5 +
 * column and row 0 on top, and positions in the result data are 1-based.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using Sfs2X.Entities.Data;

public class MSlotAnimation : MonoBehaviour
{
	public int materialIndex = 0;
	public Texture[] textures;
	public float offset;
	public GameObject[] slots;
	public GameObject[] videoSlots;
	public Vector2 uvAnimationRate = new Vector2(1.0f,0);
	public string texturename="_MainTex";
	/// <summary>
	/// Set by setWinAmt and read later by showData and PlayVideoFullScreen after their delays.
	/// </summary>
	double winAmt, dBalance, scatterAmt;
	string[] resLines;
	public float m_fSpeed = 60.0f;
	private Vector2 uvoffset = Vector2.zero;
	private MSlotsResults m_oSlotsResults;
	private MSlotGameLogic slotLogic;
	
	public bool isLinerun = false;
	/// <summary>
	/// Keeps ShowResult cycling. Update clears it when isLinerun is set.
	/// </summary>
	private bool runline = false;
	private bool isElse = false;
	public float changeInterval = 0.33f;
	public MovieTexture[] movies;
	public string[] videoNames;
	public GameObject[] go;
	public GameObject LineSymbols;
	public GameObject[] LineSymbolAnim;
	public GameObject[] WildAnim;
	/// <summary>
	/// Seconds ShowResult waits before each line. ShowLineResult sets it to 2.5, and Update sets it
	/// to 0 to end the cycle quickly.
	/// </summary>
	float ltime = 2.4f;
	public GameObject m_gWildCommet1,m_gWildCommet2;
	
	//for reel animation
    [Range(10, 30)]
	public int iconsPerReel;
    [Range(5, 10)]
    public int iconDiffPerReel; //the number of iconsPerReel for the next of the other
    public Sprite[] Icons;
	ReelInfo[] reels;
    /// <summary>
    /// All three arrays hold 15 entries. prevFaceIcons is row-major like slotLogic.slotsIndex,
    /// while faceIcons and faceSprites are grouped three per reel, top row first.
    /// </summary>
    int[] prevFaceIcons;
	int[] faceIcons;
	int[] faceSprites;
    bool iconsSet = false;
    public float reboundAmount = 50;
    public float reboundSpeed = 30;
    public float spinSpeed = 10;

    public GameObject[] goReels;
    public GameObject pfSlotIcon;
    float currSpinSpeed;
    /// <summary>
    /// Vertical spacing between icons. PopulateReel replaces it with the value from GetDistInIcon.
    /// </summary>
    float distInIcon = 140;
	string[] m_sVideoLine;
    bool spinning;
	private bool isSymbols=false;
	private int[] tempSymbols;

	private int handCount;
       /// <summary>
       /// Numeric symbol codes. The letters handled by getResult map to the last four values, and
       /// the same numbers index Icons and movies in the wild sequence.
       /// </summary>
       public enum UtilConstants
	{
		_MB_WILD = 0,
		_MB_ARJUNA,
		_MB_BHISHMA,
		_MB_DURYODHANA,
		_MB_SHAKUNI,
		_MB_ACE,
		_MB_KING,
		_MB_QUEEN,
		_MB_JACK,
		_MB_TEN,
		_MB_SCATTER,
		_MB_KARNA,
		_MB_YUDHISHTHIRA,
		_MB_BHEEMA
		
	}
	void Awake()
	{
		// If no object carries the GameController tag, FindWithTag returns null and this line
		// throws.
		slotLogic = GameObject.FindWithTag("GameController").GetComponent<MSlotGameLogic>();
		m_oSlotsResults = slotLogic.GetComponent<MSlotsResults>();
	}	
	void Start () 
	{	
		// The object is activated briefly because GetComponentInChildren skips inactive children
		// by default. The material is replaced with a copy so the movie textures set later change
		// only this image.
		slotLogic.movieFullScreen.SetActive(true);
		slotLogic.movieFullScreen.GetComponentInChildren<RawImage>().material = Instantiate(slotLogic.movieFullScreen.GetComponentInChildren<RawImage>().material) as Material;
		slotLogic.movieFullScreen.SetActive(false);

		for(int i=0;i<WildAnim.Length;i++)
		{
			WildAnim[i].SetActive(false);
		}
		for(int i=0;i<LineSymbolAnim.Length;i++)
		{
			LineSymbolAnim[i].SetActive(false);
		}
		for(int i=0;i<go.Length;i++)
		{
			go[i].SetActive(false);
		}
		for(int i=0;i<videoSlots.Length;i++)
		{
			videoSlots[i].SetActive(false);
		}
	}
	
	public void StopWildAnimation()
	{
		StartCoroutine("DeactivateWildAnimation");

	}
	/// <summary>
	/// Hides all wild overlays four seconds after StopWildAnimation. wildslots calls that just
	/// before placing wilds, whose overlays appear one second later, so each shows for about three
	/// seconds.
	/// </summary>
	IEnumerator DeactivateWildAnimation()
	{
		yield return new WaitForSeconds(4f);
		for(int i=0;i<WildAnim.Length;i++)
		{
			WildAnim[i].SetActive(false);
		}
	}
	void Update()
	{	
		if(spinning)
		{
			// Speed eases toward spinSpeed (3000 after PopulateReel). Each spinning reel moves
			// down to reboundAmount below its target. For example, with 10 icons, distInIcon 125
			// and rebound 50, it moves from -125 to -1050.
			currSpinSpeed = Mathf.Lerp(currSpinSpeed, spinSpeed, Time.deltaTime);
            for (int i = 0; i < reels.Length; i++)
            {
                if (reels[i].spinning)
                {
                    RectTransform t = (RectTransform)reels[i].reel.transform;
                    t.anchoredPosition = new Vector2(t.anchoredPosition.x, Mathf.MoveTowards(t.anchoredPosition.y, reels[i].targetPosY - reboundAmount, currSpinSpeed * Time.deltaTime));
                
                    // Reaching the overshoot point stops the reel. The loop below then eases
                    // stopped reels back up to targetPosY, which gives the rebound.
                    if (t.anchoredPosition.y <= reels[i].targetPosY - reboundAmount)
                    {
                        stopReel(i);
                    }
                }
            }
        }

        for (int i = 0; i < reels.Length; i++)
        {
            if (!reels[i].spinning)
            {
                RectTransform t = (RectTransform)reels[i].reel.transform;
                if (t.anchoredPosition.y < reels[i].targetPosY)
                {
                    t.anchoredPosition = new Vector2(t.anchoredPosition.x, Mathf.Lerp(t.anchoredPosition.y, reels[i].targetPosY, reboundSpeed * Time.deltaTime));
                }
            }
        }
		// Setting isLinerun ends ShowResult's loop: with ltime at 0, the next wait is immediate
		// and runline is then false.
		if(isLinerun == true)
		{
			runline = false;
			ltime = 0.0f;
			isLinerun = false;
		}
		// Keyboard shortcuts: A ends the line cycle, B stops ShowResult outright, and L stops all
		// movies.
		if(Input.GetKeyDown(KeyCode.A))
		{
			isLinerun = true;
		}
		if(Input.GetKeyDown(KeyCode.B))
		{
			StopBlinkLine();
		}
		if(Input.GetKeyDown(KeyCode.L))
		{
			StopAllVideo();
		}
	}
	
	void OnClick()
	{
		string name = this.gameObject.name;
		// The object name must contain "P" followed by a number. For example, "P3" splits to ["",
		// "3"] and shows go[2] with the matching texture. A name without "P" makes name_prefix[1]
		// throw.
		string[] name_prefix = System.Text.RegularExpressions.Regex.Split(name, "P"); 
		for (int i = 0; i < textures.Length; i++) 
		{
			if (gameObject.GetComponent<Renderer>().material.mainTexture == textures[i])
			{  
				for(int j=0;j<go.Length;j++)
				{
					go[j].SetActive(false);
				}
				
				if (this.gameObject.name == "P" + name_prefix[1]) 
				{
					MonoBehaviour.print("Gameobject Name is :" + "P" + name_prefix[1]);
					int n = int.Parse(name_prefix[1]) - 1;
					go[n].SetActive(true);
					
					go[n].GetComponent<Renderer>().material.mainTexture = textures[i];   
					
				}
			}
		}
	}
	
	public void Play(string[] slotslist,double scatterwinamt, double winamt, string scatterstring, SFSArray wononlist, double dBalance ,bool iswildthere)
	{
        // Order matters here: the strips are rebuilt from slotLogic.slotsIndex before the spin
        // begins, and the result coroutines start in the same frame, each waiting on its own
        // delay.
        GenerateNewReels();
        spinReels();

		ShowLineResult(scatterwinamt, winamt, scatterstring, wononlist, dBalance, iswildthere);
		
	}
	void spinReels()
	{
		spinning = true;
        for (int i = 0; i < reels.Length; i++)
        {
            reels[i].spinning = true;
        }
	}
    void stopReel(int i)
    {
        reels[i].spinning = false;
        // Only the last reel clears the global spinning flag. Since it has the most icons, it
        // normally finishes last.
        if (i == reels.Length - 1)
        {
            currSpinSpeed = 0;
            spinning = false;
        }
    }
	/// <summary>
	/// After a win, this waits 2.1s, swaps the line symbols for a non-looping full-screen movie for
	/// 3s, and then restores them. Every path ends by clearing IsGameInProgress.
	/// </summary>
	IEnumerator PlayVideoFullScreen(int no)
	{
		if (winAmt > 0.0)
		{
			yield return new WaitForSeconds (2.1f);
			LineSymbols.SetActive(false);
			slotLogic.movieFullScreen.SetActive(true);
			RawImage texture = slotLogic.movieFullScreen.GetComponentInChildren<RawImage>();
			texture.material.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
			texture.material.mainTexture = movies[no];
			movies[no].loop = false;
			movies[no].Play();
			yield return new WaitForSeconds(2f);
			yield return new WaitForSeconds(1f);
			slotLogic.movieFullScreen.SetActive(false);
			LineSymbols.SetActive(true);
			slotLogic.IsGameInProgress = false;
		}
		else
		{
			yield return new WaitForSeconds (3.1f);
			slotLogic.IsGameInProgress = false;
		}
	}
	/// <summary>
	/// Waits 3.1s, then plays the movie looped on the slot's RawImage.
	/// </summary>
	IEnumerator PlayVideo(GameObject TestObj, int no)
	{
		yield return new WaitForSeconds(3.1f);
		TestObj.SetActive(true);
		RawImage texture=TestObj.GetComponent<RawImage>();
		texture.material.mainTexture = movies[no];
		// Turning the image off and on again makes it redraw with the changed material.
		texture.enabled = false;
		texture.enabled = true;
		movies[no].Play();
		movies[no].loop = true;
	}
	/// <summary>
	/// Also hides each slot's RawImage, which PlayVideo turned on.
	/// </summary>
	public void StopAllVideo()
	{
		for(int i=0;i<movies.Length;i++)
		{
			movies[i].loop=false;
			movies[i].Stop();
		}
		// use only for animated objects
		for(int i=0;i<slots.Length;i++)
		{
			RawImage texture = slots[i].GetComponent<RawImage>();
			texture.enabled = false;
		}
	}
	void ShowLineResult(double scatterwinamt, double winamt, string scatterstring, SFSArray wononlist, double dBalance, bool iswildthere)
	{
		Debug.Log("calling show lines");
		// The amounts are stored first, because showData and PlayVideoFullScreen read them later.
		setWinAmt(winamt, dBalance, scatterwinamt);
		if(iswildthere)
		{
			replaceWildSlots();
		}
		if(wononlist.Size () > 0)
		{
			runline = true;
			ltime=2.5f;
			// Started by name so StopBlinkLine can stop it by name.
			StartCoroutine("ShowResult", (SFSArray)wononlist);
		}
		startShowData();
	}
	/***
	 * Shows the winning lines one by one in a loop
	 * and highlights their symbols.
	 */
	IEnumerator ShowResult(SFSArray resLines)
	{	
		// Entered only when the array is non-empty, so the modulo below never divides by zero. The
		// index wraps, e.g. with 3 lines it goes 0,1,2,0,...
		int len = resLines.Size();
		int i = -1;
		while(runline)
		{
			
			i++;
			i %= len;
			
			yield return new WaitForSeconds(ltime);
			if(isSymbols)
			{
				// Turns off the previous line's symbols before the next line lights.
				stopSymbols(tempSymbols);
			}
			ISFSObject temp = resLines.GetSFSObject(i);
			int line = temp.GetInt("line");
			Debug.Log("index: " + i + ", line result: " + line);
			slotLogic.resLine.sprite = slotLogic.lines[line-1].GetComponent<Image>().sprite;
			
			Debug.Log("line activated: " + slotLogic.resLine.sprite);
			slotLogic.resLine.enabled = true;
			double lineValue = temp.GetDouble("winamount");
			
			// "{0:0.00}" keeps two decimals, e.g. 7.5 becomes "7.50".
			m_oSlotsResults.WinLine.text = "Won on Line "+string.Format("{0:0.00}",lineValue);
			showSymbols(temp.GetIntArray("lineindexes"));
		}
		StopBlinkLine();
		slotLogic.resLine.enabled = false;
	}
	/// <summary>
	/// Remembers the lit positions so stopSymbols can undo them. Nothing lights while the pay table
	/// is open, but isSymbols is still set.
	/// </summary>
	void showSymbols(int[] symbols)
	{
		tempSymbols = symbols;
		for (int i=0;i<symbols.Length;i++)
		{
			Debug.Log("symbols :"+symbols[i]);
			if(!slotLogic.m_bPayTable)
			{
				LineSymbolAnim[symbols[i]-1].SetActive(true);
			}
		}
		isSymbols = true;
	}
	void stopSymbols(int[] symbols)
	{
		for (int i=0;i<symbols.Length;i++)
		{
			Debug.Log("Stop symbols :"+symbols[i]);
			// Positions are 1-based indexes into LineSymbolAnim.
			LineSymbolAnim[symbols[i]-1].SetActive(false);
		}
		isSymbols = false;
	}
	void setWinAmt(double win, double dbalance, double scat)
	{
		
		winAmt = win;
		dBalance = dbalance;
		scatterAmt = scat;
	}
	void startShowData()
	{
		StartCoroutine("showData");
	}
	IEnumerator showData()
	{
		// Runs 2.4s after the result arrives, in parallel with the line cycle and the wild
		// sequence.
		yield return new WaitForSeconds(2.4f);
		UpdateHistory(); 
    	if(winAmt>1)
		{
			foreach(GameObject go in slotLogic.lines)
			{
				go.SetActive(false);  
			}
		}
		
		
		slotLogic.m_gClearBetbutton.SetActive(true);
		if(scatterAmt > 0)
		{
			// "{0:00.00}" pads to two integer digits, e.g. 5.5 becomes "05.50".
			slotLogic.scatterlabel.text = "Win on Scatter :" + string.Format("{0:00.00}", scatterAmt); 
		}
		slotLogic.lblHandId.text = slotLogic.HandId;
		slotLogic.winLabel.text = string.Empty + string.Format("{0:00.00}", winAmt);
		slotLogic.m_gDoublebutton.SetActive(winAmt > 0);
		slotLogic.balanceLabel.text = string.Empty + string.Format("{0:00.00}", dBalance);
		Debug.Log("real chips is :" + dBalance);
		// A replacer code of -1 ends the game here. Otherwise IsGameInProgress is left for the
		// wild sequence's PlayVideoFullScreen to clear.
		if(getResult(slotLogic.GetWildReplacer()) == -1)
		{
			slotLogic.IsGameInProgress = false;
		}
	}
	//Put result hand in to the History Panel
	public void UpdateHistory()
	{
		// Adds a history row with the hand counter, hand id, "DEAL", the bet label text and the
		// win amount.
		handCount++;
		List<string> historyData = new List<string>();
		
		var resultHand= "DEAL";
		historyData.Add(handCount.ToString());
		historyData.Add(slotLogic.HandId.ToString());//hand id
		historyData.Add(resultHand);
		historyData.Add(slotLogic.betLabel.text);
		historyData.Add(winAmt.ToString());
		slotLogic.historyPanel.UpdateHistory(historyData);
	}
	/***
	 * Blink the result lines
	 */
	void StartBlink(string resline)
	{
		StartCoroutine("BlinkResultLines", resline);
	}
	/***
	 * stops showing the result lines
	 */
	public void StopBlinkLine()
	{
		// StopCoroutine with a string only stops coroutines started by name, as ShowResult is.
		// Stopping it this way skips the lines after its loop.
		StopCoroutine("ShowResult");		
	}
	
	void InitializedResult(string[] slot)
	{
	
		for(int i=0; i < slot.Length;i++)
		{
			// Rewrites each entry in place as its numeric code string, e.g. "K" becomes "11".
			slot[i] = (getResult(slot[i])).ToString();
		}
	}

	public int getResult(string slotValue)
	{
		// The letter codes map to 10 to 13. Any other value goes to int.Parse, which throws on
		// text that is not a number and passes "-1" through.
		if(slotValue.Equals("S")) //scatter
			return 10;
		if(slotValue.Equals("K")) //karna
			return 11;
		if(slotValue.Equals("Y")) //yudhistra
			return 12;	
		if(slotValue.Equals("B")) //bheema
			return 13;
		return int.Parse(slotValue);
	}
	
	IEnumerator FinalSpin(GameObject TestObj,int no,float time)
	{
		float timer = 0f;
		while(timer <= time)
		{
			changeInterval=0.33f;
			// Advances the shared uvoffset each frame by rate*deltaTime*m_fSpeed.
			uvoffset += uvAnimationRate * Time.deltaTime*m_fSpeed;
			RawImage texture=TestObj.GetComponent<RawImage>();
			if (texture.enabled)
			{
				
				texture.material.SetTextureOffset(texturename, uvoffset);
				float yOffset = uvoffset.y;
				// The rounded y offset picks the texture. Values of 14 or more wrap to 0, so
				// textures needs at least 14 entries.
				if(int.Parse(System.Math.Round((decimal)yOffset).ToString("0")) >= 14)
				{
					uvoffset.y = 0f;
				}
				else
				{
					texture.material.mainTexture = textures[int.Parse(System.Math.Round((decimal)yOffset).ToString("0"))];
				}
				
				texture.enabled = false;
				texture.enabled = true;
			}
			timer += Time.deltaTime;
			yield return null;
		}
		// When the time is up, this shows texture no with a y offset of no+1.
		TestObj.GetComponent<RawImage>().material.mainTexture = textures[no];
		changeInterval=0.0f;
		offset = no+1;
		TestObj.GetComponent<RawImage>().material.SetTextureOffset("_MainTex", new Vector2(0f, offset)) ;
		TestObj.GetComponent<RawImage>().enabled = false;
		TestObj.GetComponent<RawImage>().enabled = true;
	}
	void replaceWildSlots()
	{
		Debug.Log("Replace Wild Slots");
		int[] wildSlots = slotLogic.getWildSlots();
		
		StartCoroutine("wildslots", wildSlots);
	}
	void WildCommet()
	{
		StartCoroutine("Commet");
		
	}
	IEnumerator Commet()
	{
		yield break;
	}
	IEnumerator wildslots(int[] wildSlots)
	{
		yield return new WaitForSeconds(3.1f);
		// Waits 3.1s, then places the replacement symbol on every wild position and plays its
		// full-screen movie.
		bool iswildisscatter = slotLogic.getIswildScatter();
		
		string wildReplacer = slotLogic.GetWildReplacer();
		
		int iReplacer = getResult(wildReplacer);
		StopWildAnimation();
		WildCommet();
		if(wildSlots.Length > 0)
		{
			for(int i=0; i < wildSlots.Length;i++)
			{
				Debug.Log("Wild value : " + wildSlots[i]);
				
				placeWild(wildSlots[i],Icons[iReplacer], iReplacer);
			}
			StartCoroutine(PlayVideoFullScreen(iReplacer));
		}
	}
	void placeWild(int iWildSlot, Sprite sprite, int wildNo)
	{
		// Positions are 1-based, so each is shifted down by one for the grid index and for the
		// WildAnim and slots arrays.
		GameObject TestObj = GetSlot(iWildSlot - 1);
		StartCoroutine(StartWildAnimation(WildAnim[iWildSlot-1],TestObj, sprite));
		StartCoroutine(PlayVideo(slots[iWildSlot-1], wildNo));
	}
	IEnumerator StartWildAnimation(GameObject go, GameObject go1, Sprite sprite)
	{
		// Shows the wild overlay after one second and swaps the reel icon's sprite one second
		// after that.
		yield return new WaitForSeconds(1.0f);
		go.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		if(go1 != null)
			go1.GetComponent<Image>().sprite = sprite;
		
	}
	
	
	/// <summary>
	/// Lays out the 15 slot images in three rows (+dist, 0, -dist), gives each its own material
	/// copy, and builds the first random reels. iconsSet is only set afterwards, so this build
	/// picks random IDs.
	/// </summary>
	public void PopulateReel()
    {
        faceIcons = new int[15];
        faceSprites = new int[15];
        prevFaceIcons = new int[15];
        distInIcon = GetDistInIcon();
        for (int i = 0; i < slots.Length; i++)
        {
            RectTransform rt = slots[i].transform as RectTransform;
            // i / 5 is the row, e.g. slot 7 is in row 1.
            int j = i / 5;
            if (j == 0)
            {
                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, distInIcon);
            }
            else if (j == 1)
            {
                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, 0);
            }
            else
            {
                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, -distInIcon);
            }

            RawImage img = slots[i].GetComponent<RawImage>();

            img.material = Instantiate(slots[i].GetComponent<RawImage>().material) as Material;
            img.enabled = false;
        }
        spinSpeed = 3000;
		InitializeReels();
        GenerateNewReels();
        iconsSet = true;
    }
    void GenerateNewReels()
    {
        // StorePreviousFaceIcons runs after UpdateIconsPerReel, so the bottom icons still use the
        // symbols saved on the previous spin. The new result is saved only after that, for the
        // next spin.
        RemovePreviousReels();
        UpdateIconsPerReel();
        StorePreviousFaceIcons();
        PopulateFaceIcons();
    }
    void StorePreviousFaceIcons()
    {
        if (iconsSet)
        {
            for (int i = 0; i < slotLogic.slotsIndex.Length; i++)
            {
                prevFaceIcons[i] = slotLogic.slotsIndex[i];
            }
        }
    }
    void RemovePreviousReels()
    {
        // reels must already exist, which PopulateReel ensures. On the first build the slots are
        // still null and are skipped.
        if (reels.Length == 0) return;
        foreach (ReelInfo reel in reels)
        {
            if (reel.slots != null)
            {
                for (int i = 0; i < reel.slots.Length; i++)
                {
                    DestroyImmediate(reel.slots[i].slot);
                }
            }
        }
    }
    void InitializeReels()
    {
        reels = new ReelInfo[5];
        for (int i = 0; i < reels.Length; i++)
        {
            reels[i] = new ReelInfo();
            
            reels[i].reel = goReels[i];
        }
    }
    void UpdateIconsPerReel()
    {
        for (int i = 0; i < reels.Length; i++)
        {
            // For example, with iconsPerReel 10 and iconDiffPerReel 5, reels hold 10, 15, 20, 25
            // and 30 icons.
            int numOfIcons = (i * iconDiffPerReel) + iconsPerReel;
            reels[i].slots = new SlotInfo[numOfIcons];
            for (int j = 0; j < numOfIcons; j++)
            {
                reels[i].slots[j] = new SlotInfo();
                GameObject g = Instantiate(pfSlotIcon, Vector3.zero, Quaternion.identity) as GameObject;

                g.transform.SetParent(reels[i].reel.transform);
                g.transform.localScale = Vector3.one;
                g.name = "Slot " + j.ToString();
                // Icons stack upward from the reel origin, distInIcon apart.
                g.transform.localPosition = new Vector3(reels[i].reel.transform.localPosition.x, j * distInIcon, reels[i].reel.transform.localPosition.z);
                reels[i].slots[j].slot = g;
                
                if(!iconsSet)
                {
                    reels[i].slots[j].ID = UnityEngine.Random.Range(0, Icons.Length);
                }
                else
                {
                         // The bottom three icons show what was on screen before, and the top
                         // three show the new result. Slot 2 takes row 0 (index i) and slot 0
                         // takes row 2 (index i+10), and the top slots mirror this, so the rows
                         // line up at the stop.
                         if (j < 3)
                    {
                        reels[i].slots[j].ID = prevFaceIcons[i + (5 * (2 - j))];
                    }
                    else if (j >= numOfIcons - 3)
                    {
                        reels[i].slots[j].ID = slotLogic.slotsIndex[i + (5 * (numOfIcons - 1 - j))];
                    }
                    else
                    {
                        // When row 1 has scatter code 10 in its first or last column, filler icons
                        // never use code 10.
                        if (slotLogic.slotsIndex[5] == 10 || slotLogic.slotsIndex[9] == 10)
                        {
                            reels[i].slots[j].ID = GetRandomNumber(0, Icons.Length, 10);
                        }
                        else
                        {
                            reels[i].slots[j].ID = UnityEngine.Random.Range(0, Icons.Length);
                        }
                    

                    }

                }

				reels[i].slots[j].slot.GetComponent<Image>().sprite = Icons[reels[i].slots[j].ID];
            }
            RectTransform t = (RectTransform)reels[i].reel.transform;
            t.anchoredPosition = new Vector2(t.anchoredPosition.x, -distInIcon);
            // At the target, slot n-2 sits at 0, n-1 at +dist and n-3 at -dist, matching the three
            // rows. For example, n=10 and dist 125 give -1000.
            reels[i].targetPosY = (numOfIcons - 2) * -distInIcon;
        }
    }
    int GetRandomNumber(int min, int maxExcluded, int exception)
    {
        // Redraws until the value differs from exception.
        int g = UnityEngine.Random.Range(min, maxExcluded);
        if (g == exception)
        {
            g = GetRandomNumber(min, maxExcluded, exception);
        }
        return g;
    }
    void PopulateFaceIcons()
    {
        for (int i = 0; i < reels.Length; i++)
        {
            int numOfIcons = (i * iconDiffPerReel) + iconsPerReel;
            // Reads the top three slots of each reel into three entries per reel, top row first.
            faceIcons[i * 3] = reels[i].slots[numOfIcons - 1].ID;
            faceSprites[i * 3] = numOfIcons-1;
            faceIcons[(i * 3) + 1] = reels[i].slots[numOfIcons - 2].ID;
            faceSprites[i * 3 + 1] = numOfIcons - 2;
            faceIcons[(i * 3) + 2] = reels[i].slots[numOfIcons - 3].ID;
            faceSprites[i * 3 + 2] = numOfIcons - 3;
        }
    }
    GameObject GetSlot(int index)
    {
        // Column is index % 5 and row is index / 5, and the result is the slot numOfIcons-1-row.
        // For example, index 7 with 30 icons on reel 2 gives slot 28, the middle row.
        int count = index % 5;
        int numOfIcons = (count * iconDiffPerReel) + iconsPerReel;
        int iSlot = numOfIcons - index / 5;
        Debug.Log("count - " + count + ", totalIcons: " + numOfIcons + ", iSLot: " + iSlot);
        return reels[count].slots[iSlot - 1].slot;
    }
    public void ClearSlots()
    {
        RemovePreviousReels();
    }
    float GetDistInIcon()
    {
        // Wider screens get tighter spacing: aspect 1.7 or more gives 125, 1.5 or more gives 135,
        // and anything else gives 140.
        if (Camera.main.aspect >= 1.7)
        {
            Debug.Log("16:9");
            return 125;
        }
        else if (Camera.main.aspect >= 1.5)
        {
            Debug.Log("3:2");
            return 135;
        }
        else
        {
            Debug.Log("4:3");
            return 140;
        }
    }
    /// <summary>
    /// Runtime state of one reel: its strip of icons, whether Update still moves it, and the y it
    /// settles at.
    /// </summary>
    public class ReelInfo
    {
        public GameObject reel;
        public SlotInfo[] slots;
        public bool spinning;
        public float targetPosY;
    }
    public class SlotInfo
    {
        public int ID;
        public GameObject slot;
    }
}
