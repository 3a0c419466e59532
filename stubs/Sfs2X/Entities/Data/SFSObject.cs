// Stand-in for the SmartFox client library: Sfs2X.Entities.Data.ISFSObject and SFSObject (typed values by key).
using System.Collections.Generic;
using System.Text;

namespace Sfs2X.Entities.Data
{
	/// <summary>
	/// This declares only part of the library's ISFSObject, which also has byte, short and float
	/// accessors, IsNull and PutNull, RemoveElement, and dump and binary methods such as GetDump
	/// and ToBinary.
	/// </summary>
	public interface ISFSObject
	{
		bool ContainsKey(string key);
		string[] GetKeys();
		int Size();
		object GetClass(string key);
		bool GetBool(string key);
		int GetInt(string key);
		long GetLong(string key);
		double GetDouble(string key);
		string GetUtfString(string key);
		int[] GetIntArray(string key);
		double[] GetDoubleArray(string key);
		string[] GetUtfStringArray(string key);
		ISFSObject GetSFSObject(string key);
		ISFSArray GetSFSArray(string key);
		void PutBool(string key, bool val);
		void PutInt(string key, int val);
		void PutLong(string key, long val);
		void PutDouble(string key, double val);
		void PutUtfString(string key, string val);
		void PutIntArray(string key, int[] val);
		void PutDoubleArray(string key, double[] val);
		void PutUtfStringArray(string key, string[] val);
		void PutSFSObject(string key, ISFSObject val);
		void PutSFSArray(string key, ISFSArray val);
	}

	// As in the real client, a missing key reads as null: reference types give null, value types throw NullReferenceException,
	// and a value of another type throws InvalidCastException.
	public class SFSObject : ISFSObject
	{
		readonly Dictionary<string, object> data = new Dictionary<string, object>();

		internal void Set(string key, object val) { data[key] = val; }
		object Get(string key) { object v; return data.TryGetValue(key, out v) ? v : null; }

		public bool ContainsKey(string key) { return data.ContainsKey(key); }
		public string[] GetKeys() { return new List<string>(data.Keys).ToArray(); }
		public int Size() { return data.Count; }
		public object GetClass(string key) { return Get(key); }
		public bool GetBool(string key) { return (bool)Get(key); }
		public int GetInt(string key) { return (int)Get(key); }
		public long GetLong(string key) { return (long)Get(key); }
		public double GetDouble(string key) { return (double)Get(key); }
		public string GetUtfString(string key) { return (string)Get(key); }
		public int[] GetIntArray(string key) { return (int[])Get(key); }
		public double[] GetDoubleArray(string key) { return (double[])Get(key); }
		public string[] GetUtfStringArray(string key) { return (string[])Get(key); }
		public ISFSObject GetSFSObject(string key) { return (ISFSObject)Get(key); }
		public ISFSArray GetSFSArray(string key) { return (ISFSArray)Get(key); }
		public void PutBool(string key, bool val) { data[key] = val; }
		public void PutInt(string key, int val) { data[key] = val; }
		public void PutLong(string key, long val) { data[key] = val; }
		public void PutDouble(string key, double val) { data[key] = val; }
		public void PutUtfString(string key, string val) { data[key] = val; }
		public void PutIntArray(string key, int[] val) { data[key] = val; }
		public void PutDoubleArray(string key, double[] val) { data[key] = val; }
		public void PutUtfStringArray(string key, string[] val) { data[key] = val; }
		public void PutSFSObject(string key, ISFSObject val) { data[key] = val; }
		public void PutSFSArray(string key, ISFSArray val) { data[key] = val; }

		public override string ToString()
		{
			var sb = new StringBuilder("{");
			foreach (var kv in data)
				sb.Append(sb.Length > 1 ? ", " : "").Append(kv.Key).Append(": ").Append(Show(kv.Value));
			return sb.Append("}").ToString();
		}

		internal static string Show(object v)
		{
			if (v == null) return "null";
			if (v is string) return "\"" + v + "\"";
			if (v is bool) return (bool)v ? "true" : "false";
			if (v is double) return ((double)v).ToString("R", System.Globalization.CultureInfo.InvariantCulture) + "d";
			if (v is long) return v + "L";
			if (v is System.Array)
			{
				var parts = new List<string>();
				foreach (object e in (System.Array)v) parts.Add(Show(e));
				return "[" + string.Join(", ", parts) + "]";
			}
			return v.ToString();
		}
	}
}
