// Stand-in for the maker's "other apps" list server: answers AbstractAnotherAppsRequest's list request
// (GET /advertising/list) with the apps of a data file, and serves the icons it names as blank PNGs.
// Listens on 127.0.0.1 only. Usage: AppsServer PORT [apps.json]
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace AppsServer
{
	public sealed class Server : IDisposable
	{
		readonly TcpListener _listener;
		readonly string _dataFile;
		public readonly int Port;

		// Port 0 takes a free one (see Port).
		public Server(int port, string dataFile = null)
		{
			_dataFile = dataFile ?? Path.Combine(AppContext.BaseDirectory, "apps.json");
			_listener = new TcpListener(IPAddress.Loopback, port);
			_listener.Start();
			Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
			Task.Run(Accept);
		}

		public static int Main(string[] args)
		{
			var server = new Server(args.Length > 0 ? int.Parse(args[0]) : 0, args.Length > 1 ? args[1] : null);
			Console.WriteLine("apps server on 127.0.0.1:" + server.Port + " (" + server._dataFile + "); Ctrl+C ends it");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		public void Dispose()
		{
			_listener.Stop();
		}

		async Task Accept()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = await _listener.AcceptTcpClientAsync();
				}
				catch (Exception)
				{
					return;
				}
				_ = Task.Run(() => Answer(client));
			}
		}

		void Answer(TcpClient client)
		{
			using (client)
			using (var stream = client.GetStream())
			{
				var reader = new StreamReader(stream, Encoding.ASCII);
				var request = (reader.ReadLine() ?? "").Split(' ');
				while (!string.IsNullOrEmpty(reader.ReadLine()))
				{
				}
				var path = request.Length > 1 ? request[1].Split('?')[0] : "";
				var status = "200 OK";
				string type = "application/json";
				byte[] body;
				var apps = File.ReadAllText(_dataFile);
				if (path == "/advertising/list")
				{
					body = Encoding.UTF8.GetBytes(apps);
				}
				else if (path.EndsWith(".png") && apps.Contains(path + "\""))
				{
					type = "image/png";
					body = BlankPng(8);
				}
				else
				{
					status = "404 Not Found";
					body = Encoding.ASCII.GetBytes("not found");
				}
				Console.WriteLine("[apps server] " + string.Join(" ", request.Take(2)) + " -> " + status);
				var head = "HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
				stream.Write(Encoding.ASCII.GetBytes(head));
				stream.Write(body);
			}
		}

		// A white square PNG of the given size.
		static byte[] BlankPng(int size)
		{
			var raw = new byte[size * (1 + size * 4)];
			for (var i = 0; i < raw.Length; i++)
			{
				raw[i] = (byte)(i % (1 + size * 4) == 0 ? 0 : 255);
			}
			var packed = new MemoryStream();
			using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true))
			{
				z.Write(raw);
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", Int(size).Concat(Int(size)).Concat(new byte[] { 8, 6, 0, 0, 0 }).ToArray());
			Chunk(png, "IDAT", packed.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			var typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			s.Write(Int(data.Length));
			s.Write(typed);
			s.Write(Int((int)Crc(typed)));
		}

		static byte[] Int(int v)
		{
			return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
		}

		static uint Crc(byte[] data)
		{
			var c = 0xFFFFFFFFu;
			foreach (var b in data)
			{
				c ^= b;
				for (var k = 0; k < 8; k++)
				{
					c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				}
			}
			return ~c;
		}
	}
}
