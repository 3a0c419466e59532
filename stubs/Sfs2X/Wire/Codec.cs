// Stand-in for the SmartFox client library: the wire format shared by the client stand-in and the game server stand-in.
using System;
using System.IO;
using System.Text;
using Sfs2X.Entities.Data;

namespace Sfs2X.Wire
{
	// A frame is a 4-byte big-endian length and then one SFSObject. Each value is a type byte and its data:
	// strings are UTF-8 with a length, numbers little-endian, arrays a count and their items, objects a count and key/value pairs.
	public static class Codec
	{
		/// <summary>
		/// WriteFrame encodes through WriteValue into one buffer, length first, and writes it in a
		/// single call; ReadFrame fills the header and body exactly, then Decode and ReadValue
		/// rebuild objects and arrays recursively, with MaxFrame bounding both lengths and counts.
		/// </summary>
		const byte Null = 0, Bool = 1, Int = 2, Long = 3, Double = 4, Utf = 5, IntArr = 6, DoubleArr = 7, UtfArr = 8, Obj = 9, Arr = 10;
		const int MaxFrame = 16 * 1024 * 1024;

		public static byte[] Encode(ISFSObject obj)
		{
			var ms = new MemoryStream();
			using (var w = new BinaryWriter(ms, Encoding.UTF8)) WriteValue(w, obj);
			return ms.ToArray();
		}

		public static SFSObject Decode(byte[] bytes)
		{
			using (var r = new BinaryReader(new MemoryStream(bytes), Encoding.UTF8))
			{
				var o = ReadValue(r) as SFSObject;
				if (o == null) throw new InvalidDataException("frame does not hold an SFSObject");
				return o;
			}
		}

		public static void WriteFrame(Stream s, ISFSObject obj)
		{
			byte[] body = Encode(obj);
			int n = body.Length;
			var frame = new byte[4 + n];
			frame[0] = (byte)(n >> 24); frame[1] = (byte)(n >> 16); frame[2] = (byte)(n >> 8); frame[3] = (byte)n;
			Buffer.BlockCopy(body, 0, frame, 4, n);
			s.Write(frame, 0, frame.Length);
			s.Flush();
		}

		// Returns null at the end of the stream.
		public static SFSObject ReadFrame(Stream s)
		{
			var head = new byte[4];
			if (!Fill(s, head)) return null;
			int n = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
			// A first header byte above 0x7F makes n negative, so that fails here just like any
			// length over 16 MiB.
			if (n < 0 || n > MaxFrame) throw new InvalidDataException("bad frame length " + n);
			var body = new byte[n];
			if (!Fill(s, body)) return null;
			return Decode(body);
		}

		static bool Fill(Stream s, byte[] buf)
		{
			int got = 0;
			while (got < buf.Length)
			{
				int k = s.Read(buf, got, buf.Length - got);
				if (k <= 0) return false;
				got += k;
			}
			return true;
		}

		static void WriteValue(BinaryWriter w, object v)
		{
			if (v == null) { w.Write(Null); return; }
			if (v is bool) { w.Write(Bool); w.Write((bool)v); return; }
			if (v is int) { w.Write(Int); w.Write((int)v); return; }
			if (v is long) { w.Write(Long); w.Write((long)v); return; }
			if (v is double) { w.Write(Double); w.Write((double)v); return; }
			if (v is string) { w.Write(Utf); w.Write((string)v); return; }
			if (v is int[]) { var a = (int[])v; w.Write(IntArr); w.Write(a.Length); foreach (int x in a) w.Write(x); return; }
			if (v is double[]) { var a = (double[])v; w.Write(DoubleArr); w.Write(a.Length); foreach (double x in a) w.Write(x); return; }
			if (v is string[]) { var a = (string[])v; w.Write(UtfArr); w.Write(a.Length); foreach (string x in a) w.Write(x ?? ""); return; }
			var o = v as ISFSObject;
			if (o != null)
			{
				string[] keys = o.GetKeys();
				w.Write(Obj); w.Write(keys.Length);
				foreach (string k in keys) { w.Write(k); WriteValue(w, o.GetClass(k)); }
				return;
			}
			var arr = v as ISFSArray;
			if (arr != null)
			{
				w.Write(Arr); w.Write(arr.Count);
				foreach (object x in arr) WriteValue(w, x);
				return;
			}
			throw new ArgumentException("cannot send a value of type " + v.GetType());
		}

		static object ReadValue(BinaryReader r)
		{
			byte t = r.ReadByte();
			int n;
			switch (t)
			{
				case Null: return null;
				case Bool: return r.ReadBoolean();
				case Int: return r.ReadInt32();
				case Long: return r.ReadInt64();
				case Double: return r.ReadDouble();
				case Utf: return r.ReadString();
				case IntArr: { n = Count(r); var a = new int[n]; for (int i = 0; i < n; i++) a[i] = r.ReadInt32(); return a; }
				case DoubleArr: { n = Count(r); var a = new double[n]; for (int i = 0; i < n; i++) a[i] = r.ReadDouble(); return a; }
				case UtfArr: { n = Count(r); var a = new string[n]; for (int i = 0; i < n; i++) a[i] = r.ReadString(); return a; }
				case Obj: { n = Count(r); var o = new SFSObject(); for (int i = 0; i < n; i++) { string k = r.ReadString(); o.Set(k, ReadValue(r)); } return o; }
				case Arr: { n = Count(r); var a = new SFSArray(); for (int i = 0; i < n; i++) a.Add(ReadValue(r)); return a; }
				default: throw new InvalidDataException("unknown type byte " + t);
			}
		}

		static int Count(BinaryReader r)
		{
			int n = r.ReadInt32();
			if (n < 0 || n > MaxFrame) throw new InvalidDataException("bad count " + n);
			return n;
		}
	}
}
