// A stand-in for the game's web host (the page folder the game was served from)
// and its leaderboard server, run on 127.0.0.1 only.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;
using System.Xml.Linq;

namespace WebServer
{
	public class PageServer : IDisposable
	{
		readonly string folder;
		readonly string sendPath;
		readonly HttpListener listener = new HttpListener();
		readonly List<(string username, int score, int level)> posted = new List<(string username, int score, int level)>();

		public int Port { get; }
		public string Url => "http://127.0.0.1:" + Port + "/";

		public IReadOnlyList<(string username, int score, int level)> Posted
		{
			get { lock (posted) return posted.ToList(); }
		}

		public PageServer(string folder, int port)
		{
			this.folder = Path.GetFullPath(folder);
			if (port == 0)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			string config = Path.Combine(this.folder, "xml", "config.xml");
			string send = File.Exists(config) ? XDocument.Load(config).Root?.Element("leaderboard")?.Element("leaderboardSendData")?.Value.Trim() : null;
			sendPath = string.IsNullOrEmpty(send) ? null : new Uri(new Uri(Url), send).AbsolutePath;
		}

		public void Start()
		{
			listener.Prefixes.Add(Url);
			listener.Start();
			Task.Run(Loop);
		}

		public void Dispose()
		{
			listener.Close();
		}

		void Loop()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
				{
					return;
				}
				try
				{
					Handle(context);
				}
				catch (Exception)
				{
					context.Response.Abort();
				}
			}
		}

		void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string path = request.Url.AbsolutePath;
			string file = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(path).TrimStart('/')));
			if (request.HttpMethod == "POST" && path == sendPath)
			{
				string body;
				using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
					body = reader.ReadToEnd();
				var form = HttpUtility.ParseQueryString(body);
				if (!int.TryParse(form["score"], out int score) || !int.TryParse(form["level"], out int level))
					Send(context, 400, "text/plain", "bad request");
				else
				{
					lock (posted)
						posted.Add((form["username"] ?? "", score, level));
					Send(context, 200, "text/plain", "ok");
				}
			}
			else if (request.HttpMethod == "GET" && path == "/unityapi/getUserInfo/")
			{
				var best = Posted.OrderByDescending(s => s.score).Take(10).Select(s => new XElement("score",
					new XAttribute("username", s.username), new XAttribute("score", s.score), new XAttribute("level", s.level))).ToList();
				var board = new XElement("leaderboards", best.Count > 0 ? best : "");
				Send(context, 200, "text/xml", board.ToString(SaveOptions.DisableFormatting));
			}
			else if (request.HttpMethod == "GET" && file.StartsWith(folder + Path.DirectorySeparatorChar) && File.Exists(file))
				Send(context, 200, Path.GetExtension(file).ToLowerInvariant() == ".xml" ? "text/xml" : "application/octet-stream", File.ReadAllBytes(file));
			else
				Send(context, 404, "text/plain", "not found");
		}

		static void Send(HttpListenerContext context, int status, string type, string text)
		{
			Send(context, status, type, Encoding.UTF8.GetBytes(text));
		}

		static void Send(HttpListenerContext context, int status, string type, byte[] bytes)
		{
			context.Response.StatusCode = status;
			context.Response.ContentType = type;
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		static void Main(string[] args)
		{
			var server = new PageServer(args[0], int.Parse(args[1]));
			server.Start();
			Console.WriteLine("page server: " + args[0] + " at " + server.Url);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
