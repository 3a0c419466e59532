// Plain stand-in for the SmartFoxServer 2X game server: zone "checkingserver", logins, balances, heartbeat, rooms and commands.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
	public class Server
	{
		public const string Zone = "checkingserver";

		// Settings: set them before Start (Version, RoundOffset and LogHeartbeats may change at any time).
		public int Port { get; set; } = 9933;
		public int HttpPort { get; set; } = 9934;
		public bool HttpAtStart { get; set; } = true;
		public int Seed { get; set; } = 1;
		public double StartBalance { get; set; } = 10000;
		public double HeartbeatSeconds { get; set; } = 2;
		public int Version { get; set; } = 370;
		public double RoundOffset { get; set; }
		public bool LogHeartbeats { get; set; }
		public TextWriter Output { get; set; } = Console.Out;

		// All game state is guarded by this lock; room handlers are called while holding it.
		public readonly object Sync = new object();
		public Random Random { get; private set; }
		public double RoundClock { get { return clock.Elapsed.TotalSeconds + RoundOffset; } }
		public bool HttpRunning { get { lock (Sync) return http != null; } }
		public IEnumerable<RoomHandler> Rooms { get { return rooms.Values; } }

		readonly Dictionary<string, RoomHandler> rooms = new Dictionary<string, RoomHandler>();
		readonly Dictionary<string, double> balances = new Dictionary<string, double>();
		readonly List<Session> sessions = new List<Session>();
		readonly Stopwatch clock = new Stopwatch();
		readonly object logLock = new object();
		TcpListener listener;
		Http http;
		Timer heartbeat;
		int nextSession;

		public void Start()
		{
			Random = new Random(Seed);
			LoadRooms();
			listener = new TcpListener(IPAddress.Loopback, Port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			clock.Restart();
			new Thread(Accept) { IsBackground = true, Name = "game accept" }.Start();
			int ms = HeartbeatSeconds > 0 ? (int)(HeartbeatSeconds * 1000) : Timeout.Infinite;
			heartbeat = new Timer(_ => Heartbeat(), null, ms, ms);
			Log("listening on 127.0.0.1:" + Port + ", zone " + Zone + ", " + rooms.Count + " rooms, seed " + Seed);
			if (HttpAtStart) StartHttp();
		}

		public void Stop()
		{
			StopHttp();
			if (heartbeat != null) heartbeat.Dispose();
			if (listener != null) listener.Stop();
			lock (Sync)
			{
				foreach (Session s in sessions) s.Close();
				sessions.Clear();
			}
			Log("stopped");
		}

		public void StartHttp()
		{
			lock (Sync)
			{
				if (http != null) return;
				http = new Http(this, HttpPort);
				HttpPort = http.Port;
			}
			Log("http on 127.0.0.1:" + HttpPort);
		}

		public void StopHttp()
		{
			lock (Sync)
			{
				if (http == null) return;
				http.Stop();
				http = null;
			}
			Log("http off");
		}

		void LoadRooms()
		{
			rooms.Clear();
			var types = new Dictionary<string, Type>();
			foreach (Type t in typeof(Server).Assembly.GetTypes())
				foreach (RoomAttribute a in t.GetCustomAttributes(typeof(RoomAttribute), false))
					foreach (string n in a.Names) types[n] = t;
			var names = RoomList.Lobby.Select(e => e.Name).Concat(types.Keys).Distinct().ToList();
			foreach (string name in names)
			{
				Type t;
				var h = types.TryGetValue(name, out t) ? (RoomHandler)Activator.CreateInstance(t) : new RoomHandler();
				h.Server = this; h.Name = name; h.Id = rooms.Count + 1;
				RoomList.Entry e = RoomList.Lobby.FirstOrDefault(x => x.Name == name);
				if (e != null) { h.RoundSeconds = e.RoundSeconds; h.GameTime = e.GameTime; h.EffectsTime = e.EffectsTime; }
				h.Init();
				rooms[name] = h;
			}
		}

		public RoomHandler GetRoom(string name)
		{
			RoomHandler h;
			return name != null && rooms.TryGetValue(name, out h) ? h : null;
		}

		public IEnumerable<Session> SessionsIn(RoomHandler room)
		{
			lock (Sync) return sessions.Where(s => s.Room == room).ToList();
		}

		public IEnumerable<Session> SessionsOf(string user)
		{
			lock (Sync) return sessions.Where(s => s.Name == user).ToList();
		}

		public double GetBalance(string user)
		{
			lock (Sync)
			{
				double b;
				return balances.TryGetValue(user, out b) ? b : StartBalance;
			}
		}

		public void SetBalance(string user, double amount) { lock (Sync) balances[user] = amount; }

		// Adds amount to the user's balance and pushes "refreshChips" to each of the user's connections.
		public double Refresh(string user, double amount)
		{
			lock (Sync)
			{
				double b = GetBalance(user) + amount;
				SetBalance(user, b);
				var p = new SFSObject();
				p.PutDouble("realchips", b);
				p.PutDouble("refreshAmount", amount);
				var to = SessionsOf(user).ToList();
				Log("refresh " + user + " " + Num(amount) + " -> " + Num(b) + " (" + to.Count + " connection(s))");
				foreach (Session s in to) s.Send("refreshChips", p);
				return b;
			}
		}

		public void Log(string line)
		{
			lock (logLock) { Output.WriteLine(line); Output.Flush(); }
		}

		static string Num(double d) { return d.ToString(CultureInfo.InvariantCulture); }

		// One command of the console: refresh USER AMOUNT, http on|off, version N, offset SECONDS, quit. Returns false on quit.
		public bool Command(string line)
		{
			string[] w = (line ?? "").Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return true;
			double d; int n;
			switch (w[0])
			{
				case "quit": return false;
				case "refresh":
					if (w.Length == 3 && double.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out d)) Refresh(w[1], d);
					else Log("usage: refresh USER AMOUNT");
					break;
				case "http":
					if (w.Length == 2 && w[1] == "on") StartHttp();
					else if (w.Length == 2 && w[1] == "off") StopHttp();
					else Log("usage: http on|off");
					break;
				case "version":
					if (w.Length == 2 && int.TryParse(w[1], out n)) { Version = n; Log("version " + n); }
					else Log("usage: version N");
					break;
				case "offset":
					if (w.Length == 2 && double.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out d)) { RoundOffset = d; Log("round offset " + Num(d)); }
					else Log("usage: offset SECONDS");
					break;
				default:
					Log("unknown command: " + line.Trim());
					break;
			}
			return true;
		}

		void Accept()
		{
			while (true)
			{
				TcpClient c;
				try { c = listener.AcceptTcpClient(); }
				catch (Exception) { return; }
				Session s;
				lock (Sync) { s = new Session(this, ++nextSession, c); sessions.Add(s); }
				Log("connection " + s.Id);
				new Thread(() => Serve(s)) { IsBackground = true, Name = "session " + s.Id }.Start();
			}
		}

		void Serve(Session s)
		{
			try
			{
				SFSObject msg;
				while ((msg = s.Read()) != null)
					lock (Sync)
					{
						try { Handle(s, msg); }
						catch (Exception e) when (!(e is IOException || e is SocketException || e is ObjectDisposedException)) { Log("error on " + msg + ": " + e); }
					}
			}
			catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidDataException) { }
			lock (Sync)
			{
				if (s.Room != null) s.Room.OnLeave(s);
				s.Room = null;
				sessions.Remove(s);
			}
			s.Close();
			Log("connection " + s.Id + " closed" + (s.LoggedIn ? " (" + s.Name + ")" : ""));
		}

		void Heartbeat()
		{
			lock (Sync)
				foreach (Session s in sessions.ToArray())
					if (s.LoggedIn) s.Send("CHTBT", new SFSObject());
		}

		void Handle(Session s, SFSObject msg)
		{
			switch (msg.GetUtfString("a"))
			{
				case "login": Login(s, msg.GetUtfString("user"), msg.GetUtfString("zone"), msg.GetSFSObject("params")); break;
				case "join": Join(s, msg.GetUtfString("room")); break;
				case "leave": Leave(s); break;
				case "ext": Extension(s, msg.GetUtfString("cmd"), msg.GetSFSObject("params"), msg.GetInt("room")); break;
				default: Log("connection " + s.Id + ": unknown message " + msg); break;
			}
		}

		void Login(Session s, string user, string zone, ISFSObject data)
		{
			string error = null;
			int code = 0;
			// A blank user name is refused here with code 3, while SmartFoxServer 2X can log it in
			// as a guest with a generated name when the zone allows guest users.
			if (zone != Zone) { code = 2; error = "Zone " + zone + " does not exist"; }
			else if (string.IsNullOrWhiteSpace(user)) { code = 3; error = "User name is empty"; }
			else if (s.LoggedIn) { code = 6; error = "Already logged in"; }
			if (error != null)
			{
				Log("login refused: '" + user + "' zone " + zone + ": " + error);
				var err = new SFSObject();
				err.PutUtfString("a", "loginError"); err.PutInt("code", code); err.PutUtfString("message", error);
				s.SendMessage(err);
				return;
			}
			s.Name = user;
			s.LastHeartbeat = DateTime.Now;
			if (!balances.ContainsKey(user)) balances[user] = StartBalance;
			Log("login " + user + " (connection " + s.Id + ", balance " + Num(s.Balance) + ") " + data);
			var ok = new SFSObject();
			ok.PutUtfString("a", "login"); ok.PutInt("id", s.Id); ok.PutUtfString("user", user);
			var list = new SFSArray();
			foreach (RoomHandler h in rooms.Values)
			{
				var r = new SFSObject();
				r.PutInt("id", h.Id); r.PutUtfString("name", h.Name);
				list.AddSFSObject(r);
			}
			ok.PutSFSArray("rooms", list);
			ok.PutSFSObject("data", new SFSObject());
			s.SendMessage(ok);
		}

		void Join(Session s, string name)
		{
			RoomHandler h = GetRoom(name);
			if (!s.LoggedIn || h == null)
			{
				string error = !s.LoggedIn ? "Not logged in" : "Room " + name + " does not exist";
				Log("join refused: " + (s.Name ?? "connection " + s.Id) + " " + name + ": " + error);
				var err = new SFSObject();
				err.PutUtfString("a", "joinError"); err.PutInt("code", 19); err.PutUtfString("message", error);
				s.SendMessage(err);
				return;
			}
			if (s.Room != null) Leave(s);
			s.Room = h;
			Log("join " + s.Name + " " + h.Name + (h.IsTimerRoom ? " (" + h.SecondsIntoRound + " s into the round)" : ""));
			var ok = new SFSObject();
			ok.PutUtfString("a", "join"); ok.PutInt("id", h.Id); ok.PutUtfString("name", h.Name);
			s.SendMessage(ok);
			s.Send("LR", h.JoinReply(s));
		}

		void Leave(Session s)
		{
			if (s.Room == null) { Log("leave " + s.Name + ": in no room"); return; }
			RoomHandler h = s.Room;
			h.OnLeave(s);
			s.Room = null;
			Log("leave " + s.Name + " " + h.Name);
			var m = new SFSObject();
			m.PutUtfString("a", "left"); m.PutInt("id", h.Id);
			s.SendMessage(m);
		}

		void Extension(Session s, string cmd, ISFSObject data, int roomId)
		{
			if (!s.LoggedIn) { Log("connection " + s.Id + ": " + cmd + " before login, ignored"); return; }
			if (cmd == "HTBT")
			{
				s.LastHeartbeat = DateTime.Now;
				if (LogHeartbeats) Log(s.Name + " -> HTBT");
				return;
			}
			Log(s.Name + " -> " + cmd + " " + data + (roomId >= 0 ? " (room " + roomId + ")" : ""));
			if (roomId >= 0)
			{
				if (s.Room != null && s.Room.Id == roomId) s.Room.OnRequest(s, cmd, data);
				else Log(s.Name + ": " + cmd + " for room " + roomId + " but not in it, ignored");
				return;
			}
			if (cmd == "getchips")
			{
				var p = new SFSObject();
				p.PutDouble("realchips", s.Balance);
				s.Send("chips", p);
			}
			else Log(s.Name + ": unknown zone command " + cmd);
		}
	}
}
