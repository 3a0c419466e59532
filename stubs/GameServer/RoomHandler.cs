// Plain stand-in for the SmartFoxServer 2X game server: the per-room handler that each game family derives from.
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

namespace GameServer
{
	// Marks a RoomHandler subclass as the handler of the named rooms; the server finds it by reflection at Start.
	[AttributeUsage(AttributeTargets.Class)]
	public class RoomAttribute : Attribute
	{
		public RoomAttribute(params string[] names) { Names = names; }
		public string[] Names { get; private set; }
	}

	// One instance per room. The server calls its methods under Server.Sync, so a handler needs no locking of its own.
	public class RoomHandler
	{
		public Server Server { get; internal set; }
		public string Name { get; internal set; }
		public int Id { get; internal set; }
		public int RoundSeconds { get; set; }
		public int GameTime { get; set; }
		public int EffectsTime { get; set; }

		public bool IsTimerRoom { get { return RoundSeconds > 0; } }
		public int SecondsIntoRound { get { return IsTimerRoom ? (int)(Server.RoundClock % RoundSeconds) : 0; } }
		public IEnumerable<Session> Players { get { return Server.SessionsIn(this); } }

		public virtual void Init() { }

		// The "LR" reply that follows ROOM_JOIN.
		public virtual SFSObject JoinReply(Session s)
		{
			var lr = new SFSObject();
			lr.PutDouble("realchips", s.Balance);
			if (IsTimerRoom)
			{
				lr.PutInt("timer", SecondsIntoRound);
				if (GameTime > 0) { lr.PutInt("gametime", GameTime); lr.PutInt("effectstime", EffectsTime); }
			}
			return lr;
		}

		public virtual void OnRequest(Session s, string cmd, ISFSObject data)
		{
			Server.Log(s.Name + " in " + Name + ": no handler for " + cmd);
		}

		public virtual void OnLeave(Session s) { }
	}
}
