/*
 * Keeps one SmartFox client alive across scene loads. On start it checks that the internet can be
 * reached and compares a remote XML build number with this client's build, and on login it
 * connects, logs in and turns server extension responses into a chip balance, a round timer and
 * scene loads. In thread-safe mode the client queues its events and hands them out only from
 * FixedUpdate, so every handler runs on the Unity main thread. After login, the time of the last
 * server heartbeat is checked on each fixed step. If it gets too old, the object is torn down and
 * scene 0 is reloaded.
 */
using UnityEngine;
using UnityEngine.UI;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X;
using System.Diagnostics;
using System;
using System.Threading;
using System.Xml;
using System.Net;
using System.Net.NetworkInformation;
using System.IO;
using System.Reflection;
using System.Linq;

public class NetworkManager : MonoBehaviour
{
    public string serverIP = "127.0.0.1";
    public string gameZone = "checkingserver";
    public int serverPort = 9933;
    private bool isConnectedToNet = true;
    public bool gamePlayState, waitFlag = true;
    public InputField userName, password;
    public Text errorLabel, Netcheck, updateslabel;
    public Button buttonok, quitapp;
    public string userID;
    /// <summary>
    /// These four limits are in the same unit as timeValue. Each set*TimerValue method below
    /// compares one of them with timeValue plus a new amount to decide whether the round clock
    /// restarts.
    /// </summary>
    private int amtimervalue = 74;
    private int lucky36timervalue = 64;
    private int specialroulette12value = 44;
    private int rouletteminitimervalue = 54;
    public string xmlFileNamePath = "http://downloads.gamehost.example/versionxml/lobbyDetails.xml";
    public string urltoping = "http://google.co.in", urltoping2 = "http://www.bing.com", urltoping3 = "http://www.ask.com";
    private int remoteversion = -1;
    private int localversion = 50;
    /// <summary>
    /// Client build number, sent with each login request and compared against the remote build
    /// number in checkUpdates.
    /// </summary>
    private int vexe = 370;
    public bool testforkatilobby = true;
    private string tid = string.Empty, currentRoomName;
    protected bool bIsConnected;
    protected SmartFox sfxServer;
    /// <summary>
    /// Seconds allowed since the last CHTBT before checkHeartBeat reloads the login scene.
    /// </summary>
    private int htbt = 6;
    /// <summary>
    /// present is refreshed on login and on every CHTBT, and checkHeartBeat measures the time
    /// elapsed since it.
    /// </summary>
    private DateTime present = DateTime.Now, past = DateTime.Now;
    private string wheelOfRiches = "WheelOfRiches";
    /// <summary>
    /// Static, so every script shares the same round stopwatch, which restarts whenever timeValue
    /// is reset or set from the server.
    /// </summary>
    public static Stopwatch st;
    public System.Threading.Timer t;
    double dRealChips;
    int gametime = -1;
    public int timeValue = -1, effectstime;
    public bool totflag, initTimeFlag;
    int uitype;
    Player player;
    bool updateFlag, loginFlag;
    GameObject showupdates, loginbutton;

    #region gettersetters
    public Player Player { get { return player; } }
    public int Rouletteminitimervalue { get { return rouletteminitimervalue; } }
    public int Specialroulette12value { get { return specialroulette12value; } }
    public int Amtimervalue { get { return amtimervalue; } }
    public int Lucky36timervalue { get { return lucky36timervalue; } }
    public bool IsConnectedToNet { get { return isConnectedToNet; } }
    public SmartFox SfxServer { get { return sfxServer; } }
    public double DRealChips { get { return dRealChips; } }
    public int getTimeValue { get { return timeValue; } }
    public int GameTime { get { return gametime; } }
    public int EffectsTime { get { return effectstime; } }
    public void ResetStopwatch() { st = Stopwatch.StartNew(); }

    /// <summary>
    /// waitFlag is false only while this method runs. The timer rolls over when v + timeValue
    /// reaches the limit. With timeValue 60 and v 5, 65 &gt;= 64 sets timeValue to 0, restarts st
    /// and clears totflag. Below the limit, timeValue is left unchanged and is not increased by v.
    /// </summary>
    public void setLucky36TimerValue(int v)
    {
        waitFlag = false;
        if (v + timeValue >= lucky36timervalue)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;
    }

    /// <summary>
    /// Same rollover rule against amtimervalue (74). For example, timeValue 70 and v 4 give 74,
    /// which resets the timer, while v 3 gives 73 and leaves it alone.
    /// </summary>
    public void setTimeValue(int v)
    {
        waitFlag = false;
        if (v + timeValue >= amtimervalue)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;
    }

    /// <summary>
    /// Same rollover rule against specialroulette12value (44).
    /// </summary>
    public void setTimeValue12(int v)
    {
        waitFlag = false;
        if (v + timeValue >= specialroulette12value)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;
    }

    /// <summary>
    /// Same rollover rule against rouletteminitimervalue (54).
    /// </summary>
    public void setMiniTimerValue(int v)
    {
        waitFlag = false;
        if (v + timeValue >= rouletteminitimervalue)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();

            totflag = false;
        }
        waitFlag = true;
    }

    public bool getGamePlayState { get { return gamePlayState; } }
    #endregion

    #region islets
    void Start()
    {
        try
        {
            // The call is inside try so that a platform that rejects the resolution change does
            // not stop the rest of startup.
            Screen.SetResolution(800, 636, false);
        }
        catch (Exception)
        {
        }
        // The manager has to survive scene loads because loadRooms and the "chips" response switch
        // scenes while the same client and chip state stay in use.
        DontDestroyOnLoad(gameObject);
        if (Application.isWebPlayer || Application.isEditor)
        {
            if (!Security.PrefetchSocketPolicy(serverIP, serverPort, 5000))
            {

            }
        }
        player = new Player();
        // The scene must contain objects tagged "Disable" and "Ticket". FindGameObjectWithTag
        // returns null otherwise, and SetActive on it would throw.
        showupdates = GameObject.FindGameObjectWithTag("Disable");
        loginbutton = GameObject.FindGameObjectWithTag("Ticket");
        showupdates.SetActive(false);
        // The update check runs only when a public site answered. The update panel hides the login
        // button, and FixedUpdate stops processing events while updateFlag is set.
        if (networkTest())
        {
            checkUpdates();
            if (updateFlag)
            {
                loginbutton.SetActive(false);
                showupdates.SetActive(true);
                buttonok.interactable = true;
                quitapp.interactable = false;
                updateslabel.text = "New game version is available please download and install to continue.";
            }
        }
        else
        {
            showupdates.SetActive(true);
            buttonok.interactable = false;
            quitapp.interactable = false;
            updateslabel.text = "Unable to connect to the server, Please check your device internet connectivity & Please Reopen the Application.";
            loginbutton.SetActive(false);
        }
        userName.text = string.Empty;
        password.text = string.Empty;
        // This placeholder client gives FixedUpdate a non-null object to call ProcessEvents on
        // before the first login. initEventsAndConnection replaces it.
        sfxServer = new SmartFox(true);
    }

    #endregion

    #region ui sfxs
    /// <summary>
    /// Each call builds a fresh client, registers all handlers on it and starts an asynchronous
    /// connect. The result comes back later through OnConnection once FixedUpdate processes events.
    /// </summary>
    private void initEventsAndConnection()
    {
        gamePlayState = false;
        sfxServer = new SmartFox(true);
        // With thread-safe mode on, events are held until ProcessEvents is called, which keeps the
        // handlers on the main thread.
        sfxServer.ThreadSafeMode = true;
        sfxServer.AddEventListener(SFSEvent.CONNECTION, OnConnection);
        sfxServer.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
        sfxServer.AddEventListener(SFSEvent.CONNECTION_RESUME, OnConnectionResume);
        sfxServer.AddEventListener(SFSEvent.CONNECTION_RETRY, OnConnectionRetry);
        sfxServer.AddEventListener(SFSEvent.LOGIN, OnLogin);
        sfxServer.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginFailed);
        sfxServer.AddEventListener(SFSEvent.ROOM_JOIN, OnJoinRoom);
        sfxServer.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, OnJoinRoomFailed);
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
        sfxServer.Connect(serverIP, serverPort);
    }

    /// <summary>
    /// Only detaches handlers. The client object itself stays in place so that later calls on it
    /// still have a target.
    /// </summary>
    private void reset()
    {
        sfxServer.RemoveAllEventListeners();
    }

    public void takeUpdates()
    {
        Application.OpenURL("http://downloads.gamehost.example/unity/casino.apk");
        showupdates.SetActive(false);
    }

    /// <summary>
    /// For example, with htbt 6, if the last CHTBT arrived at 10:00:00, the first fixed step at or
    /// after 10:00:06 reloads the login screen.
    /// </summary>
    private void checkHeartBeat()
    {
        int diff = (int)(DateTime.Now - present).TotalSeconds;
        if (diff >= htbt)
        {
            reLoadLoginScreen();
        }
    }

    /// <summary>
    /// loginFlag is cleared first so the heartbeat check stops. The persistent object is then
    /// destroyed so that only the copy in scene 0 is left after the reload.
    /// </summary>
    public void reLoadLoginScreen()
    {
        loginFlag = false;
        sfxServer.Disconnect();
        reset();
        Destroy(gameObject);
        Application.LoadLevel(0);
    }
    void FixedUpdate()
    {
        if (loginFlag)
        {
            checkHeartBeat();
        }
        // While an update is pending, queued server events are not dispatched.
        if (!updateFlag)
        {
            sfxServer.ProcessEvents();
        }
    }
    private void OnConnection(BaseEvent evt)
    {
        // The SmartFox CONNECTION event reports whether the connection worked in its "success"
        // parameter.
        bIsConnected = (bool)evt.Params["success"];
        if (bIsConnected)
        {
            gamePlayState = true;
            errorLabel.text = "Connection Established..";
            SFSObject data = new SFSObject();
            data.PutUtfString("password", password.text);
            // Extra login data read on the server side. It carries the uitype and the client
            // build, which the server can reject with error code 28 (see OnLoginFailed).
            data.PutInt("uitype", uitype);
            data.PutInt("vexe", vexe);
            errorLabel.text = "Checking Entered Credentials..";
            // The user name is trimmed and lower-cased before it is sent, while the password text
            // is sent as typed.
            sfxServer.Send(new LoginRequest(userName.text.Trim().ToLower(), password.text, gameZone, data));
        }
        else
        {
            errorLabel.text = "Can't connect to server! \n Please check your Internet connection \n and Restart your application";
            gamePlayState = false;
            reset();
        }
    }

    private void OnConnectionLost(BaseEvent evt)
    {
        gamePlayState = false;
        reset();
    }
    private void OnConnectionRetry(BaseEvent evt)
    {
    }
    private void OnConnectionResume(BaseEvent evt)
    {
        gamePlayState = true;
    }
    /// <summary>
    /// The Disconnect call is wrapped in try so that a client that was never connected does not
    /// stop the reconnect. The connection is asynchronous, so after the short sleep the returned
    /// state usually reflects the previous attempt, not this one.
    /// </summary>
    public bool reconnect()
    {
        try
        {
            sfxServer.Disconnect();

        }
        catch (Exception)
        {
        }
        errorLabel.text = "Please Wait Establishing A Connection..";
        initEventsAndConnection();
        Thread.Sleep(15);
        return getGamePlayState;
    }

    public void LoginUser()
    {
        reconnect();
    }
    /// <summary>
    /// Stores the typed name as userID, asks for the chip balance and arms the heartbeat check by
    /// setting present and loginFlag.
    /// </summary>
    private void OnLogin(BaseEvent evt)
    {
        userID = userName.text;
        Player.SetPlayerName(userID);
        getChips();
        present = DateTime.Now;
        loginFlag = true;
    }

    /// <summary>
    /// The reply arrives as the "chips" extension response, which loads MainMenu when the balance
    /// is not negative.
    /// </summary>
    private void getChips()
    {
        try
        {
            sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
        }
        catch (Exception)
        {
        }

    }
    private void OnLoginFailed(BaseEvent evt)
    {

        string err = evt.Params["errorCode"].ToString();
        // Error code 28 leaves the handlers attached and only shows the version message. Every
        // other code removes them, so the next attempt must go through LoginUser again.
        if (err.Equals("28"))
        {
            errorLabel.text = "Please Use The Latest Version To Proceed";
        }
        else
        {
            errorLabel.text = "Login Failed: \n" + evt.Params["errorMessage"];
            reset();
        }
    }

    public void LeaveRoom(string roomname)
    {
        LeaveRoomRequest leaveRoomRequest = new LeaveRoomRequest(sfxServer.GetRoomByName(roomname));
        sfxServer.Send(leaveRoomRequest);
    }


    public void JoinGameRoom(string roomName)
    {
        sfxServer.Send(new JoinRoomRequest(roomName));
        currentRoomName = roomName;
    }


    /// <summary>
    /// The scene name stored is slotName, not roomName, so loadRooms and LastJoinRoom use the slot
    /// name from then on.
    /// </summary>
    public void JoinGameRoom(string roomName, string slotName)
    {
        sfxServer.Send(new JoinRoomRequest(roomName));
        currentRoomName = slotName;
    }

    /// <summary>
    /// Rejoins by whatever name JoinGameRoom last stored, which is the slot name if the
    /// two-argument overload was used.
    /// </summary>
    public void LastJoinRoom()
    {
        sfxServer.Send(new JoinRoomRequest(currentRoomName));
    }

    private void OnJoinRoom(BaseEvent evt)
    {
    }

    /// <summary>
    /// The current room name doubles as the Unity scene name to load.
    /// </summary>
    private void loadRooms()
    {
        Application.LoadLevel(currentRoomName);
    }
    private void OnJoinRoomFailed(BaseEvent evt)
    {

    }

    /// <summary>
    /// Every extension reply passes through here. cmd selects the branch and params carries the
    /// payload, which is assumed to be a non-null SFSObject.
    /// </summary>
    protected virtual void OnExtensionResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        ISFSObject dt = (SFSObject)evt.Params["params"];
        switch (cmd)
        {
            // Requires currentRoomName to have been set by JoinGameRoom first. In the
            // WheelOfRiches room the chips are nested under "userinfo", and in every other room
            // they sit at the top level beside an optional timer.
            case "LR":
                if (currentRoomName.Equals(wheelOfRiches))
                {
                    dRealChips = dt.GetSFSObject("userinfo").GetDouble("realchips");
                }
                else
                {
                    dRealChips = dt.GetDouble("realchips");
                    try
                    {
                        // timeValue takes the server's elapsed round time and st restarts, so
                        // local elapsed time is counted from the server's value. gametime and
                        // effectstime are read only when "gametime" is present.
                        if (dt.ContainsKey("timer"))
                        {
                            timeValue = dt.GetInt("timer");
                            initTimeFlag = true;
                            if (dt.ContainsKey("gametime"))
                            {
                                gametime = dt.GetInt("gametime");
                                effectstime = dt.GetInt("effectstime");
                            }
                            st = Stopwatch.StartNew();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                loadRooms();
                break;


            // The chip value is read but not stored. Reading it still matters, because if the key
            // is missing the read throws and the scene is not loaded.
            case "JOINROOM_RES":
                try
                {
                    double chipsInJoinRoom = dt.GetDouble("realchips");
                    loadRooms();
                }
                catch (Exception)
                {
                }
                break;
            // The server heartbeat: present is refreshed and an HTBT reply is sent, which keeps
            // checkHeartBeat from reloading.
            case "CHTBT":
                present = DateTime.Now;
                sfxServer.Send(new ExtensionRequest("HTBT", new SFSObject()));
                break;
            case "betdetails":
                break;
            case "refreshChips":
                dRealChips = dt.GetDouble("realchips");
                break;

            case "payoutdetails":
                // The payout data is forwarded only when the "aw" flag key exists, and the four
                // setters run before handlPayoutDetails.
                if (dt.ContainsKey("aw"))
                {
                    WheelGamesPayoutDetails.setAmwheel(dt.GetBool("aw"));
                    WheelGamesPayoutDetails.setWheeltype(dt.GetInt("wt"));
                    WheelGamesPayoutDetails.setInsidebets(dt.GetSFSObject("insideBets"));
                    WheelGamesPayoutDetails.setOutsidebets(dt.GetSFSObject("outsideBets"));
                    WheelGamesPayoutDetails.handlPayoutDetails();
                }
                break;
            case "chips":

                dRealChips = dt.GetDouble("realchips");
                // A non-negative balance leads to the main menu. This reply follows both the login
                // chip request and LeaveRoom().
                if (dRealChips >= 0)
                {
                    Application.LoadLevel("MainMenu");
                }
                break;

            case "TABLEINFO":
                break;
        }
    }

    /// <summary>
    /// The getter returns the stored id trimmed, and the setter stores it as given.
    /// </summary>
    public String TableId
    {
        get
        {
            return tid.Trim();
        }

        set
        {
            tid = value;
        }
    }
    public void OnApplicationQuit()
    {
        if (sfxServer.IsConnected)
        {
            sfxServer.Disconnect();
        }
    }

    /// <summary>
    /// Any exception during the request, such as no route or an HTTP error status that makes
    /// GetResponse throw, gives false.
    /// </summary>
    public bool netTest(string url)
    {
        try
        {
            WebRequest req = WebRequest.Create(url);
            WebResponse response = req.GetResponse();
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public bool networkTest()
    {
        string[] serverlist = new string[] { urltoping, urltoping2, urltoping3 };
        bool returnval = false;
        // Tries the three sites in order and stops at the first that answers. For example, if the
        // first fails and the second succeeds, i becomes 2, returnval becomes true and the third
        // site is never contacted. If all fail, the result is false.
        for (int i = 0; (i < serverlist.Count()) && (returnval == false); returnval = netTest(serverlist[i]), i++) ;
        return returnval;
    }

    /// <summary>
    /// Restores the login button once a site answers. When no site answers, the panel is left as it
    /// is.
    /// </summary>
    public void checkNowNet()
    {
        if (networkTest())
        {
            showupdates.SetActive(false);
            loginbutton.SetActive(true);
        }
    }
    /// <summary>
    /// Reads the remote XML up to the first build element named "vexe" (any letter case) and takes
    /// its version attribute. An unreachable file, bad XML or a missing element leaves
    /// remoteversion at -1, which is treated as no update. For example, a remote version of 371
    /// against vexe 370 sets updateFlag.
    /// </summary>
    private void checkUpdates()
    {
        bool buildFound = false;
        try
        {
            using (XmlReader reader = XmlReader.Create(xmlFileNamePath))
            {
                while (reader.Read() && !buildFound)
                {
                    if (reader.IsStartElement())
                    {
                        switch (reader.Name)
                        {
                            case "build":
                                string aname = reader["name"];
                                string aversion = reader["version"];
                                if (aname.Equals("vexe", StringComparison.OrdinalIgnoreCase))
                                {
                                    remoteversion = int.Parse(aversion);
                                    buildFound = true;
                                }
                                break;
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
            buildFound = false;
        }
        if ((remoteversion != vexe) && (remoteversion != -1))
        {
            updateFlag = true;
        }
    }

	/// <summary>
	/// Downloads the firstpass assembly first and the main assembly second into the folder of the
	/// running assembly. If either download fails, revertCopy restores both from the backup copies,
	/// so doCopy must already have made them.
	/// </summary>
	private void checkDownload ()
	{
		string appPath = string.Empty;
		try
		{           
			appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);            
		}
		catch (Exception)
		{           
		}
		try
		{
            if (getFile(appPath, "Assembly-CSharp-firstpass.dll"))
            {
                if (getFile(appPath, "Assembly-CSharp.dll"))
                {
                    updateslabel.text = "Successfully Updated Please Reopen the Application.";
                    quitapp.interactable = true;
                }
                else
                {
                    revertCopy();
                }
            }
            else
            {
                revertCopy();
            }
		}
		catch (Exception ex)
		{
            updateslabel.text = "ex:" + ex;
		}
	}
    void startNetworkChecker()
    {
        // The callback starts at once and repeats every 5000 ms on a thread-pool thread, not the
        // Unity main thread.
        t = new System.Threading.Timer(IsConnectedToInternet, null, 0, 5000);
    }
    /// <summary>
    /// Sets isConnectedToNet from a single ping with a 3 second timeout. Any exception or a status
    /// other than Success gives false.
    /// </summary>
    void IsConnectedToInternet(object state)
    {
        String host = "www.google.com";
        bool result = false;
        System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping();
        try
        {
            PingReply reply = p.Send(host, 3000);
            if (reply.Status == IPStatus.Success)
            {
                result = true;
            }

        }
        catch (Exception) { }
        isConnectedToNet = result;
    }
    public void quitApp()
    {
        OnApplicationQuit();
        Application.Quit();
    }

    /// <summary>
    /// Makes the backup copies that revertCopy later restores, overwriting any older backups. It
    /// returns false if either copy throws.
    /// </summary>
    private bool doCopy()
    {
        bool resss = true;
        try
        {
            string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            File.Copy(appPath + "/Assembly-CSharp.dll", appPath + "/Assembly-CSharpcopy.dll", true);
            File.Copy(appPath + "/Assembly-CSharp-firstpass.dll", appPath + "/Assembly-CSharp-firstpasscopy.dll", true);
        }
        catch (Exception)
        {
            resss = false;
        }
        return resss;
    }

    /// <summary>
    /// Copies both backups back over the live assemblies. It returns false if a backup is missing
    /// or a copy throws.
    /// </summary>
    private bool revertCopy()
    {
        bool resss = true;
        try
        {
            string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            File.Copy(appPath + "/Assembly-CSharpcopy.dll", appPath + "/Assembly-CSharp.dll", true);
            File.Copy(appPath + "/Assembly-CSharp-firstpasscopy.dll", appPath + "/Assembly-CSharp-firstpass.dll", true);
        }
        catch (Exception)
        {
            resss = false;
        }
        return resss;
    }
    /// <summary>
    /// A coroutine that waits 2 seconds, downloads the main assembly and then quits the application
    /// whatever the download result was.
    /// </summary>
    private System.Collections.IEnumerator get1(string appPath)
    {
        errorLabel.text = "50% updation done.......";
        yield return new WaitForSeconds(2f);
        getFile(appPath, "Assembly-CSharp.dll");
        errorLabel.text = "Updation done please reopen the application";
        Application.Quit();
    }
    private System.Collections.IEnumerator get2(string appPath)
    {
        yield return new WaitForSeconds(2f);
        getFile(appPath, "Assembly-CSharp-firstpass.dll");

    }
    /// <summary>
    /// A first request is made only to read ContentLength, and the buffer is sized to it. If the
    /// server reports no length (-1), allocating the buffer throws and the method returns false.
    /// The file is then streamed to disk in chunks of that buffer size. For example, with a size of
    /// 1000, after 400 bytes the percentage is 40.
    /// </summary>
    private bool getFile(string appPath, string file)
    {
        bool res = true;
        try
        {
            string url = "https://downloads.gamehost.example/unity3d/" + file;
            string path = appPath + "/" + file;
            var uri = new Uri(url);
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(uri);
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            response.Close();
            Int64 iSize = response.ContentLength;
            Int64 iRunningByteTotal = 0;
            using (WebClient client = new WebClient())
            {
                using (System.IO.Stream streamRemote = client.OpenRead(new Uri(url)))
                {
                    using (Stream streamLocal = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        int iByteSize = 0;
                        byte[] byteBuffer = new byte[iSize];
                        while ((iByteSize = streamRemote.Read(byteBuffer, 0, byteBuffer.Length)) > 0)
                        {
                            streamLocal.Write(byteBuffer, 0, iByteSize);
                            iRunningByteTotal += iByteSize;

                            double dIndex = (double)(iRunningByteTotal);
                            double dTotal = (double)byteBuffer.Length;
                            double dProgressPercentage = (dIndex / dTotal);
                            int iProgressPercentage = (int)(dProgressPercentage * 100);
                        }
                        streamLocal.Close();
                    }
                    streamRemote.Close();
                }
            }
        }
        catch (Exception)
        {
            res = false;
        }
        return res;
    }
    #endregion

    /// <summary>
    /// Both requests go to the extension of the room joined last, so they must follow a successful
    /// room join.
    /// </summary>
    public void OnPostInitGame()
    {
        RequestBetDetails();
        RequestPayoutDetails();
    }
    public void RequestBetDetails()
    {
        sfxServer.Send(new ExtensionRequest("BETDETAILS_REQ", new SFSObject(), sfxServer.LastJoinedRoom));
    }
    public void RequestPayoutDetails()
    {
        sfxServer.Send(new ExtensionRequest("PAYOUTDETAILS_REQ", new SFSObject(), sfxServer.LastJoinedRoom));
    }

    /// <summary>
    /// Sends the given bet array under the key "MDOS" with the command "MD" to the room joined
    /// last.
    /// </summary>
    public void SendBetDetails(SFSArray bets)
    {
        SFSObject so = new SFSObject();
        so.PutSFSArray("MDOS", bets);
        sfxServer.Send(new ExtensionRequest("MD", so, sfxServer.LastJoinedRoom));
    }

    /// <summary>
    /// Leaves the room joined last and then asks for the chips, whose reply loads MainMenu.
    /// </summary>
    public void LeaveRoom()
    {
        sfxServer.Send(new LeaveRoomRequest());
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
    }

    /// <summary>
    /// A debug helper that logs the command and its keys and then walks the payload. A null payload
    /// is logged and nothing more is done.
    /// </summary>
    public static void CheckServerResponse(BaseEvent e)
    {
        string command = (string)e.Params["cmd"];
        ISFSObject dat = (SFSObject)e.Params["params"];

        if (dat == null)
        {
            UnityEngine.Debug.Log("No SFS object exist: " + command);
            return;
        }
        UnityEngine.Debug.Log("Command: " + command + " | Keys: " + dat.GetKeys());

        CheckSFSObject(dat);
    }

    /// <summary>
    /// Walks each key of the object; the number in the log messages counts from 1. Nested objects
    /// are visited recursively, and each element of an SFSArray is read as an SFSObject and visited
    /// too. An exception on one key is logged as a warning and the walk moves on to the next key.
    /// </summary>
    public static void CheckSFSObject(ISFSObject dataObj)
    {
        string[] keys = dataObj.GetKeys();
        for (int i = 0; i < keys.Length; i++)
        {
            int keyNo = i + 1;
            var obj = dataObj.GetClass(keys[i]);
            Type type = obj.GetType();

            try
            {
                if (type == typeof(int[]))
                {
                    int[] value = dataObj.GetIntArray(keys[i]);
                    var strValues = value.Select(x => x.ToString()).ToArray();
                    obj = string.Join(", ", strValues);
                }
                else if (type == typeof(double[]))
                {
                    double[] value = dataObj.GetDoubleArray(keys[i]);
                    var strValues = value.Select(x => x.ToString()).ToArray();
                    obj = string.Join(", ", strValues);
                }
                else if (type == typeof(string[]))
                {
                    string[] value = dataObj.GetUtfStringArray(keys[i]);
                    obj = string.Join(", ", value);
                }
                else if (type == typeof(SFSObject))
                {
                    CheckSFSObject(((SFSObject)dataObj.GetSFSObject(keys[i])));
                }
                else if (type == typeof(SFSArray))
                {
                    var sfsArrObj = dataObj.GetSFSArray(keys[i]);
                    UnityEngine.Debug.Log("KEY " + keyNo + ": " + keys[i] + " | TYPE: " + type + " | Keys: " + sfsArrObj.Count);
                    for (int j = 0; j < sfsArrObj.Count; j++)
                    {
                        ISFSObject element = sfsArrObj.GetSFSObject(j);
                        CheckSFSObject(element);
                    }
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("Server Response: " + e.Message);
            }
        }
    }

}
