// Stands in for the game's web server (UnitySingUp.php, UnityShowUsersAll.php): a small HTTP server on 127.0.0.1 only.
// The game's WWW requests reach it as a proxy (HTTP_PROXY=http://127.0.0.1:PORT): a page is matched by file name, whatever the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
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
        int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8080;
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
                byte[] body = new byte[headers.TryGetValue("Content-Length", out string length) ? int.Parse(length) : 0];
                stream.ReadExactly(body);
                // The target is a proxy's absolute URI or a plain path; either way its last segment names the page.
                string target = requestLine[1];
                string page = Path.GetFileName(target.Split('?')[0]);
                (int status, string text) = Handle(page, Encoding.UTF8.GetString(body));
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

    (int, string) Handle(string page, string body)
    {
        if (page == "UnitySingUp.php")
        {
            var form = HttpUtility.ParseQueryString(body);
            string id = form["joinid"];
            if (string.IsNullOrEmpty(id))
                return (400, "joinid missing");
            // The answer is the account's created time.
            string created = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            lock (users)
            {
                users.RemoveAll(user => user[0] == id);
                users.Add(new[] { id, form["username"] ?? "", created });
            }
            return (200, created);
        }
        if (page == "UnityShowUsersAll.php")
        {
            // One line a user: joinid, tab, username, tab, created time.
            lock (users)
                return (200, string.Concat(users.Select(user => string.Join("\t", user) + "\n")));
        }
        return (404, "not found");
    }
}
