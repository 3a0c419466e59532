// Stand-in for the SmartFox client library: Sfs2X.Requests (IRequest and the login, join, leave and extension requests).
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace Sfs2X.Requests
{
	public interface IRequest
	{
		SFSObject Message { get; }
	}

	public abstract class BaseRequest : IRequest
	{
		protected BaseRequest(string action) { Message = new SFSObject(); Message.PutUtfString("a", action); }
		public SFSObject Message { get; private set; }
	}

	public class LoginRequest : BaseRequest
	{
		public LoginRequest(string userName, string password, string zoneName, ISFSObject parameters) : base("login")
		{
			Message.PutUtfString("user", userName ?? "");
			Message.PutUtfString("pass", password ?? "");
			Message.PutUtfString("zone", zoneName ?? "");
			Message.PutSFSObject("params", parameters ?? new SFSObject());
		}
	}

	public class JoinRoomRequest : BaseRequest
	{
		public JoinRoomRequest(string roomName) : base("join") { Message.PutUtfString("room", roomName ?? ""); }
	}

	public class LeaveRoomRequest : BaseRequest
	{
		public LeaveRoomRequest() : this(null) { }
		public LeaveRoomRequest(Room room) : base("leave") { Message.PutInt("room", room == null ? -1 : room.Id); }
	}

	public class ExtensionRequest : BaseRequest
	{
		public ExtensionRequest(string extCmd, ISFSObject parameters) : this(extCmd, parameters, null) { }
		public ExtensionRequest(string extCmd, ISFSObject parameters, Room room) : base("ext")
		{
			Message.PutUtfString("cmd", extCmd);
			Message.PutSFSObject("params", parameters ?? new SFSObject());
			Message.PutInt("room", room == null ? -1 : room.Id);
		}
	}
}
