// Stand-in for the SmartFox client library: Sfs2X.Entities.Room and User (what the server tells the client about them).
namespace Sfs2X.Entities
{
	public class Room
	{
		public Room(int id, string name) { Id = id; Name = name; }
		public int Id { get; private set; }
		public string Name { get; private set; }
		public override string ToString() { return "[Room: " + Name + ", Id: " + Id + "]"; }
	}

	public class User
	{
		public User(int id, string name) { Id = id; Name = name; }
		public int Id { get; private set; }
		public string Name { get; private set; }
		public override string ToString() { return "[User: " + Name + ", Id: " + Id + "]"; }
	}
}
