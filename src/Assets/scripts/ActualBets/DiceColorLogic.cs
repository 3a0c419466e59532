/*
 * Runs the client side of a three-dice colour betting table. The player picks a chip value, places
 * chips on bet regions and spins. Each bet is kept twice, in the same order: as an SFSObject in
 * allBets and as a betInfo in allBetsInfo. The bets go to the server as one "MD" extension
 * request. The server's "MR" reply carries the dice faces, win amount and new balance; it starts a
 * timed spin, then the result is drawn and a history row is added. The balance is tracked locally
 * as an integer part and a fraction, adjusted as chips are placed, removed or doubled, and
 * replaced by the server value after each spin. A "refreshChips" reply sets isRefreshChips, which
 * blocks betting, spinning and the windows until the player accepts it through RefreshChips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;
using System.Linq; 
using Image = UnityEngine.UI.Image;

public class DiceColorLogic: DiceColorManager {

	#region Private Variables

	/// <summary>
	/// Seconds rotateDice keeps the dice tumbling before it snaps them to the result faces.
	/// </summary>
	private float rotateTime = 2.0f;
	/// <summary>
	/// Elapsed spin time, reset to zero at the start of each rotateDice run and advanced by
	/// Time.deltaTime each frame.
	/// </summary>
	private float st;
	public GameObject spinButton;
	public GameObject clearButton;
	public GameObject doubleButton;

	/// <summary>
	/// Full balance value; it is split into dBalance and fractdBalance. For example, 123.75 gives
	/// dBalance 123 and fractdBalance 0.75, and every balance label shows their sum.
	/// </summary>
	private double double_dBalance;

	/// <summary>
	/// Whole-number part of the balance, got by an (int) cast. Placing, doubling and removing chips
	/// add or subtract whole chip amounts here.
	/// </summary>
	private double dBalance;

	private double fractdBalance;

	//Variable to hold the chips balance that have arrived from server
	private double arrivedBalance;

	//balance label on canvas
	public Text handIDText;
	public Text balanceLabel;

	//label to display amount which is paid
	public Text paidAmt;

	//display the amount won during the play
	public Text winLabel;

	public Text winScreenLabel;

	public Text resultsLabel1;

	public Text resultsLabel2;

	public Text resultsLabel3;

	public Text resultTotal;

	public Text playerName;


	/// <summary>
	/// True once a result has been shown and the chips from that round are still on the table. A
	/// new spin in this state charges totalBet again in StartDiceRotation; adding, removing or
	/// doubling a bet clears it.
	/// </summary>
	private bool bIsRebetNSpinOn = false;

	private bool bIsRebet = false;

	public bool checkFlag = false;

	// 3 dice transforms
	public Transform Dice11;

	public Transform Dice22;

	public Transform Dice33;

	/// <summary>
	/// Win amount text from the server's "winamount" key. HighlighteResult compares it with "0.0"
	/// to choose between the win and try-again visuals.
	/// </summary>
	private string winAmt = "0";

	//Winscreen
	public Transform winScreen;

	//flag for checking if help and history window is opened
	private bool isWindowopend = false;

	//Flag that checks if response has arrived
	private bool resultArrived = false;

	//Maximum number of straight bets
	private static int _MaxStraightBets = 6;

	//To hold the straight bet count
	private int straightBetCount;

	//Reference of the results script
	private ShowResults results;

	public AudioClip clipSound;
	public AudioClip SpinSounds;

	/// <summary>
	/// Set by ShowResult after each round. While true, the next AddSFSBetObject or DoubleBet first
	/// charges the previous round's total again, and ClearAllBetOnTable skips its refund because
	/// that total was never taken from the newly received balance.
	/// </summary>
	public bool newBet = false;

	//Flag to indicate that whether highlight needs to be cleared or not
	private bool highlightClear = false;

	private GameObject totalHighlights;

	//text indicating result of the last 10 games
	private GameObject resultShowers;

	//Face of the dice which has occurred
	private GameObject facesHighlight;

	/// <summary>
	/// Comma-separated names of face objects to highlight, as sent by the server. The value "none"
	/// means nothing is highlighted.
	/// </summary>
	private string facesFlag = "none";

	/// <summary>
	/// Slots 0 to 2 hold the three dice faces as digit strings and slot 3 holds the total, all
	/// written by setResult.
	/// </summary>
	private string[] result = new string[4];

	//Using this flag to check if individual max bet has to be restricted
	private bool individualMaxFlag = false;

	//Using this flag to check if table max bet has to be restricted;
	private bool totalMaxFlag = false;

	/// <summary>
	/// Scene name that server replies must match before they are handled.
	/// </summary>
	private string loadLevelLabel = "DiceColor";

	/// <summary>
	/// True from StartDiceRotation until showDicesResult. It is reported through BIsDiceRotating.
	/// </summary>
	private bool diceRotation = false;

	//alert box prefab 
	private GameObject AlertBox;

	private GameObject AlertLabel;

	public AudioClip trySound;

	public AudioClip winSound;

	/// <summary>
	/// Next free index in q. It advances by three per round.
	/// </summary>
	private int count;

	/// <summary>
	/// Ring of 27 face values, which is nine rounds of three dice, feeding the coloured result
	/// swatches.
	/// </summary>
	private string[] q = new string[27];


	public Button[] buttons;

	/// <summary>
	/// Set false by each spin and true by each added chip. RemoveBet uses it to tell whether the
	/// chips on the table are still an unchanged rebet.
	/// </summary>
	private bool bIsnewBet = true;

	/// <summary>
	/// Balance from a "refreshChips" reply that came during a spin. showDicesResult uses it in
	/// place of arrivedBalance, then zeroes it.
	/// </summary>
	private double tempDBalance;
	private bool isRefreshChips = false;
	public GameObject RefreshButton;
	 /// <summary>
	 /// Refresh amount the player has not yet accepted. Further refresh replies add to it until
	 /// stopBlinkRefresh moves it into dBalance.
	 /// </summary>
	 private double refreshAmt = 0.00;
	/// <summary>
	/// True after the first refresh reply has started the blinking button, so later replies only
	/// add their amount.
	/// </summary>
	private bool isRefreshTaken = false;


    #endregion

    #region Destination Windows
    GameObject m_gRulesWindow;
	GameObject m_gMainCam;
	/// <summary>
	/// Objects tagged "Disable" whose child Buttons EnableClick and DisableClick switch on and off.
	/// </summary>
	GameObject [] m_gDisableClick;
	GameObject [] m_gBetRegion;
	GameObject m_gHistory;
	public Text m_lResultLabel;
	public Text m_lPlayLabel;
	public Text m_lWonLabel;
	public Text m_lNoLabel;
	public Text m_lHandIDLabel;
	public string m_sResultPos;
	public string m_sWon;
	public string m_sHandID;
	/// <summary>
	/// Stays 0 until the first history row is written. After that, HistoryContent puts an extra
	/// line break before each new row.
	/// </summary>
	int flag = 0;
	int countNo = 0;
	/// <summary>
	/// Dice faces of the last reply, as digits, until ShowHistroyColor overwrites them with colour
	/// names.
	/// </summary>
	public string R1;
	public string R2;
	public string R3;
	#endregion

	public GameObject otherScript;

	private BingoAtlas bingoAtlas;

	//TryAgain or You win sprite
	public Image tryAgainSprite;
	public Image youWinSprite;

	//Object Array
	public GameObject[] resImageArray ;  

	#region Methods

	/// <summary>
	/// Start must run before any bet or reply is handled: it registers the reply listener, creates
	/// the bet collections and finds the scene objects the other methods use.
	/// </summary>
	protected override void Start() {
		Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
		results = GetComponent<ShowResults>();
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer = networkManager.SfxServer;
		bingoAtlas = otherScript.GetComponent<BingoAtlas>();
		// Without this listener, the "MR" and "refreshChips" replies never reach
		// OnGameMoveResponse.
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		// Table-wide cap on totalBet, checked by every method that places, stacks or doubles
		// chips.
		maxTotalBetLimit = 10000;

		allBets = new SFSArray();

		allBetsInfo = new List<betInfo>();

		// The balance is read from NetworkManager after a short delay. Until then the balance
		// values stay at zero.
		StartCoroutine(GetBalance());

		spinButton.SetActive(false);
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		bIsTableMaxBetLimit = false;
		

		playerName.text = networkManager.userID;
		handIDText.text = "---";
		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
		m_gRulesWindow = GameObject.Find("RulesWindow");
		m_gMainCam = GameObject.Find("MainCamera");
		m_gRulesWindow.SetActive(false);
		GetComponent<AudioSource>().clip = clipSound;
		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.SetActive (false);
		// The array is sized by the number of "Respawn"-tagged objects, but it is filled by name
		// lookup "1", "2", and so on. The swatch images must therefore be named with consecutive
		// numbers starting at 1.
		resImageArray = new GameObject[GameObject.FindGameObjectsWithTag("Respawn").Length];  // Respawn tag is used to get the images


		for (int i=0; i < resImageArray.Length; i++) {
			resImageArray [i] = GameObject.Find ("" + (i + 1));
		}
    

		try {
			AlertBox = GameObject.Find("AlertBox");
			AlertLabel = GameObject.Find("AlertMsg");
			
		} catch(Exception ex) {

		}
		// The table starts with no result swatches, face highlights or alert showing.
		disableAll ();
		disableFaces ();
		hideAlertBox ();
		RefreshButton.SetActive (false);
    }

	/// <summary>
	/// Turns the digit codes 1 to 6 in R1, R2 and R3 into colour names in place. Any other value is
	/// left as it is, so a second call changes nothing.
	/// </summary>
	public void ShowHistroyColor() {
		if (R1 == "1") {
			R1 = "Yellow";
		} else if (R1 =="2") {
			R1 = "Green";
		} else if (R1 =="3") {
			R1 = "Black";
		} else if (R1 =="4") {
			R1 ="Red";
		} else if (R1 =="5") {
			R1 = "White";
		} else if (R1 =="6") {
			R1 = "Blue";
		}
		if (R2 == "1") {
			R2 = "Yellow";
		} else if (R2 =="2") {
			R2 = "Green";
		} else if (R2 =="3") {
			R2 = "Black";
		} else if (R2 =="4") {
			R2 ="Red";
		}else if (R2 =="5") {
			R2 = "White";
		} else if (R2 =="6") {
			R2 = "Blue";
		}
		if (R3 == "1") {
			R3 = "Yellow";
		} else if (R3 =="2") {
			R3 = "Green";
		} else if (R3 =="3") {
			R3 = "Black";
		} else if (R3 =="4") {
			R3 ="Red";
		} else if (R3 =="5") {
			R3 = "White";
		} else if (R3 =="6") {
			R3 = "Blue";
		}
	}
	/// <summary>
	/// Same digit-to-colour mapping as ShowHistroyColor, but it wraps each name in a rich-text
	/// colour tag.
	/// </summary>
	public void ShowHistroyColor1() {
		if (R1 == "1") {
			R1 = "<color=#ffff00ff> Yellow </color>";
		} else if (R1 =="2") {
			R1 = "<color=#008000ff> Green </color>";
		} else if (R1 =="3") {
			R1 = "<color=#000000ff> Black </color>";
		} else if (R1 =="4") {
			R1 ="<color=#ff0000ff> Red </color>";
		}else if (R1 =="5") {
			R1 = "<color=#ffffffff> White </color>";
		} else if (R1 =="6") {
			R1 = "<color=#0000ffff> Blue </color>";
		}
		if (R2 == "1") {
			R2 = "<color=#ffff00ff> Yellow </color>";
		}else if (R2 =="2") {
			R2 = "<color=#008000ff> Green </color>";
		} else if (R2 =="3") {
			R2 = "<color=#000000ff> Black </color>";
		} else if (R2 =="4") {
			R2 ="<color=#ff0000ff> Red </color>";
		}else if (R2 =="5") {
			R2 = "<color=#ffffffff> White </color>";
		} else if (R2 =="6") {
			R2 = "<color=#0000ffff> Blue </color>";
		}
		if (R3 == "1") {
			R3 = "<color=#ffff00ff> Yellow </color>";
		}else if (R3 =="2") {
			R3 = "<color=#008000ff> Green </color>";
		} else if (R3 =="3") {
			R3 = "<color=#000000ff> Black </color>";
		} else if (R3 =="4") {
			R3 ="<color=#ff0000ff> Red </color>";
		}else if (R3 =="5") {
			R3 = "<color=#ffffffff> White </color>";
		} else if (R3 =="6") {
			R3 = "<color=#0000ffff> Blue </color>";
		}
	}
	/// <summary>
	/// Adds one row to five parallel history labels: result colours, amount played, amount won, row
	/// number and hand ID. It runs from ShowResult, where totalBet still holds the stake of the
	/// round just played.
	/// </summary>
	public void HistoryContent () {
       
		countNo = countNo + 1;
		ShowHistroyColor ();
		// From the second row on, each label gets an extra line break, so rows after the first are
		// separated by a blank line.
		if (flag != 0) {
			m_lResultLabel.text = m_lResultLabel.text + "\n";
			m_lPlayLabel.text = m_lPlayLabel.text + "\n";
			m_lWonLabel.text = m_lWonLabel.text + "\n";
			m_lNoLabel.text = m_lNoLabel.text + "\n";
			m_lHandIDLabel.text = m_lHandIDLabel.text + "\n";
		}
		m_sResultPos = R1 + " " +R2 + " " +R3;
		m_lResultLabel.text = m_lResultLabel.text + "\n" + m_sResultPos;
		m_lPlayLabel.text = m_lPlayLabel.text + "\n" + totalBet.ToString();
		m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
		m_lNoLabel.text = m_lNoLabel.text + "\n" + countNo.ToString();
		m_lHandIDLabel.text = m_lHandIDLabel.text + "\n" + m_sHandID;
		flag = 1;

	}
	/// <summary>
	/// The history window cannot open during a spin or while a refresh is pending. It closes the
	/// rules window first because isWindowopend tracks only one open window, and that flag turns
	/// off the keyboard shortcuts in Update and FixedUpdate.
	/// </summary>
	public void ShowHistory() {
		if (bIsDiceRotating) {
			ShowTweenLabel ("Dice Rotating");
			return;
		} else if (isRefreshChips) {
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		if (isWindowopend == true) {
			HideRules ();
		}

		isWindowopend = true;
		m_gHistory.SetActive (true);
	}

	public void HideHistory (){
		m_gHistory.SetActive (false);
		isWindowopend = false;
	}


	/// <summary>
	/// Same as ShowHistory, but for the rules window, closing the history window first.
	/// </summary>
	public void ShowRules() {
		if (bIsDiceRotating) {
			ShowTweenLabel ("Dice Rotating");
			return;
		} else if (isRefreshChips) {
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		if (isWindowopend == true) {
			HideHistory ();
		}
		isWindowopend = true;
		m_gRulesWindow.SetActive (true);
	}

	public void HideRules() {
		m_gRulesWindow.SetActive (false);
		isWindowopend = false;
	}


	/// <summary>
	/// Turns back on the Buttons under every "Disable"-tagged object and reactivates every bet
	/// region. DisableClick does the reverse.
	/// </summary>
	void EnableClick() {
		foreach (GameObject gObj in m_gDisableClick) {
			
			var items = gObj.GetComponentsInChildren<Button> ();
			foreach(var x in items) {
				x.enabled = true;
			}
		}
		foreach (GameObject gObj in m_gBetRegion) {
			gObj.SetActive (true);
		}
	}

	void DisableClick() {
		foreach (GameObject gObj in m_gDisableClick){
			
			var items = gObj.GetComponentsInChildren<Button> ();
			foreach(var x in items) {
				x.enabled = false;
			}
		}
		foreach (GameObject gObj in m_gBetRegion) {
			gObj.SetActive (false);
		}
	}

	void ClearAll() {
		count = 0;
	}

	/// <summary>
	/// Writes the latest three faces into q at count, then redraws every swatch. When all 27 slots
	/// are full, count returns to 0 and writing starts again at slot 0. disableAll hides every
	/// swatch first, so only slots below count are shown.
	/// </summary>
	void highlightResultColors (){
		if (count >= 27) {
			ClearAll ();
		}
		q [count] = getResult () [0];
		q [count + 1] = getResult () [1];
		q [count + 2] = getResult () [2];
		count = count + 3;
		disableAll ();
		enableColors ();
	}
	/// <summary>
	/// Turns a face digit into a swatch colour. Values 1 to 6 map to fixed colours and any other
	/// integer keeps the default. int.Parse throws on text that is not a number.
	/// </summary>
	Color getColor (string c){
		Color tempCol = new Color(196f, 196f, 196f, 1f);
			int  i = int.Parse (c);

			switch ( i) {
			case 1:
				tempCol = Color.yellow;
				break;
			case 2:
				tempCol = Color.green;
				break;
			case 3:
				tempCol = Color.black;
				break;
			case 4:
				tempCol = Color.red;
				break;
			case 5:
				tempCol = new Color(204f, 204f, 204f);
				break;
			case 6:
				tempCol = Color.blue;
				break;
		}
		return tempCol;
	}
	/// <summary>
	/// Walks q in steps of three, colouring and showing the image at the same index as each value.
	/// Any exception, for example when count is larger than resImageArray, ends the loop without an
	/// error.
	/// </summary>
	void enableColors() {
		try {
			for (int i = 0; i < count; i = i + 3) {
				resultShowers = resImageArray [i];
				resultShowers.GetComponent<Image> ().color = getColor (q [i]);
				resultShowers.SetActive (true);
				resultShowers = null;
				resultShowers = resImageArray [i + 1];
				resultShowers.GetComponent<Image> ().color = getColor (q [i + 1]);
				resultShowers.SetActive (true);
				resultShowers = null;
				resultShowers = resImageArray [i + 2];
				resultShowers.GetComponent<Image> ().color = getColor (q [i + 2]);
				resultShowers.SetActive (true);
			}
		} catch(Exception ex) {
			
		}
	}

	/// <summary>
	/// Hides every result swatch and both result sprites, whatever colour they last showed.
	/// </summary>
	void disableAll() {
		try {
			//for disabling all the colors, type of colors does not matter disabling all regardless of type.
			for (int i = 0; i < resImageArray.Length; i++){

					if (resImageArray [i].activeInHierarchy) {
						resImageArray [i].SetActive (false);
					}

			}
			tryAgainSprite.enabled = false;
			youWinSprite.enabled = false;
		}
		catch (Exception ex) {
			
		}

	}

	/// <summary>
	/// Switches off the Image on the objects named face1 to face6.
	/// </summary>
	void disableFaces(){
		string facesName = "face";
		try {
		 for (int i = 1; i <= 6; i++) {
				var face = GameObject.Find (facesName+i);
				face.GetComponent<Image>().enabled = false;
				}
		}
		catch(Exception ex ) {
			
		}
	}

	/// <summary>
	/// Keyboard shortcuts. D doubles and Enter or keypad Enter spins, but only when the matching
	/// on-screen button is active. This way the keys follow the same availability rules as the
	/// buttons.
	/// </summary>
	void Update() {
		
		
		if (!isWindowopend) {
			if (Input.GetKeyDown(KeyCode.D)) {
				if(doubleButton.active) {
					DoubleBet();
				}
			}

			if(!isWindowopend){
				if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					if(spinButton.active)
					{
						StartDiceRotation();
					}
				}
			}
		}
	}

	

	//Show the result on completion of the dice anim
	private void showDicesResult() {

		// Called by rotateDice when the spin time is over. By then the handler has already stored
		// the result.
		string[] tempResult = getResult();

		// Each die snaps to a fixed angle for its face. Faces 1 and 6 turn about the x axis and
		// the others about the y axis. For example, face "3" gives 180 degrees about Vector3.up.
		Dice11.transform.rotation = Quaternion.AngleAxis(getDicePostion(tempResult[0]),(tempResult[0].Equals("1")||tempResult[0].Equals("6"))?Vector3.right:Vector3.up);

		Dice22.transform.rotation = Quaternion.AngleAxis(getDicePostion (tempResult[1]),(tempResult[1].Equals("1")||tempResult[1].Equals("6"))?Vector3.right:Vector3.up);

		Dice33.transform.rotation = Quaternion.AngleAxis(getDicePostion (tempResult[2]),(tempResult[2].Equals("1")||tempResult[2].Equals("6"))?Vector3.right:Vector3.up);

		ShowResult (tempResult[0], tempResult[1], tempResult[2], tempResult[3]);

		// Keeps this round's stake so the next chip placed after the result can charge it again.
		prevBetTotal = totalBet;

		// Normally the balance comes from the "realchips" value of the reply. If a refresh arrived
		// during the spin, that stored balance is used instead and the refresh state is cleared.
		// For example, 250.5 gives dBalance 250 and fractdBalance 0.5.
		if(!isRefreshChips)
		{
			double_dBalance = arrivedBalance;
			dBalance = (int)double_dBalance;
			fractdBalance = double_dBalance - dBalance;
		}

		else{

			double_dBalance = tempDBalance;
			dBalance = (int)double_dBalance;
			fractdBalance = double_dBalance - dBalance;
			tempDBalance = 0;
			isRefreshChips = false;
		}


		handIDText.text = m_sHandID;
		balanceLabel.text = " " + (dBalance + fractdBalance);
		diceRotation = false;
		bIsRebetNSpinOn = true;
	}



	/// <summary>
	/// Maps a face digit (spaces around it are removed) to the rotation angle used by
	/// showDicesResult. Null or any text other than 1 to 6 gives -1.
	/// </summary>
	public int getDicePostion(string res) {
		int angle = -1;

		if(res != null) {
			res = res.Trim();
			if (res == "1") {
				angle = 270;
			} else if(res.Equals("2")) {
				angle = 90;
			} else if(res.Equals("3")) {
				angle = 180;
			} else if(res.Equals("4")) {
				angle = 0;
			} else if(res.Equals("5")) {
				angle = 270;
			} else if(res.Equals("6")) {
				angle = 90;
			}
		} else {
			angle = -1;
		}
		

		return angle;
	}

	public override double BetAmt() {
		return betAmt;
	}

	public override bool BIsDiceRotating() {
		return diceRotation;
	}

	public override bool BIsTableMaxBetLimit() {
		return bIsTableMaxBetLimit;
	}

	/// <summary>
	/// Sorts server extension replies by their "cmd" value. Replies are only handled while the dice
	/// scene is loaded.
	/// </summary>
	protected override void OnGameMoveResponse(BaseEvent evt) {
		string cmd = (string) evt.Params["cmd"];
		ISFSObject dt = (SFSObject) evt.Params["params"];
		switch (cmd) {
		    case "MR":

				if(Application.loadedLevelName == loadLevelLabel) {
					String[] Key = dt.GetKeys ();

					string dice1Res = dt.GetUtfString ("dice1result");

					string dice2Res = dt.GetUtfString ("dice2result");

					string dice3Res = dt.GetUtfString ("dice3result");

					string total = dt.GetUtfString ("dicestotal");

					string tempFacesFlag;

					// If "facesflag" cannot be read, the value falls back to "none", so no face is
					// highlighted.
					try {
						tempFacesFlag = dt.GetUtfString ("facesflag");
					} catch (Exception ex) {
						tempFacesFlag = "none";
					}

					for (int i = 0; i < Key.Length; i++) {

					}

					winAmt = dt.GetUtfString ("winamount");

					try {

						// A "realchips" value that cannot be parsed sets dBalance to -1 and skips
						// the spin, so no result is shown for this reply.
						dBalance = 0;
						fractdBalance = 0;
						arrivedBalance = double.Parse(dt.GetUtfString ("realchips"));

						// The coroutine runs only until its first yield here, and it reads
						// getResult only after rotateTime has passed. setResult below therefore
						// finishes before the result is used.
						StartCoroutine(rotateDice());
					} catch (Exception e) {
						dBalance = -1;
					}
					//Add to history
					try {
						String h = dt.GetUtfString ("handid");
						// An empty hand ID is shown as dashes in the UI and history.
						if (h != string.Empty) {
							m_sHandID = h;
						} else {
							m_sHandID = "-----";
						}
					} catch (Exception ex) {

					}

					//assing the result values to results array 
					setResultArrived (true);

					setFacesFlag (tempFacesFlag);

					setResult (dice1Res, dice2Res, dice3Res, total);

					setResultArrived (false);
					R1 = dice1Res;
					R2 = dice2Res;
					R3 = dice3Res;
				}
			break;

			case "refreshChips":

			// A refresh that arrives during a spin only stores the new balance for
			// showDicesResult. Otherwise the first refresh starts the blinking accept button, and
			// later ones add to the amount waiting to be accepted. In both cases isRefreshChips
			// blocks betting until RefreshChips is called.
			if(Application.loadedLevelName == loadLevelLabel) {
				if(bIsDiceRotating)
				{
					tempDBalance = dt.GetDouble ("realchips");
					isRefreshChips = true;
				}
				else {
					isRefreshChips = true;
					if (!isRefreshTaken) {
						try {
							refreshAmt = dt.GetDouble ("refreshAmount");
							strtBlinkRefresh ();
							isRefreshTaken = true;
						} catch (Exception ex) {

						}
					}
					else{
						double n = dt.GetDouble ("refreshAmount");
						refreshAmt = refreshAmt + n;
					}
				}

			}
			break;

			case "comment":
				string[] k = dt.GetKeys ();
			for(int i=0 ; i< k.Length ; i++)
			{
			}
			break;
		}
	}

	/// <summary>
	/// Sends every bet on the table as the "MDOS" array of an "MD" extension request to the last
	/// joined room.
	/// </summary>
	protected override void SendBetDetails() {

		SFSObject sfsObject = new SFSObject();
		sfsObject.PutSFSArray("MDOS", allBets);
		sfxServer.Send(new ExtensionRequest("MD", sfsObject, sfxServer.LastJoinedRoom));

	}

	/// <summary>
	/// Empties allBets from its end, destroys each placed chip and re-enables its collider so the
	/// position can take a bet again.
	/// </summary>
	protected override void ClearAllBetOnTable() {
		int i = allBets.Size()-1;
		while(allBets.Size()!=0) {
			allBets.RemoveElementAt(i);
			i = allBets.Size()-1;
		}
		foreach(betInfo bi in allBetsInfo) {
			Destroy(bi.chipsPlaced.gameObject);
			bi.betCollider.enabled = true;
		}
		allBetsInfo.Clear();

		// Chips placed during a round were taken from dBalance and are returned here. After a
		// result, with newBet true, their total was never taken from the new balance, so nothing
		// is returned.
		if(newBet == false)
		{
			dBalance += totalBet;
			balanceLabel.text = " " + (dBalance + fractdBalance);
		}

		prevBetTotal = totalBet;

		totalBet = 0;
		bIsTableMaxBetLimit = false;
		totalBetLabel.text = string.Empty;
		paidAmt.text = string.Empty;

		bIsRebetNSpinOn = false;

		spinButton.SetActive(false);
		clearButton.SetActive(false);
		doubleButton.SetActive(false);

		newBet = false;
	}

	//Allows to remove already placed bet objects
	public void RemoveBet(int _betType, string _betPos) {

		if(isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}

		if(highlightClear == true) {
			ResetTotalResult();
			highlightClear = false;
		}

		paidAmt.text = string.Empty;

		SFSObject dt = new SFSObject();

		int index = 0;
		bool found = false;


		for (int i = 0; i< allBets.Size(); i++) {
			dt = (SFSObject)allBets.GetSFSObject(i);
			if (dt.GetInt(betType) == _betType && dt.GetUtfString(betPosition) == _betPos)
			{
				// In normal play the chip's amount is simply returned to the balance.
				if(bIsRebetNSpinOn == false)
				{
					double tmpBetAmt= dt.GetDouble (betAmount);
					totalBet -= tmpBetAmt;
					totalBetLabel.text = string.Empty + totalBet;
					dBalance = dBalance + tmpBetAmt;
					balanceLabel.text = string.Empty + (dBalance + fractdBalance);
				}
				else{
					// For an untouched rebet, nothing has been charged yet, so the remaining chips
					// are charged now and rebet mode ends. For example, with a previous total of
					// 30, removing a 10 chip leaves totalBet 20 and takes 20 from dBalance.
					double tmpBetAmt= dt.GetDouble (betAmount);
					totalBet -= tmpBetAmt;
					if(bIsnewBet == false)
					{
						prevBetTotal = 0;
				        dBalance = dBalance - totalBet;
						bIsnewBet = true;
						bIsRebetNSpinOn = false;
					}
					totalBetLabel.text = string.Empty+totalBet;
					prevBetTotal = totalBet;
				}
				index = i;
				found = true;
				balanceLabel.text = " " + (dBalance + fractdBalance);
				Destroy(allBetsInfo[i].chipsPlaced.gameObject);
				break;
			}
		}
		if(found){
			allBets.RemoveElementAt(index);
			allBetsInfo.RemoveAt(index);
		}
		// With under one unit left on the table, spinning, clearing and doubling are hidden.
		if(totalBet < 1) {
			spinButton.SetActive(false);
			clearButton.SetActive(false);
			doubleButton.SetActive(false);
		}

		newBet = false;
	}

	//adding bet to server
	public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _maxBet) {

		if(isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}

		//check validness of the total bet
		if(checkValidness(_betType, _betPos)) {

			if(highlightClear == true) {
				ResetTotalResult();
				highlightClear = false;
			}
			double amt = 0;

			// The first chip after a result charges the previous round's total again. For example,
			// with a previous total of 50 and a balance of 200, totalBet becomes 50 and the
			// balance 150 before the new chip is added. If the balance cannot cover it, the whole
			// table is cleared instead.
			if(newBet == true) {
				if(prevBetTotal > dBalance) {
					ShowTweenLabel("Insufficient Balance to proceed with previous play");
					ClearAllBet();
					return;
				}
				else{
					totalBet = prevBetTotal;
					prevBetTotal = 0;
					dBalance = dBalance - totalBet;
					newBet = false;
					bIsRebetNSpinOn = false;
				}
			}
			bIsnewBet = true;

			amt = betAmt;

			if(amt > dBalance) {
				ShowTweenLabel("Insufficient Balance To Place Bet!");
				return;
			}
			// The chip amount is cut down to the position's maximum, and then to the balance,
			// before it is stacked or placed.
			if(amt > _maxBet) {
				amt = _maxBet;
				ShowTweenLabel("Max Bet Limit Reached!");
			}
			if(amt > dBalance) {
				amt = dBalance;
			}
			// CheckForOverrideBet handles a chip dropped on a position that already has a bet. It
			// returns false only when this position is new, and only then is a new chip created
			// below.
			if(!CheckForOverrideBet(_betPos, _betType, amt, _maxBet)) {
				if(totalBet + amt >  maxTotalBetLimit ) {

					ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");

					return;
				}

				totalBet += amt;
				if(totalBet > maxTotalBetLimit) {
					amt = maxTotalBetLimit - (totalBet - amt);
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					ShowTweenLabel("Max Bet Limit Reached!");
				}
				if(amt <= 0) {
					return;
				}
				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play();
				totalBetLabel.text = string.Empty + totalBet.ToString();
				dBalance -= amt;
				balanceLabel.text = " " + (dBalance + fractdBalance);
				// The new chip goes under the "BetRegion" object at the collider's centre. Its
				// betInfo and SFSObject are appended together so both lists keep the same index.
				Transform trnObj = (Transform)Instantiate(chipPlacedPrefab);
				trnObj.parent = GameObject.Find("BetRegion").transform;
				trnObj.localScale = new Vector3(1.5f, 1.5f, 1.5f);
				trnObj.position = _betCollider.bounds.center;
				trnObj.localEulerAngles = new Vector3(0f, 0f, 0f);
				Text amtTxt = trnObj.GetComponentInChildren<Text>();
				amtTxt.text = amt.ToString();
				allBetsInfo.Add(new betInfo(trnObj, _betCollider, _maxBet));

				SFSObject sfso = new SFSObject();
				sfso.PutInt(betType, _betType);
				sfso.PutUtfString(betPosition, _betPos);
				sfso.PutDouble(betAmount, amt);
				sfso.PutInt(maxbetlimit, _maxBet);
				allBets.AddSFSObject(sfso);

				// The first chip on an empty table brings back the spin, clear and double buttons.
				if(!spinButton.active) {
					clearButton.SetActive(true);
					spinButton.SetActive(true);
					doubleButton.SetActive(true);
				}
			}
		}
	}

	//Starts the dice rotaion
	public override void StartDiceRotation() {

		if(isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}

		if(highlightClear == true) {
			ResetTotalResult();
			highlightClear = false;
		}
		// Nothing happens while no chip value has been picked. betAmt is set only by the AddChip
		// methods.
		if(betAmt == 0){
			return ;
		}

		if(highlightClear == true) {
			ResetTotalResult();
			highlightClear = false;
		}

		// Spinning again with last round's chips still on the table charges their total again. If
		// the balance cannot cover it, the table is cleared.
		if(bIsRebetNSpinOn == true)
		{
			if((dBalance - totalBet) >= 0)
			{
				dBalance = dBalance - totalBet;
				balanceLabel.text = " " + (dBalance + fractdBalance);
			}
			else{
				ShowTweenLabel("Insufficient Balance to proceed with previous play");
				ClearAllBet();
				return ;
			}
		}

		diceRotation = true;

		// The result comes back later as an "MR" reply, which starts rotateDice.
		SendBetDetails();

		bIsDiceRotating = true;

		doubleButton.SetActive(false);
		spinButton.SetActive(false);
		clearButton.SetActive(false);

		//Reset the previous roll handid in unity UI
		handIDText.text = "---";

		bIsnewBet = false;
	}

	/// <summary>
	/// Plays the looping spin sound and picks one of the spin patterns at random. Each frame it
	/// turns every die at 1000 degrees per second about two axes, based on Time.deltaTime, until
	/// rotateTime has passed. Then it snaps the dice to the result.
	/// </summary>
	private IEnumerator rotateDice() {

		PlayAudio(SpinSounds,true);
		st = 0;
		System.Random rank = new System.Random();
		int r= rank.Next(2);
		if(r==0)
		{
			while(st<=rotateTime)
			{
				
				
				Dice11.Rotate( - Vector3.right  * Time.deltaTime * 1000);
				Dice11.Rotate( - Vector3.up  * Time.deltaTime * 1000);

				Dice22.Rotate( - Vector3.left  * Time.deltaTime * 1000);
				Dice22.Rotate( - Vector3.up  * Time.deltaTime * 1000);

				Dice33.Rotate( - Vector3.right  * Time.deltaTime * 1000);
				Dice33.Rotate( - Vector3.down  * Time.deltaTime * 1000);

				st += Time.deltaTime;
				yield return null; 
			}
		}

		else if(r==1)
		{
			while(st<=rotateTime)
			{
				Dice11.Rotate( - Vector3.left  * Time.deltaTime * 1000);
				Dice11.Rotate( - Vector3.up  * Time.deltaTime * 1000);
				
				Dice22.Rotate( - Vector3.right  * Time.deltaTime * 1000);
				Dice22.Rotate( - Vector3.down  * Time.deltaTime * 1000);

				Dice33.Rotate( - Vector3.left  * Time.deltaTime * 1000);
				Dice33.Rotate( - Vector3.down  * Time.deltaTime * 1000);

				st += Time.deltaTime;
				yield return null; 
			}
		}

		else if(r==2)
		{
			while(st<=rotateTime)
			{
				Dice11.Rotate( - Vector3.right  * Time.deltaTime * 1000);
				Dice11.Rotate( - Vector3.down  * Time.deltaTime * 1000);
				
				Dice22.Rotate( - Vector3.left  * Time.deltaTime * 1000);
				Dice22.Rotate( - Vector3.down  * Time.deltaTime * 1000);

				Dice33.Rotate( - Vector3.right  * Time.deltaTime * 1000);
				Dice33.Rotate( - Vector3.up  * Time.deltaTime * 1000);

				st += Time.deltaTime;
				yield return null; 
			}
		}
		showDicesResult();

	}

	public override void CheckIfDiceHasStop() {
	}

	//updating the balance in the labeland adding up the values
	private IEnumerator GetBalance() {

		float timer = 0;
		yield return new WaitForSeconds(0.3f);
		timer += Time.deltaTime;
		double_dBalance = networkManager.DRealChips;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = " " + double_dBalance;
	}
	
	//checking to allow upto 6 straight bets only
	private bool isStraightMaxCountReached(string _betPos) {
		bool retVal = false;
		SFSObject dt = new SFSObject();
		straightBetCount = 0;
		for (int i = 0; i < allBets.Size(); i++) {
			dt = (SFSObject)allBets.GetSFSObject(i);
			if (dt.GetInt(betType) == 1 && !_betPos.Equals(dt.GetUtfString(betPosition)))
			{
				straightBetCount++;
			}
			
		}
		if(straightBetCount == _MaxStraightBets) {
			retVal = true;
		}
		return retVal;
	}

	//Checking validness of the bet added
	private bool checkValidness(int bettype, string betpos) {
		bool validBet = true;

		if(totalBet >=maxTotalBetLimit) {
			ShowTweenLabel("MaxBet Limit Reached");
			validBet = false;
		}
		if(dBalance <= 0) {
			ShowTweenLabel("Insufficient Funds To Place Bet");

			validBet = false;
		}
		if(bettype == 1 && isStraightMaxCountReached(betpos)) {
			ShowTweenLabel("MaxBet Limit Reached For This Position");
			validBet = false;
		}



		return validBet;
	}

	/// <summary>
	/// Returns true when the position already has a bet of this type, whether the chip was stacked
	/// or refused, and false when the caller should place a new chip. When it stacks, amt becomes
	/// the position's new total and temp the amount added. For example, with 10 on a position whose
	/// maximum is 25 and a 25 chip: temp is 25 − 10 = 15, the position shows 25, and totalBet and
	/// the balance change by 15.
	/// </summary>
	private bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet) {

		individualMaxFlag = false;
		totalMaxFlag = false;
		double newTotal = totalBet;
		double holdAmount = 0;
		SFSObject dt = new SFSObject();

		double tempAmt = 0;

		//Function of this loop : if the chip is clicked on the existing position in the table apply the different rules to
		//check whether the max bet is reached or not for that perticular postion and total bet respectively.

		for(int i = 0 ; i < allBets.Size(); i++ ) {

			holdAmount = 0;
			dt = (SFSObject)allBets.GetSFSObject(i);
			if(_betPos == dt.GetUtfString(betPosition) && _betType == dt.GetInt(betType)) {
				// A position already at its own maximum, or a table already at its cap, takes no
				// more chips.
				if(dt.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit) {
					ShowTweenLabel("Max Bet Limit Reached!");

					return true;
				}
				double temp = amt; //temporary storage to hold the amt
				holdAmount = dt.GetDouble(betAmount);

				if(totalBet + amt >  maxTotalBetLimit ) {

					ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");

					return true;
				}

				if(amt > maxTotalBetLimit) {
					ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}

				if(amt > _maxBet) {
					ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}

				if(amt + newTotal  > maxTotalBetLimit) {
					if(maxTotalBetLimit - newTotal > dBalance){
						temp = dBalance;
					}else{
						temp = maxTotalBetLimit - newTotal;
					}
					amt = holdAmount + temp;
				}
				else {
					amt = amt + dt.GetDouble(betAmount);
				}

				if (amt > maxTotalBetLimit) {
					temp = _maxBet - totalBet;
					if(temp > dBalance){
						temp = dBalance;
					}
					amt = holdAmount + temp ;
					individualMaxFlag = true;
					ShowTweenLabel("Max Bet Limit Reached!");
				}else if(amt>_maxBet) {
					temp = _maxBet - holdAmount;
					if(temp > dBalance){
						temp = dBalance;
					}
					amt = holdAmount + temp;
					individualMaxFlag = true;
					ShowTweenLabel("Max Bet Limit Reached!");
				}
				newTotal = newTotal + temp;

				// If the table total would pass the cap, totalBet is set to the cap and
				// bIsTableMaxBetLimit is set, which refuses later chips and doubling.
				if(newTotal > maxTotalBetLimit) {
					//If it exceeds the max bet amount restrict that bet position to move only till its maximum Value
					if(!individualMaxFlag){
						tempAmt = _maxBet - totalBet;
						if (tempAmt > dBalance) {
							tempAmt = dBalance;
						}
						amt = tempAmt + holdAmount;
					}

					ShowTweenLabel("amt"+amt+"TempAmt"+temp+"totalBet"+totalBet+"holdAmount" + holdAmount);
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					totalMaxFlag = true;
				}
				else {
					totalBet = totalBet + temp;
				}

				if(individualMaxFlag==true)
				{
					dBalance = dBalance - temp;
				}
				else
				{
					if(totalMaxFlag == true){
						dBalance = dBalance - tempAmt;
					}
					else{
						dBalance = dBalance - temp;
					}
				}
				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play();
				balanceLabel.text = " " + (dBalance + fractdBalance);
				totalBetLabel.text = string.Empty + totalBet.ToString();
				// The same index i picks the matching chip in allBetsInfo, because both lists are
				// kept in the same order.
				Transform trnObj1 = allBetsInfo[i].chipsPlaced;
				Text amtTxt = trnObj1.GetComponentInChildren<Text>();
				amtTxt.text = amt.ToString();
				allBets.GetSFSObject(i).PutDouble(betAmount, amt);
				return true;
			}
		}
		return false;
	}

	//Chip array to store the chips located in footer
	public void AddChip1() {
		betAmt = 1;

		if(lastBetChip != 0) {
			betChips[lastBetChip-1].interactable = true;
			lastBetChip = 1;
			betChips[lastBetChip-1].interactable = false;
		} else {
			lastBetChip = 1;
			betChips[lastBetChip-1].interactable = false;
		}
	}



	public void AddChip5() {
		betAmt = 5;
		if(lastBetChip != 0) {
			betChips[lastBetChip-1].interactable = true;
			lastBetChip = 2;
			betChips[lastBetChip-1].interactable = false;
		} else {
			lastBetChip = 2;
			betChips[lastBetChip-1].interactable = false;
		}
	}

	public void AddChip10() {
		betAmt = 10;

		if(lastBetChip != 0) {
			betChips[lastBetChip-1].interactable = true;
			lastBetChip = 3;
			betChips[lastBetChip-1].interactable = false;
		} else {
			lastBetChip = 3;
			betChips[lastBetChip-1].interactable = false;
		}
	}

	public void AddChip25() {
		betAmt = 25;

		if(lastBetChip != 0) {
			betChips[lastBetChip-1].interactable = true;
			lastBetChip = 4;
			betChips[lastBetChip-1].interactable = false;
		} else {
			lastBetChip = 4;
			betChips[lastBetChip-1].interactable = false;
		}
	}

	public void AddChip100() {
		betAmt = 100;
		if(lastBetChip != 0) {
			betChips[lastBetChip-1].interactable = true;
			lastBetChip = 5;
			betChips[lastBetChip-1].interactable = false;
		} else {
			lastBetChip = 5;
			betChips[lastBetChip-1].interactable = false;
		}
	}

	public void AddChip500() {
		betAmt = 500;
		if(lastBetChip != 0) {
			betChips[lastBetChip-1].interactable = true;
			lastBetChip = 6;
			betChips[lastBetChip-1].interactable = false;
		} else {
			lastBetChip = 6;
			betChips[lastBetChip-1].interactable = false;
		}
	}

	public void AddChip1k() {
		betAmt = 1000;

		if(lastBetChip != 0) {
			betChips[lastBetChip-1].interactable = true;
			lastBetChip = 7;
			betChips[lastBetChip-1].interactable = false;
		} else {
			lastBetChip = 7;
			betChips[lastBetChip-1].interactable = false;
		}
	}

	public void AddChip3k() {
		betAmt = 3000;
		if(lastBetChip != 0) {
			betChips[lastBetChip-1].interactable = true;
			lastBetChip = 8;
			betChips[lastBetChip-1].interactable = false;
		} else {
			lastBetChip = 8;
			betChips[lastBetChip-1].interactable = false;
		}
	}

	/// <summary>
	/// Clears the table after a 0.1 second delay.
	/// </summary>
	private IEnumerator WaitAndClear() {
		yield return new WaitForSeconds(0.1f);
		ClearAllBetOnTable();
	}

	private void AnimateChipClear() {
	}

	//clear all the table
	public void ClearAllBet() {

		if(isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}

		if(highlightClear == true) {
			ResetTotalResult();
		}

		AnimateChipClear();

		ClearAllBetOnTable();

	}

	/// <summary>
	/// Checks the server connection on every fixed step and handles the C shortcut, which clears
	/// the table when the clear button is active.
	/// </summary>
	void FixedUpdate() {

		checkNetWork ();

		if (!isWindowopend) {
			if (Input.GetKeyDown(KeyCode.C)) {
				if (clearButton.active) {
					ClearAllBet ();
				}
			}

		}
	}

	//checking if total bet has reached maxtotalbetlimit
	private bool bIsTableMaxBetLimitAfterDoubleUp() {
		bool ret = false;
		if((totalBet + totalBet) > maxTotalBetLimit) {
			ret = true;
		}
		return ret;
	}

	//checking if any bet reacehd more than max bet
	public bool isAnyBetReachedMaxBet()
	{
		bool ret = false;
		SFSObject dt = new SFSObject();

		for (int i = 0; i < allBets.Size() && !ret; i++) {

			dt = (SFSObject)allBets.GetSFSObject(i);
			double temp = dt.GetDouble (betAmount);
			double temp2 = 0.0 + dt.GetInt(maxbetlimit);
			if(temp >= temp2)
			{
				ret = true;
			}

		}
		return ret;
	}

	//Doubles the bet
	public void DoubleBet() {

		if(isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}

		if(BIsTableMaxBetLimit()) {
			ShowTweenLabel("Max bet limit reached!*");
			return;
		}

		if(isAnyBetReachedMaxBet())
		{
			ShowTweenLabel("Splot play Reached MaxBet "  );
				return;
		}

		if(bIsTableMaxBetLimitAfterDoubleUp()) {
			ShowTweenLabel("Bets Will Reach Max limits when doubleup.");
			return;
		}

		if(!bIsDiceRotating && (dBalance-totalBet) >= 0) {

			//while rebet if new bet is placed then new total is taken from server, so this will produce incorrect total.
			if(dBalance - totalBet > 0 && newBet == true) {
				if(dBalance - totalBet - totalBet < 0) {
					ShowTweenLabel("Insufficient balance to Double");
					return;
				}
				dBalance -= totalBet;
			}


			newBet = false;

			bIsRebetNSpinOn = false;

			SFSObject dt = new SFSObject();

			for(int i = 0 ; i < allBets.Size(); i++ ) {

				dt = (SFSObject)allBets.GetSFSObject(i);
				double currentBetAmt = dt.GetDouble(betAmount);
				//checks only if the total number of MaxBets are bet and not later if the total max bet is reached.
				if (totalBet >= maxTotalBetLimit ) {
					return;
				}

				//Rule 1 checking the Max bet Limit for each position and only double the value for the positions whcich position is not defaulted

				if(currentBetAmt == allBetsInfo[i].maxBet) {
					ShowTweenLabel("Max Bet Limit Reached!");
				}

				else{

					double temp = currentBetAmt;

					// A position that doubling would take to or past its maximum is only topped up
					// to that maximum.
					if(( currentBetAmt + currentBetAmt)  >= allBetsInfo[i].maxBet ) {

						temp = allBetsInfo[i].maxBet - currentBetAmt;
						totalBet = totalBet + temp;
						currentBetAmt = allBetsInfo[i].maxBet;
						dBalance -= temp;

						if(dBalance < 0)
						{
							return ;
						}
						else{
							balanceLabel.text = " " + (dBalance + fractdBalance);
						}

					}
					else {
						totalBet = totalBet + currentBetAmt;
						dBalance -= currentBetAmt;
						if(dBalance < 0)
						{
							return ;
						}
						else{
							balanceLabel.text = " " + (dBalance + fractdBalance);
							currentBetAmt += currentBetAmt;
						}

					}

					// Rule 2 check for total Bet

					if(totalBet > maxTotalBetLimit) {
						currentBetAmt = maxTotalBetLimit - (totalBet - currentBetAmt);
						totalBet = maxTotalBetLimit;
						bIsTableMaxBetLimit = true;
					}

					if(highlightClear == true) {
						ResetTotalResult();
						highlightClear = false;
					}
					totalBetLabel.text = string.Empty + totalBet.ToString();
					Text amtTxt = allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>();
					amtTxt.text = currentBetAmt.ToString();
					allBets.GetSFSObject(i).PutDouble(betAmount, currentBetAmt);
				}
			}
		}
		else if(dBalance - totalBet <= 0)
		{
			ShowTweenLabel("Insufficient balance to Double");
		}

	}

	/// <summary>
	/// Method to show result and check the result is win or not so as to determine the win amount
	/// </summary>
	/// <param name="dice1result">Dice1 result.</param>
	/// <param name="dice2result">Dice2 result.</param>
	/// <param name="dice3result">Dice3 result.</param>
	/// <param name="dicestotal">Dicestotal.</param>
	private void ShowResult(string dice1result, string dice2result, string dice3result, string dicestotal) {
		StopAudio ();
		paidAmt.text = string.Empty + winAmt;

		clearButton.SetActive(true);
		spinButton.SetActive(true);
		doubleButton.SetActive(true);
		
		bIsDiceRotating = false;
		highlightResultColors ();
		HighlighteResult();
		m_sWon = winAmt;

		HistoryContent ();

		// remove the highlight after every play is completed and next is going to start, when clicked on any bet position
		highlightClear = true;
		newBet = true;
	}

	private void HighlighteResult() {
		string[] getters = getFacesFlag ().Split ( new char[]{','});
		for (int i=0; i<getters.Length; i++) {
			if (!(getters[i].Equals ("none"))) {
				facesHighlight = GameObject.Find(getters[i]);
				facesHighlight.GetComponent<Image> ().enabled = true;
			}
		}
		// Any win amount other than the exact text "0.0" shows the win sprite and plays the win
		// sound.
		if (!winAmt.Equals ("0.0".Trim()) ) {
			tryAgainSprite.enabled = false;
			youWinSprite.enabled = true;
			PlayAudio (winSound, false);
		} else {
			tryAgainSprite.enabled = true;
			PlayAudio (trySound, false);
			youWinSprite.enabled = false;
		}
	}

	//Reset the highlight
	private void ResetTotalResult() {

		string[] getters = getFacesFlag ().Split ( new char[]{','});
		for (int i=0; i<getters.Length; i++) {
			if (!(getters[i].Equals ("none"))) {
				facesHighlight = GameObject.Find(getters[i]);
				facesHighlight.GetComponent<Image> ().enabled = false;
			}
		}
		tryAgainSprite.enabled = false;
		youWinSprite.enabled = false;
		highlightClear = false;
		paidAmt.text = string.Empty;
	}

	//set all the game pieces to original state after the result has occurred
	public void Replay() {
		clearButton.SetActive(true);
		spinButton.SetActive(true);
	}

	//Getters and Setters for the flags and results set from the server

	public bool isResultArrived() {
		return resultArrived;
	}

	public void setResultArrived(bool b) {
		resultArrived = b;
	}

	public string getFacesFlag() {
		return facesFlag;
	}

	public void setFacesFlag(string faces) {
		facesFlag = faces;
	}

	public void setResult(string res1, string res2, string res3 ,string res4) {
		result [0] = res1;
		result [1] = res2;
		result [2] = res3;
		result [3] = res4;
	}

	public string[] getResult() {
		return result;
	}

	//To leave the game and reenter the game so as to receive the current balance from the server
	public void LevelSelect() {
		if(!bIsDiceRotating) {
			sfxServer.Send(new LeaveRoomRequest());
			// request to get the current or actual balance of the user
			sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
		}
	}

	private IEnumerator ResetWinScreen() {
		yield return new WaitForSeconds(2);
	}

	//show all the alert messages
	public void ShowTweenLabel(string label) {
		showAlertBox (label, 1);
	}

	private void hideAlertBox() {
		AlertBox.SetActive (false);
		AlertLabel.GetComponent<Text> ().text = string.Empty;
	}

	/// <summary>
	/// Type 1 starts the auto-hide coroutine. Other types, such as the network alert, stay on
	/// screen.
	/// </summary>
	private void showAlertBox(string msg, int type) {
		AlertBox.SetActive (true);
		AlertLabel.GetComponent<Text> ().text = msg;
		if (type == 1) {
			StartCoroutine ("HideAlert");
		}
	}

	private IEnumerator HideAlert() {
		yield return new WaitForSeconds (2);
		hideAlertBox();
	}

	/// <summary>
	/// While the server connection is down, each fixed step shows a lasting alert and starts a
	/// coroutine that loads scene 0 three seconds later.
	/// </summary>
	private void checkNetWork() {
		if (!sfxServer.IsConnected) {
			showAlertBox ("Please Wait Network is not Responding", 2);
			StartCoroutine ("reLoadLoginScreen");
		}
	}

	private IEnumerator reLoadLoginScreen() {
		yield return new WaitForSeconds (3);
		showAlertBox ("ReLogin Again", 1);
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Called when the player accepts the refresh. It moves the waiting refresh amount into the
	/// balance and lets betting go on.
	/// </summary>
	public void RefreshChips() {
		stopBlinkRefresh ();
	}

	private void strtBlinkRefresh ()
	{
		RefreshButton.SetActive (true);
		StartCoroutine ("blinkButton");
	}

	/// <summary>
	/// The loop setting is used for the spin sound, which runs until StopAudio is called in
	/// ShowResult.
	/// </summary>
	protected void PlayAudio(AudioClip clip, bool loop) {
		GetComponent<AudioSource>().clip = clip;
		GetComponent<AudioSource>().Play ();
		GetComponent<AudioSource>().loop = loop;

	}

	protected void StopAudio() {
		GetComponent<AudioSource>().loop = false;

		GetComponent<AudioSource>().Stop ();

	}
	/// <summary>
	/// Stops the blinking by name, which works because strtBlinkRefresh started it by name. It then
	/// adds refreshAmt to dBalance and resets the refresh state so the next refresh starts the
	/// blinking again.
	/// </summary>
	private void stopBlinkRefresh ()
	{
		StopCoroutine ("blinkButton");
		isRefreshChips = false;
		RefreshButton.SetActive (false);
		dBalance = dBalance + refreshAmt;
		refreshAmt = 0;
		double_dBalance = dBalance + fractdBalance;
		balanceLabel.text = string.Empty + (dBalance + fractdBalance);
		isRefreshTaken = false;
	}
	/// <summary>
	/// Switches the refresh button between two atlas sprites every 0.4 seconds until
	/// stopBlinkRefresh stops the coroutine.
	/// </summary>
	IEnumerator blinkButton  ()
	{ 
		float timer = 0f;
		timer += Time.deltaTime;
		while (timer > 0)
		{
			RefreshButton.GetComponent<Image>().sprite =bingoAtlas.GetSpriteOfName("refresh");
			yield return new  WaitForSeconds (0.4f);
			RefreshButton.GetComponent<Image>().sprite =bingoAtlas.GetSpriteOfName("refresh2");
			yield return new  WaitForSeconds (0.4f);
		}
	}
	#endregion Methods
}
