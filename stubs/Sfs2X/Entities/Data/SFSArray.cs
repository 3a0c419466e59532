// Stand-in for the SmartFox client library: Sfs2X.Entities.Data.ISFSArray and SFSArray (an ordered list of typed values).
using System.Collections;
using System.Collections.Generic;

namespace Sfs2X.Entities.Data
{
	/// <summary>
	/// Handles object elements only; the library's ISFSArray also offers typed methods like GetInt
	/// and AddBool.
	/// </summary>
	public interface ISFSArray : IEnumerable
	{
		int Size();
		int Count { get; }
		ISFSObject GetSFSObject(int index);
		void AddSFSObject(ISFSObject val);
		void RemoveElementAt(int index);
	}

	public class SFSArray : ISFSArray
	{
		readonly List<object> data = new List<object>();

		internal void Add(object val) { data.Add(val); }

		public int Size() { return data.Count; }
		public int Count { get { return data.Count; } }
		public ISFSObject GetSFSObject(int index) { return (ISFSObject)data[index]; }
		public void AddSFSObject(ISFSObject val) { data.Add(val); }
		public void RemoveElementAt(int index) { data.RemoveAt(index); }
		public IEnumerator GetEnumerator() { return data.GetEnumerator(); }

		public override string ToString()
		{
			var parts = new List<string>();
			foreach (object e in data) parts.Add(SFSObject.Show(e));
			return "[" + string.Join(", ", parts) + "]";
		}
	}
}
