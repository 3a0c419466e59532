// Plain stand-in for the SmartFoxServer 2X game server: the plain HTTP answer for NetworkManager's network check and version file.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
	// Any GET is answered 200; a path ending in .xml gets the lobbyDetails version file.
	class Http
	{
		readonly Server server;
		readonly TcpListener listener;

		public Http(Server server, int port)
		{
			this.server = server;
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(Accept) { IsBackground = true, Name = "http accept" }.Start();
		}

		public int Port { get; private set; }

		public void Stop() { listener.Stop(); }

		void Accept()
		{
			while (true)
			{
				TcpClient c;
				try { c = listener.AcceptTcpClient(); }
				catch (Exception) { return; }
				new Thread(() => Answer(c)) { IsBackground = true, Name = "http" }.Start();
			}
		}

		void Answer(TcpClient c)
		{
			using (c)
			{
				try
				{
					c.ReceiveTimeout = 5000;
					var s = c.GetStream();
					var head = new StringBuilder();
					while (!head.ToString().EndsWith("\r\n\r\n") && head.Length < 16384)
					{
						int b = s.ReadByte();
						if (b < 0) break;
						head.Append((char)b);
					}
					string[] first = head.ToString().Split('\r')[0].Split(' ');
					string method = first[0], path = first.Length > 1 ? first[1] : "/";
					string file = path.Split('?')[0];
					bool xml = file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase);
					string body = xml ? "<lobbyDetails><build name=\"vexe\" version=\"" + server.Version + "\"/></lobbyDetails>" : "OK";
					byte[] bytes = Encoding.UTF8.GetBytes(body);
					string reply = "HTTP/1.1 200 OK\r\nContent-Type: " + (xml ? "text/xml" : "text/plain") + "; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n";
					byte[] rb = Encoding.ASCII.GetBytes(reply);
					s.Write(rb, 0, rb.Length);
					if (method != "HEAD") s.Write(bytes, 0, bytes.Length);
					s.Flush();
					server.Log("http " + method + " " + path + " -> 200" + (xml ? " version " + server.Version : ""));
				}
				catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
			}
		}
	}
}
