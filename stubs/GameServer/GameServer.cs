// Stands in for the game's web server (UnitySingUp.php, UnityShowUsersAll.php): a small HTTP server on 127.0.0.1 only.
// The game's WWW requests reach it as a proxy (HTTP_PROXY=http://127.0.0.1:PORT): a page is matched by file name, whatever the host.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public sealed class GameServer
{
    readonly TcpListener listener;
    readonly List<string[]> users = new List<string[]>(); // joinid, username, created time

    GameServer(int port) => listener = new TcpListener(IPAddress.Loopback, port);

    /// <summary>Starts serving on 127.0.0.1:port, in this process, until Stop.</summary>
    public static GameServer Start(int port)
    {
        GameServer server = new GameServer(port);
        server.listener.Start();
        Task.Run(server.Serve);
        return server;
    }

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port; // the system's choice when started on port 0

    public void Stop() => listener.Stop();

    public static void Main(string[] args)
    {
        string? setting = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
        int port = string.IsNullOrEmpty(setting) ? 8080 : int.Parse(setting, CultureInfo.InvariantCulture);
        Start(port);
        Console.WriteLine("Game server on http://127.0.0.1:" + port + "/ (stop with Ctrl+C)");
        Thread.Sleep(Timeout.Infinite);
    }

    async Task Serve()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await listener.AcceptTcpClientAsync();
            }
            catch (Exception)
            {
                return; // Stop was called
            }
            _ = Task.Run(() => Answer(client));
        }
    }

    // One request a connection: request line, headers, a Content-Length body; the answer closes the connection.
    void Answer(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            try
            {
                string[] head = ReadHead(stream).Split("\r\n");
                string[] requestLine = head[0].Split(' ');
                Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (string line in head.Skip(1))
                    if (line.Contains(':'))
                        headers[line.Substring(0, line.IndexOf(':'))] = line.Substring(line.IndexOf(':') + 1).Trim();
                if (headers.GetValueOrDefault("Expect", "").Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                    stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
                byte[] body = new byte[headers.TryGetValue("Content-Length", out string? length) ? int.Parse(length) : 0];
                stream.ReadExactly(body);
                // The target is a proxy's absolute URI or a plain path; either way its last segment names the page.
                string target = requestLine[1];
                string page = Path.GetFileName(target.Split('?')[0]);
                (int status, string text) = Handle(page, headers.GetValueOrDefault("Content-Type", ""), Encoding.UTF8.GetString(body));
                Console.WriteLine("Game server: " + requestLine[0] + " " + target + " -> " + status);
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                string reply = "HTTP/1.1 " + status + (status == 200 ? " OK" : status == 400 ? " Bad Request" : " Not Found") + "\r\n"
                    + "Content-Type: text/plain; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n";
                stream.Write(Encoding.ASCII.GetBytes(reply));
                stream.Write(bytes);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Game server: " + e.Message);
            }
        }
    }

    static string ReadHead(NetworkStream stream)
    {
        List<byte> head = new List<byte>();
        while (head.Count < 4 || head[^4] != '\r' || head[^3] != '\n' || head[^2] != '\r' || head[^1] != '\n')
        {
            int next = stream.ReadByte();
            if (next < 0)
                throw new IOException("connection closed before the end of the request head");
            head.Add((byte)next);
        }
        return Encoding.ASCII.GetString(head.ToArray(), 0, head.Count - 4);
    }

    (int, string) Handle(string page, string contentType, string body)
    {
        if (page == "UnitySingUp.php")
        {
            Dictionary<string, string> form = ReadForm(contentType, body);
            if (!form.TryGetValue("joinid", out string? id) || id == "")
                return (400, "joinid missing");
            lock (users)
            {
                users.RemoveAll(user => user[0] == id);
                users.Add(new[] { id, form.GetValueOrDefault("username", ""), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) });
            }
            return (200, "OK");
        }
        if (page == "UnityShowUsersAll.php")
        {
            // One line a user: joinid, tab, username, tab, created time.
            lock (users)
                return (200, string.Concat(users.Select(user => string.Join("\t", user) + "\n")));
        }
        return (404, "not found");
    }

    // The fields of a urlencoded or multipart form body.
    static Dictionary<string, string> ReadForm(string contentType, string body)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        int boundaryAt = contentType.IndexOf("boundary=", StringComparison.Ordinal);
        if (boundaryAt < 0)
        {
            var fields = HttpUtility.ParseQueryString(body);
            foreach (string name in fields.AllKeys.OfType<string>())
                form[name] = fields[name] ?? "";
            return form;
        }
        foreach (string part in body.Split("--" + contentType.Substring(boundaryAt + 9).Trim('"')))
        {
            int valueAt = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            Match name = Regex.Match(part, "\\bname=\"?([^\";\r\n]*)");
            if (name.Success && valueAt >= 0)
                form[name.Groups[1].Value] = part.Substring(valueAt + 4).TrimEnd('\r', '\n');
        }
        return form;
    }
}
