// Stand-in for the game's ad-codes server, not the real one: answers /getdata/<Account>.php?ID=<id> from a data file.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AdConfigServer
{
	public class Server {
		readonly string dataFile;
		TcpListener listener;

		public Server (string dataFile) { this.dataFile = dataFile; }

		public int Start (int port) {
			listener = new TcpListener (IPAddress.Loopback, port);
			listener.Start ();
			new Thread (() => {
				try {
					while (true) {
						TcpClient client = listener.AcceptTcpClient ();
						new Thread (() => Handle (client)) { IsBackground = true }.Start ();
					}
				} catch (Exception) {}
			}) { IsBackground = true }.Start ();
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		public void Stop () { listener.Stop (); }

		void Handle (TcpClient client) {
			using (client) {
				try {
					NetworkStream stream = client.GetStream ();
					string[] request = ReadLine (stream).Split (' ');
					int length = 0;
					for (string line = ReadLine (stream); line != ""; line = ReadLine (stream)) {
						if (line.StartsWith ("Content-Length:", StringComparison.OrdinalIgnoreCase)) {
							length = int.Parse (line.Substring (15).Trim ());
						}
					}
					for (int i = 0; i < length && stream.ReadByte () >= 0; i++) {}
					string body = null;
					if (request.Length == 3 && (request[0] == "GET" || request[0] == "POST")) {
						Uri uri = new Uri (new Uri ("http://localhost"), request[1]);
						body = Lookup (uri.AbsolutePath, uri.Query);
					}
					byte[] bytes = Encoding.UTF8.GetBytes (body ?? "");
					stream.Write (Encoding.ASCII.GetBytes ((body != null ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Type: text/plain\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n"));
					stream.Write (bytes);
				} catch (Exception) {}
			}
		}

		string Lookup (string path, string query) {
			if (!path.StartsWith ("/getdata/") || !path.EndsWith (".php") || !query.StartsWith ("?ID=")) {
				return null;
			}
			string account = path.Substring (9, path.Length - 13);
			string id = Uri.UnescapeDataString (query.Substring (4));
			foreach (string line in File.ReadAllLines (dataFile)) {
				string[] parts = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 3 && parts[0] == account && parts[1] == id && !account.StartsWith ("#")) {
					return parts[2];
				}
			}
			return null;
		}

		static string ReadLine (Stream stream) {
			StringBuilder line = new StringBuilder ();
			for (int b = stream.ReadByte (); b >= 0 && b != '\n'; b = stream.ReadByte ()) {
				if (b != '\r') {
					line.Append ((char)b);
				}
			}
			return line.ToString ();
		}
	}

	public static class Program {
		public static void Main (string[] args) {
			int port = args.Length > 0 ? int.Parse (args[0]) : 8085;
			string file = args.Length > 1 ? args[1] : Path.Combine (AppContext.BaseDirectory, "codes.txt");
			port = new Server (file).Start (port);
			Console.WriteLine ("Ad-codes server on 127.0.0.1:" + port + ", data " + file);
			Thread.Sleep (Timeout.Infinite);
		}
	}
}
