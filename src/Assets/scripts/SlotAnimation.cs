/*
 * Drives a five-reel, three-row slot display and then presents the round's result. PopulateReel
 * must run before Play or any frame that reads the reels, because it creates the reels array and
 * the first set of icon strips. Play rebuilds each reel so the previous face icons sit at the
 * bottom and the new results from slotLogic.slotsIndex sit at the top, then starts scrolling.
 * Update moves each reel down past its target and eases it back. Meanwhile coroutines cycle
 * through the winning lines and, after a fixed delay, write win, balance and history to the shared
 * SlotGameLogic.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Sfs2X.Entities.Data;

public class SlotAnimation : MonoBehaviour
{

    Animator anim;
    SpriteRenderer ren;
    public int materialIndex;
    public Texture[] textures;
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
    public string texturename = "_MainTex";
    public float offset;

	public GameObject[] slots;

	public float changeInterval = 0.33f;
	public float m_fSpeed = 60.0f;

	private double winAmt;
	private double dBalance;
	private double scatterAmt;

	private Vector2 uvoffset = Vector2.zero;

	private float ltime = 2.4f;
	private string[] resLines ;

	private SlotsResults m_oSlotsResults;
	private SlotGameLogic slotLogic;
	public bool isLinerun = false;
	private bool runline = false;
	private bool isElse = false;

	public GameObject[] go;
	public GameObject LineSymbols;
	public GameObject m_gWildCommet1;
	public GameObject m_gWildCommet2;

	/// <summary>
	/// Order gives each symbol its integer ID; _MB_SCATTER is 9, the value getResult returns for
	/// "S" and that UpdateIconsPerReel keeps out of filler icons.
	/// </summary>
	public enum UtilConstants {
		
		_MB_WILD,
		_MB_ARJUNA,
		_MB_BHISHMA,
		_MB_DURYODHANA,
		_MB_SHAKUNI,
		_MB_ACE,
		_MB_KING,
		_MB_QUEEN,
		_MB_JACK,
		_MB_SCATTER,
		_MB_TEN,
		_MB_KARNA,
		_MB_YUDHISHTHIRA,
		_MB_BHEEMA
		}

    private void Awake()
    {

		// Needs an object tagged GameController carrying both SlotGameLogic and SlotsResults;
		// Awake runs before Start, so both references exist before any Play call.
		slotLogic = GameObject.FindWithTag ("GameController").GetComponent<SlotGameLogic> ();
		m_oSlotsResults = slotLogic.GetComponent<SlotsResults> ();

    }

	// Use this for initialization
	void Start () 
    {
		ren = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();

		// Every object in go starts hidden; OnClick later shows at most one of them.
		foreach( GameObject a in go)
		{
			a.SetActive(false);
		}
	}

	private float currSpinSpeed;
	private string[] m_sVideoLine;

	bool spinning = false;
	bool isSymbols = false;
	int[] tempSymbols;
	int handCount = 0;
	[Range(10, 30)]
	public int iconsPerReel;
	[Range(5, 10)]
	public int iconDiffPerReel;
	public Sprite[] Icons;
	
	ReelInfo[] reels;
	private int[] prevFaceIcons;
	private int[] faceIcons, faceSprites;
	private bool iconsSet = false;
	public GameObject[] goReels;

	public GameObject pfSlotIcon;

	bool flag = false;

	void LateUpdate() 
	{
		for (int r = 0; r < reels.Length; r++) 
		{
			if(reels[r].spinning)
				continue;
		}

		if(flag==true)
		{
		}
	}
	public float reboundAmount = 50;
	public float reboundSpeed = 30;
	private bool isfirsttime = true;

	/// <summary>
	/// Reels stop independently. Reel r has r * iconDiffPerReel more icons, so it travels farther
	/// at the shared speed and stops later.
	/// </summary>
	void Update()
	{
		if(spinning)
		{
			// Lerp by Time.deltaTime eases the speed toward spinSpeed instead of jumping to it.
			// currSpinSpeed is reset to 0 only when the last reel stops.
			currSpinSpeed = Mathf.Lerp(currSpinSpeed, spinSpeed, Time.deltaTime);

			for (int r = 0; r < reels.Length; r++) {
				if(reels[r].spinning) 
				{

					RectTransform reel_tr = ((RectTransform)reels[r].reel.transform);
					// Overshoots the target by reboundAmount. With targetPosY -1000 and
					// reboundAmount 50, the reel runs down to -1050 before stopping.
					reel_tr.anchoredPosition = new Vector2(reel_tr.anchoredPosition.x, Mathf.MoveTowards(reel_tr.anchoredPosition.y, reels[r].targetPosY - reboundAmount, currSpinSpeed * Time.deltaTime));
					if (reel_tr.anchoredPosition.y <= (reels[r].targetPosY- reboundAmount)) 
					{
						stopReel(r);
					}
				}		
			}		
		}

		for (int r = 0; r < reels.Length; r++) 
		{
			if(!reels[r].spinning)
			{
				RectTransform reel_tr = ((RectTransform)reels[r].reel.transform);
				// Rebound phase: a stopped reel below its target is lerped back up toward
				// targetPosY each frame.
				if (reel_tr.anchoredPosition.y < reels[r].targetPosY) 
				{
					reel_tr.anchoredPosition = new Vector2(reel_tr.anchoredPosition.x, Mathf.Lerp(reel_tr.anchoredPosition.y, reels[r].targetPosY, reboundSpeed * Time.deltaTime));			
				}
			}		
		}

		// Setting runline false ends the ShowResult loop after its current wait. Zeroing ltime
		// makes any further wait immediate.
		if(isLinerun==true)
		{
			runline = false;
			ltime= 0.0f;
			isLinerun = false;
		}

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
		}
	}
    
    /// <summary>
    /// Only acts when the object is named "P" followed by a number. For "P3", the split gives "3",
    /// so go[2] is shown with whichever texture currently matches this renderer.
    /// </summary>
    void OnClick()
    {
        string objname = gameObject.name;
        string[] strar = System.Text.RegularExpressions.Regex.Split(objname, "P");
        for (int i = 0; i < textures.Length; i++)
        {
            if (gameObject.GetComponent<Renderer>().material.mainTexture == textures[i])
            {

                foreach(GameObject a in go)
                    a.SetActive(false);

                if (gameObject.name == ("P" + strar[1]))
                {
                    int index = int.Parse(strar[1]) - 1;
                    go[index].SetActive(true);
                    go[index].GetComponent<Renderer>().material.mainTexture = textures[i];
                }
            }
        }
    }

    /// <summary>
    /// This is the public function that need to called to perform Slot animation
    /// </summary>
    /// <param name="slotslist"></param>
    /// <param name="winamt"></param>
	public void Play(string[] slotslist,double scatterwinamt,double winamt,string scatterstring,SFSArray wononlist, double dBalance, bool iswildthere)
    {
		// StorePreviousFaceIcons is also called inside GenerateNewReels, so the first-call branch
		// repeats that step before the shared path.
		if(isfirsttime)
		{
			StorePreviousFaceIcons();
			GenerateNewReels();
			isfirsttime=false;
		}
		else
		{
			GenerateNewReels();
		}

		spinReels();

		// Runs right after the spin starts, so line display and the delayed data update are timed
		// from this call, not from the reels stopping.
		ShowLineResult(scatterwinamt,winamt,scatterstring,wononlist,dBalance, iswildthere);
    }

	private void spinReels()
	{
		spinning = true;
		
		for (int r = 0; r < reels.Length; r++) 
		{
			reels[r].spinning = true;		
		}
	}
	
	private void stopReel(int i) 
	{
		reels[i].spinning = false;

		if (i == reels.Length - 1) 
		{
			currSpinSpeed = 0;
			spinning = false;			
		}
	}


	/// <summary>
	/// This function will tell you to show the lines and their result
	/// </summary>
	/// <param name="scatterwinamt">Scatterwinamt is scatter bonus amount</param>
	/// <param name="winamt">Winamt is total win amount</param>
	/// <param name="scatterstring">Scatterstring list down the indexes of symboles that have to be scatter</param>
	/// <param name="wononlist">Wononlist is the array of sfsobjects that contains the lines that win</param>

	private void ShowLineResult(double scatterwinamt, double winamt, string scatterstring, ISFSArray wononlist, double dBalance, bool isWildThere){
		Debug.Log ("calling show lines");
		setWinAmt (winamt, dBalance, scatterwinamt);
		Debug.Log ("winon list" + wononlist);

		// Lines are shown only when there is at least one win. startShowData runs either way so
		// the labels and history always update.
		if (wononlist.Size () > 0) {
			runline = true;
			ltime = 2.5f;
			StartCoroutine ("ShowResult", wononlist);
		}
//		start the show line latency
		startShowData ();
	}

	private IEnumerator ShowResult(ISFSArray resLines){
		int len = resLines.Size ();
		int ind = -1;

		// Cycles through the winning lines in order and wraps around. With 3 lines, ind goes
		// 0,1,2,0,... until runline becomes false.
		while (runline) {
			ind++;
			ind %= len;

			yield return new WaitForSeconds (ltime);

			// Switches off the previous line's symbol animations before showing the next line.
			if (isSymbols == true) {
				stopSymbols (tempSymbols);
			}
			ISFSObject temp = resLines.GetSFSObject (ind);
			int line = temp.GetInt ("line");
			Debug.Log ("index: " + ind +", line result: " + line);

			slotLogic.resLine.sprite = slotLogic.lines [line - 1].GetComponent<Image> ().sprite;
			Debug.Log ("line activated: " + slotLogic.resLine.sprite);
			slotLogic.resLine.enabled = true;

			double lineValue = temp.GetDouble ("winamount");

			m_oSlotsResults.WinLine.text = "Won on Line " + line + " :" + string.Format("{0:0.00}",lineValue);
			showSymbols (temp.GetIntArray ("lineindexes"));
		}
		StopBlinkLine ();
		slotLogic.resLine.enabled = false;
	}

	private void showSymbols(int[] symbols){
		tempSymbols = symbols;
		for (int i = 0; i < symbols.Length; i++) 
		{
			Debug.Log("symbols :" + symbols[i] + "bool :" + slotLogic.m_bPayTable);
			// lineindexes are 1-based face positions, while animSlot takes 0-based positions 0 to
			// 14.
			animSlot (symbols[i]-1,true);
		}

		isSymbols = true;
	}
	
	private void stopSymbols(int[] symbols){
		for (int i = 0; i < symbols.Length; i++) 
		{
			Debug.Log("Stop symbols :" + symbols[i] );
			animSlot (symbols[i]-1,false);
		}
		
		isSymbols = false;
	}

	private void setWinAmt(double win,double dbalance,double scat){
		winAmt = win;
		dBalance = dbalance;
		scatterAmt = scat;
	}
	
	private void startShowData(){
		StartCoroutine ("showData");
	}

	private IEnumerator showData()
	{
		// Fixed 2.4-second delay after Play before results are written.
		yield return new WaitForSeconds(2.4f);
		UpdateHistory();

		// Line objects are hidden only when the win exceeds 1, not on any positive win.
		if(winAmt>1)
		{

			for(int i=0;i<slotLogic.lines.Length;i++)
			{
				slotLogic.lines[i].SetActive(false);
			}
		}

		slotLogic.m_gClearBetbutton.SetActive(true);

        if(scatterAmt>0)
            slotLogic.scatterlabel.text = "Win on Scatter :" + string.Format("{0:00.00}", scatterAmt);

        slotLogic.lblHandId.text = slotLogic.HandId;
		slotLogic.winLabel.text = ""+ string.Format("{0:00.00}",winAmt);
		// The double button is offered only when there was a win.
		slotLogic.m_gDoublebutton.SetActive(winAmt > 0);
		slotLogic.balanceLabel.text = "" + string.Format("{0:00.00}",dBalance);
		Debug.Log ("real chips is :" + dBalance);

		// Clearing this flag is the last step, after all labels are written.
		slotLogic.IsGameInProgress = false;
	}
	
	/// <summary>
	/// Adds one history row: running hand count, hand id, "DEAL", the bet label text, and the win
	/// rounded to 2 places. When a scatter win exists, the scatter amount is appended after a "+".
	/// </summary>
	public void UpdateHistory(){
		handCount++;
		List <string> keyValues = new List<string> ();

		keyValues.Add(handCount+"");
		string betStatement = "DEAL";
		keyValues.Add(slotLogic.HandId+"");
		keyValues.Add(betStatement);
		
		keyValues.Add(slotLogic.betLabel.text+"");


		if(scatterAmt>0)
		{
			keyValues.Add((Math.Round(winAmt,2))+"+"+scatterAmt+"");
		}
		else
		{
			keyValues.Add((Math.Round(winAmt,2))+"");
		}
		
		slotLogic.historyPanel.UpdateHistory (keyValues);
	}

	private void StartBlink(string resline){
		StartCoroutine ("BlinkResultLines", resline);
	}

	public void StopBlinkLine()
	{
		StopCoroutine ("ShowResult");
	}

	private void InitializedResult(string[] slot){
		for (int i = 0; i < slot.Length; i++) 
		{
			slot [i] = getResult (slot [i]) + "";
		}
	}

	/// <summary>
	/// "S" maps to 9, the scatter ID. Any other text must be an integer or int.Parse throws.
	/// </summary>
	public int getResult(string slotValue)
	{
		if(slotValue.Equals("S"))
			return 9;
		else
			return int.Parse(slotValue);
	}

	/// <summary>
	/// Scrolls the material's texture offset for the given time. While the rounded y offset is
	/// below 14, it also swaps in textures at that index, and it resets y to 0 once it reaches 14.
	/// It ends showing textures[no] with y offset no + 1.
	/// </summary>
	private IEnumerator FinalSpin(GameObject TestObj,int no,float time)
	{
		float timer,yOffset = 0;
		timer = 0f;


		while (timer <= time)
		{
			changeInterval = 0.33f;
			uvoffset += (uvAnimationRate * Time.deltaTime * m_fSpeed);

			if(TestObj.GetComponent<RawImage>().enabled == true)
			{
				TestObj.GetComponent<RawImage>().material.SetTextureOffset(texturename, uvoffset);

				yOffset = uvoffset.y;
				if(int.Parse(Math.Round(yOffset) + string.Empty)>=14)
				{
					uvoffset.y = 0;
				}
				else
				{
					TestObj.GetComponent<RawImage>().material.mainTexture = textures[int.Parse(Math.Round(yOffset) + string.Empty)];
				}
				TestObj.GetComponent<RawImage>().enabled = false;
				TestObj.GetComponent<RawImage>().enabled = true;
			}

			timer += Time.deltaTime;
			yield return null;
		}


		TestObj.GetComponent<RawImage>().material.mainTexture = textures[no];
		changeInterval = 0;
		offset = no + 1;
		TestObj.GetComponent<RawImage>().material.SetTextureOffset("_MainTex", new Vector2(0, offset));
		TestObj.GetComponent<RawImage>().enabled = false;
		TestObj.GetComponent<RawImage>().enabled = true;
	}

	/// <summary>
	/// Waits one second, shows go, waits another second, then sets go1's sprite when go1 is given.
	/// </summary>
	private IEnumerator StartWildAnimation(GameObject go,GameObject go1,Sprite sprite)
	{
		yield return new WaitForSeconds(1.0f);
		go.SetActive(true);
		yield return new WaitForSeconds(1);
		if(go1!=null)
		{
			go1.GetComponent<Image>().sprite = sprite;
		}
	}
	
	public void PopulateReel() 
	{
		// Fifteen entries, one per face position: 5 reels by 3 rows.
		faceIcons = new int[15];
		faceSprites = new int[15];
		prevFaceIcons = new int[15];
		
		distInIcon = GetDistInIcon();

		for (int i = 0; i < slots.Length; i++) 
		{
			RectTransform rtrans = (slots[i].transform as RectTransform);

			// Slots are laid out row by row. Indices 0-4 go to the top row at +distInIcon, 5-9 to
			// the middle row at 0, and 10-14 to the bottom row at -distInIcon.
			int j = i/5;
			if(j == 0)
				rtrans.anchoredPosition = new Vector2(rtrans.anchoredPosition.x, distInIcon);
			else if(j == 1)
				rtrans.anchoredPosition = new Vector2(rtrans.anchoredPosition.x, 0);
			else 
				rtrans.anchoredPosition = new Vector2(rtrans.anchoredPosition.x, -distInIcon);

			RawImage rimg = slots[i].GetComponent<RawImage>();
			// Gives each RawImage its own material copy, so offset and texture changes on one slot
			// don't affect the others.
			rimg.material = Instantiate(slots[i].GetComponent<RawImage>().material) as Material;
			rimg.enabled = false;
		}

		spinSpeed = 3000;

		// Reels are created before GenerateNewReels. iconsSet is still false here, so this first
		// strip is fully random.
		InitializeReels ();
		GenerateNewReels ();

		iconsSet = true;
	}

	private void GenerateNewReels()
	{
		RemovePreviousReels ();
		UpdateIconsPerReel ();
		
		// Previous faces are saved before PopulateFaceIcons and before slotsIndex is replaced.
		// UpdateIconsPerReel, however, runs before this and reads prevFaceIcons as it stood before
		// this call.
		StorePreviousFaceIcons ();
		PopulateFaceIcons ();
	}

	private void StorePreviousFaceIcons(){
		if(iconsSet)
		{
			for(int i=0; i < slotLogic.slotsIndex.Length; i++)
			{
				prevFaceIcons[i] = slotLogic.slotsIndex[i];
			}
		}
	}

	private void RemovePreviousReels()
	{
		// Reads reels.Length, so InitializeReels must already have run.
		if(reels.Length==0)
			return;

		foreach(ReelInfo reel in reels)
		{
			if(reel.slots!=null)
			{
				for(int j=0; j < reel.slots.Length; j++)
				{
					// Destroys only the instantiated icon objects; the reel containers in goReels
					// stay.
					UnityEngine.Object.DestroyImmediate(reel.slots[j].slot);
				}
			}
		}
	}

	private void InitializeReels ()
	{
		reels = new ReelInfo[5];


		for (int i = 0; i < reels.Length; i++) 
		{
			reels[i] = new ReelInfo();
			Debug.Log("goReels[" + i + "]: " + goReels[i]);
			reels[i].reel = goReels[i];
		}
	}

	private void UpdateIconsPerReel(){
		for (int count = 0; count < reels.Length; count++) 
		{
			// Reel sizes grow to the right. With iconsPerReel 10 and iconDiffPerReel 5, reels hold
			// 10, 15, 20, 25 and 30 icons.
			int totalIcons = (count * iconDiffPerReel) + iconsPerReel;
			reels[count].slots = new SlotInfo[totalIcons];

			for (int i = 0; i < totalIcons; i++) 
			{
				reels[count].slots[i] = new SlotInfo();

				GameObject slotIcon = Instantiate(pfSlotIcon, Vector3.zero, Quaternion.identity) as GameObject;

				slotIcon.transform.SetParent(reels[count].reel.transform);
				slotIcon.transform.localScale = Vector3.one;

				slotIcon.name = "Slot " + i;
				
				// Icons stack upward from the reel origin at one distInIcon per index.
				slotIcon.transform.localPosition = new Vector3(reels[count].reel.transform.localPosition.x, (i * distInIcon), reels[count].reel.transform.localPosition.z);
				
				reels[count].slots[i].slot = slotIcon;
				
				if(!iconsSet)
				{
					int rIndex = UnityEngine.Random.Range(0, Icons.Length);
					reels[count].slots[i].ID = rIndex;
				}
				else if(i < 3)
				{
					// The bottom three icons repeat the last result, so the spin starts from what
					// was on screen. i=0 takes the bottom row (index count+10) and i=2 the top row
					// (index count).
					reels[count].slots[i].ID = prevFaceIcons[count + 5 * (2 - i)];
					flag = true;
				}
				else if(i >= (totalIcons - 3))
				{
					// The top three icons are the new result. i = totalIcons-1 takes the top row
					// (index count), and i = totalIcons-3 takes the bottom row (index count+10).
					reels[count].slots[i].ID = slotLogic.slotsIndex[count + 5 * (totalIcons - 1 - i)];
				}
				else if(slotLogic.slotsIndex[5]==9||slotLogic.slotsIndex[9]==9)
				{
					reels[count].slots[i].ID = GetRandomNumber(0, Icons.Length, 9);
					flag=true;
				}
				else
				{
					int rIndex = UnityEngine.Random.Range(0, Icons.Length);
					reels[count].slots[i].ID = rIndex;
				}
				Debug.Log("icondif:" + iconDiffPerReel + " iconperreel:"+iconsPerReel + " reel length: "+reels.Length+"reels count slots:"+reels[count].slots.Length);
				Debug.Log("count :i is :"+count+":"+i);
				try
				{
					reels[count].slots[i].slot.GetComponent<Image>().sprite = Icons[reels[count].slots[i].ID];
				}
				catch(Exception)
				{
					Debug.Log("came");
				}
			}

			RectTransform reel_tr = ((RectTransform)reels[count].reel.transform);
			reel_tr.anchoredPosition = new Vector2(reel_tr.anchoredPosition.x, -distInIcon);
			
			// Target moves the reel so the top three icons are in view. With 10 icons and
			// distInIcon 125, targetPosY is -1000.
			reels[count].targetPosY = ((totalIcons - 2) * -distInIcon);
		}
	}

	/// <summary>
	/// Draws again until the value differs from exception. This needs at least one allowed value in
	/// the range.
	/// </summary>
	int GetRandomNumber (int min, int maxExcluded, int exception){
		int randNum = UnityEngine.Random.Range (min, maxExcluded);
		if (randNum == exception)
			randNum = GetRandomNumber (min, maxExcluded, exception);
		return randNum;
	}

	private void PopulateFaceIcons()
	{
		for (int count = 0; count < reels.Length; count++) 
		{
			int totalIcons = (count * iconDiffPerReel) + iconsPerReel;

			// Face data is stored reel by reel, top to bottom. Entries count*3 to count*3+2 hold
			// the IDs and slot indices of that reel's top three icons.
			faceIcons[count * 3] = reels[count].slots[totalIcons - 1].ID;
			faceSprites[count * 3] = totalIcons - 1;

			faceIcons[(count * 3) + 1] = reels[count].slots[totalIcons - 2].ID;
			faceSprites[(count * 3) + 1] = totalIcons - 2;

			faceIcons[(count * 3) + 2] = reels[count].slots[totalIcons - 3].ID;
			faceSprites[(count * 3) + 2] = totalIcons - 3;
		}
	}

	/// <summary>
	/// gives the slot at a face position: index % 5 picks the reel from the left,
	/// index / 5 picks the row from the top of the reel
	/// </summary>
	/// <param name="index">The face position. 0 - 14</param>
	private GameObject GetSlot(int index)
	{
		// Example: index 7 is reel 2, row 1. With 10 icons and a step of 5, totalIcons is 20,
		// iSLot is 19, and the slot returned is 18, second from the top.
		int count = index % 5;
		int totalIcons = (count * iconDiffPerReel) + iconsPerReel;
		int iSLot = totalIcons - (int)index/5;
		Debug.Log("count - " + count + ", totalIcons: " + totalIcons + ", iSLot: " + iSLot);
		return reels[count].slots[iSLot - 1].slot;
	}

	/// <summary>
	/// Uses the same position-to-slot mapping as GetSlot. It then enables or disables both the
	/// Image and the Animator on the slot's child named "Image", so it assumes the icon prefab has
	/// that child.
	/// </summary>
	private void animSlot(int index,bool flag)
	{
		int count = index % 5;
		int totalIcons = (count * iconDiffPerReel) + iconsPerReel;
		int iSLot = totalIcons - (int)index/5;
		Debug.Log("count - " + count + ", totalIcons: " + totalIcons + ", iSLot: " + iSLot);
		Transform aniTrans = reels[count].slots[iSLot - 1].slot.GetComponentInChildren<Transform>().Find ("Image");
		if(flag)
		{
			aniTrans.GetComponent<Image> ().enabled = flag;
			aniTrans.GetComponent<Animator> ().enabled = flag;
		}
		else
		{
			aniTrans.GetComponent<Image> ().enabled = flag;
			aniTrans.GetComponent<Animator> ().enabled = flag;
		}
	}

	public void ClearSlots()
	{
		RemovePreviousReels ();
	}

	public float spinSpeed = 10;
	float distInIcon = 140;

	/// <summary>
	/// Icon spacing depends on screen shape. For example, a 16:9 screen has aspect about 1.78 and
	/// gets 125, 3:2 is exactly 1.5 and gets 135, and anything narrower gets 140.
	/// </summary>
	float GetDistInIcon()
	{
		float aspect = Camera.main.aspect;
		if (aspect >= 1.7) {
			Debug.Log ("16:9");
			return 125;
		} 
		else if (aspect >= 1.5) {
			Debug.Log ("3:2");
			return 135;
		} 
		else {
			Debug.Log ("4:3");
			return 140;
		}
	}

	/// <summary>
	/// Runtime state of one reel: its container, its icon strip, whether it is still moving, and
	/// the anchored y where it should come to rest.
	/// </summary>
	public class ReelInfo
	{
		public GameObject reel;
		public SlotInfo[] slots;
		public bool spinning = false;
		public float targetPosY;
	}

	public class SlotInfo
	{
		/// <summary>
		/// ID indexes the Icons sprite array.
		/// </summary>
		public int ID;
		public GameObject slot;
	}

}
