// Stand-in for the SmartFox client library: Sfs2X.SmartFox, the connection to the game server over TCP.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Wire;

namespace Sfs2X
{
	// Every event is queued by the reader thread and delivered only by ProcessEvents, on the caller's thread.
	public class SmartFox
	{
		/// <summary>
		/// Unlike the SmartFox library, this client reaches only a loopback port, speaks the Codec
		/// frame format, and raises just the connection, login, join and extension events and their
		/// error and lost events.
		/// </summary>
		readonly object sync = new object();
		readonly Queue<BaseEvent> queue = new Queue<BaseEvent>();
		readonly Dictionary<string, EventListenerDelegate> listeners = new Dictionary<string, EventListenerDelegate>();
		readonly Dictionary<int, Room> rooms = new Dictionary<int, Room>();
		TcpClient client;
		NetworkStream stream;
		bool connected;
		int generation;

		public SmartFox() : this(false) { }
		public SmartFox(bool debug) { Debug = debug; ThreadSafeMode = true; }

		public bool Debug { get; set; }
		/// <summary>
		/// Stored but never read: events are always queued for ProcessEvents, unlike the library,
		/// which dispatches them on its own thread when this is false.
		/// </summary>
		public bool ThreadSafeMode { get; set; }
		public bool IsConnected { get { lock (sync) return connected; } }
		public Room LastJoinedRoom { get { lock (sync) return lastJoinedRoom; } }
		Room lastJoinedRoom;

		public Room GetRoomByName(string name)
		{
			lock (sync)
				foreach (Room r in rooms.Values)
					if (r.Name == name) return r;
			return null;
		}

		public void Connect(string host, int port)
		{
			int gen;
			lock (sync)
			{
				if (client != null) return;
				client = new TcpClient(AddressFamily.InterNetwork);
				gen = ++generation;
			}
			TcpClient c = client;
			new Thread(() => Run(c, gen, host, port)) { IsBackground = true, Name = "Sfs2X reader" }.Start();
		}

		void Run(TcpClient c, int gen, string host, int port)
		{
			try
			{
				if (host != "127.0.0.1" && host != "localhost") throw new SocketException((int)SocketError.HostNotFound);
				c.Connect(IPAddress.Loopback, port);
				lock (sync)
				{
					if (gen != generation) { c.Close(); return; }
					stream = c.GetStream();
					connected = true;
				}
				Raise(SFSEvent.CONNECTION, "success", true);
			}
			catch (Exception e)
			{
				c.Close();
				lock (sync)
				{
					if (gen != generation) return;
					client = null;
				}
				Log("connect failed: " + e.Message);
				Raise(SFSEvent.CONNECTION, "success", false);
				return;
			}
			try
			{
				SFSObject msg;
				while ((msg = Codec.ReadFrame(c.GetStream())) != null)
				{
					lock (sync) if (gen != generation) return;
					Receive(msg);
				}
			}
			catch (Exception) { }
			lock (sync)
			{
				if (gen != generation) return;
				Drop();
			}
			Log("connection lost");
			Raise(SFSEvent.CONNECTION_LOST, "reason", "unknown");
		}

		void Drop()
		{
			connected = false;
			if (client != null) client.Close();
			client = null;
			stream = null;
			lastJoinedRoom = null;
			rooms.Clear();
		}

		void Receive(SFSObject msg)
		{
			switch (msg.GetUtfString("a"))
			{
				case "login":
					var user = new User(msg.GetInt("id"), msg.GetUtfString("user"));
					lock (sync)
					{
						rooms.Clear();
						ISFSArray list = msg.GetSFSArray("rooms");
						for (int i = 0; i < list.Count; i++)
						{
							ISFSObject r = list.GetSFSObject(i);
							rooms[r.GetInt("id")] = new Room(r.GetInt("id"), r.GetUtfString("name"));
						}
					}
					Raise(SFSEvent.LOGIN, "user", user, "data", msg.GetSFSObject("data"));
					break;
				case "loginError":
					Raise(SFSEvent.LOGIN_ERROR, "errorCode", (short)msg.GetInt("code"), "errorMessage", msg.GetUtfString("message"));
					break;
				case "join":
					Room room;
					lock (sync)
					{
						int id = msg.GetInt("id");
						if (!rooms.TryGetValue(id, out room)) rooms[id] = room = new Room(id, msg.GetUtfString("name"));
						lastJoinedRoom = room;
					}
					Raise(SFSEvent.ROOM_JOIN, "room", room);
					break;
				case "joinError":
					Raise(SFSEvent.ROOM_JOIN_ERROR, "errorCode", (short)msg.GetInt("code"), "errorMessage", msg.GetUtfString("message"));
					break;
				case "left":
					lock (sync)
						if (lastJoinedRoom != null && lastJoinedRoom.Id == msg.GetInt("id")) lastJoinedRoom = null;
					break;
				case "ext":
					Raise(SFSEvent.EXTENSION_RESPONSE, "cmd", msg.GetUtfString("cmd"), "params", (SFSObject)msg.GetSFSObject("params"));
					break;
			}
		}

		void Raise(string type, params object[] kv)
		{
			var args = new Dictionary<string, object>();
			for (int i = 0; i + 1 < kv.Length; i += 2) args[(string)kv[i]] = kv[i + 1];
			lock (sync) queue.Enqueue(new SFSEvent(type, args));
		}

		public void Disconnect()
		{
			bool was;
			lock (sync)
			{
				was = connected;
				generation++;
				Drop();
			}
			if (was) Raise(SFSEvent.CONNECTION_LOST, "reason", "manual");
		}

		public void Send(IRequest request)
		{
			SFSObject msg = request.Message;
			NetworkStream s;
			lock (sync) s = stream;
			if (s == null) { Log("not connected, request dropped: " + msg); return; }
			try { lock (s) Codec.WriteFrame(s, msg); }
			catch (Exception e) { Log("send failed: " + e.Message); }
		}

		public void AddEventListener(string eventType, EventListenerDelegate listener)
		{
			lock (sync)
			{
				EventListenerDelegate d;
				listeners.TryGetValue(eventType, out d);
				listeners[eventType] = d + listener;
			}
		}

		public void RemoveEventListener(string eventType, EventListenerDelegate listener)
		{
			lock (sync)
			{
				EventListenerDelegate d;
				if (listeners.TryGetValue(eventType, out d)) listeners[eventType] = d - listener;
			}
		}

		public void RemoveAllEventListeners() { lock (sync) listeners.Clear(); }

		public void ProcessEvents()
		{
			while (true)
			{
				BaseEvent e;
				EventListenerDelegate d;
				lock (sync)
				{
					if (queue.Count == 0) return;
					e = queue.Dequeue();
					listeners.TryGetValue(e.Type, out d);
				}
				if (d == null) continue;
				d(e);
			}
		}

		void Log(string line) { if (Debug) Console.WriteLine("[Sfs2X] " + line); }
	}
}
