// Plain stand-in for the SmartFoxServer 2X game server: one client connection and the user logged in on it.
using System;
using System.Net.Sockets;
using Sfs2X.Entities.Data;
using Sfs2X.Wire;

namespace GameServer
{
	public class Session
	{
		readonly TcpClient client;
		readonly NetworkStream stream;

		internal Session(Server server, int id, TcpClient client)
		{
			Server = server; Id = id; this.client = client; stream = client.GetStream();
		}

		public Server Server { get; private set; }
		public int Id { get; private set; }
		public string Name { get; internal set; }
		public RoomHandler Room { get; internal set; }
		public bool LoggedIn { get { return Name != null; } }
		public DateTime LastHeartbeat { get; internal set; }

		public double Balance
		{
			get { return Server.GetBalance(Name); }
			set { Server.SetBalance(Name, value); }
		}

		// Sends an extension response (EXTENSION_RESPONSE on the client).
		public void Send(string cmd, ISFSObject data)
		{
			var msg = new SFSObject();
			msg.PutUtfString("a", "ext");
			msg.PutUtfString("cmd", cmd);
			msg.PutSFSObject("params", data ?? new SFSObject());
			if (cmd != "CHTBT" || Server.LogHeartbeats) Server.Log(Name + " <- " + cmd + " " + data);
			SendMessage(msg);
		}

		internal void SendMessage(SFSObject msg)
		{
			try { lock (stream) Codec.WriteFrame(stream, msg); }
			catch (Exception) { Close(); }
		}

		internal SFSObject Read() { return Codec.ReadFrame(stream); }

		internal void Close() { client.Close(); }
	}
}
