// Stand-in for the SmartFox client library: Sfs2X.Core.BaseEvent, SFSEvent and EventListenerDelegate.
using System.Collections.Generic;

namespace Sfs2X.Core
{
	public delegate void EventListenerDelegate(BaseEvent evt);

	public class BaseEvent
	{
		public BaseEvent(string type, IDictionary<string, object> args)
		{
			Type = type;
			Params = args ?? new Dictionary<string, object>();
		}

		public string Type { get; private set; }
		public IDictionary<string, object> Params { get; private set; }

		public override string ToString() { return Type; }
	}

	public class SFSEvent : BaseEvent
	{
		/// <summary>
		/// Only these event types exist here; the library's SFSEvent declares many more, such as
		/// PUBLIC_MESSAGE and ROOM_ADD.
		/// </summary>
		public const string CONNECTION = "connection";
		public const string CONNECTION_LOST = "connectionLost";
		public const string CONNECTION_RETRY = "connectionRetry";
		public const string CONNECTION_RESUME = "connectionResume";
		public const string LOGIN = "login";
		public const string LOGIN_ERROR = "loginError";
		public const string ROOM_JOIN = "roomJoin";
		public const string ROOM_JOIN_ERROR = "roomJoinError";
		public const string EXTENSION_RESPONSE = "extensionResponse";

		public SFSEvent(string type, IDictionary<string, object> args) : base(type, args) { }
	}
}
