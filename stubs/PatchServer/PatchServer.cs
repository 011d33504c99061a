// Stand-in for the game's patch server (a game server, not reachable here): a small working server on 127.0.0.1,
// started by the run that needs it, serving the files of one folder (<folder>/Android/..., <folder>/IOS/...).
// HTTP: POST /patch.php (form fields versioncode, platform) answers the JSON PatchController reads - version_state
// ("0" up to date, "1" to patch), server_versioncode, filelist, filesize - computed from the platform's files.
// FTP: a small responder (login, PWD, TYPE, passive RETR, QUIT: what the game's FTP download sends) serving those
// same files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;

public class PatchServer : IDisposable {
    public readonly string Folder;
    readonly TcpListener http, ftp;
    volatile bool stopped;

    // Every request, one line each ("POST /patch.php versioncode=0&platform=android", "RETR /Android/a.txt").
    public readonly List<string> Requests = new List<string>();

    public string HttpUrl { get { return "http://127.0.0.1:" + ((IPEndPoint)http.LocalEndpoint).Port + "/patch.php"; } }
    public string FtpUrl { get { return "ftp://127.0.0.1:" + ((IPEndPoint)ftp.LocalEndpoint).Port + "/"; } }

    // Starts both listeners on free loopback ports.
    public PatchServer(string folder) {
        Folder = Path.GetFullPath(folder);
        http = new TcpListener(IPAddress.Loopback, 0);
        ftp = new TcpListener(IPAddress.Loopback, 0);
        http.Start();
        ftp.Start();
        Listen(http, Http);
        Listen(ftp, Ftp);
    }

    public void Dispose() {
        stopped = true;
        http.Stop();
        ftp.Stop();
    }

    void Listen(TcpListener l, Action<TcpClient> serve) {
        new Thread(() => {
            while (!stopped) {
                TcpClient c;
                try { c = l.AcceptTcpClient(); } catch (Exception) { return; }
                new Thread(() => {
                    try { using (c) serve(c); } catch (Exception) { /* the client went away */ }
                }) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
    }

    void Note(string line) {
        lock (Requests) Requests.Add(line);
    }

    // The platform's files: paths from the folder with '/' ("Android/Date/a.txt") and their sizes, in name order.
    List<KeyValuePair<string, long>> Files(string platform) {
        var list = new List<KeyValuePair<string, long>>();
        if (!Directory.Exists(Folder)) return list;
        string dir = Directory.GetDirectories(Folder)
            .FirstOrDefault(d => string.Equals(Path.GetFileName(d), platform, StringComparison.OrdinalIgnoreCase));
        if (dir == null) return list;
        foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            list.Add(new KeyValuePair<string, long>(Path.GetRelativePath(Folder, f).Replace('\\', '/'), new FileInfo(f).Length));
        return list;
    }

    // The version of the platform's files: the first 8 hex digits of a hash of their paths and contents.
    public string Version(string platform) {
        using (var sha = SHA1.Create()) {
            var all = new MemoryStream();
            foreach (var kv in Files(platform)) {
                byte[] name = Encoding.UTF8.GetBytes(kv.Key + "\n");
                all.Write(name, 0, name.Length);
                byte[] data = File.ReadAllBytes(Path.Combine(Folder, kv.Key));
                all.Write(data, 0, data.Length);
            }
            return Convert.ToHexString(sha.ComputeHash(all.ToArray())).Substring(0, 8).ToLowerInvariant();
        }
    }

    // The answer to the version check.
    string Answer(string versioncode, string platform) {
        var files = Files(platform);
        string version = Version(platform);
        return JsonSerializer.Serialize(new Dictionary<string, object> {
            { "version_state", versioncode == version ? "0" : "1" },
            { "server_versioncode", version },
            { "filelist", files.Select(kv => kv.Key).ToList() },
            { "filesize", files.Select(kv => kv.Value).ToList() },
        });
    }

    // HTTP/1.1, one request per connection.
    void Http(TcpClient c) {
        NetworkStream s = c.GetStream();
        var head = new StringBuilder();
        while (!head.ToString().EndsWith("\r\n\r\n")) {
            int b = s.ReadByte();
            if (b < 0) return;
            head.Append((char)b);
        }
        string[] lines = head.ToString().Split("\r\n");
        string[] first = lines[0].Split(' ');
        int length = 0;
        foreach (string h in lines)
            if (h.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(h.Substring(15).Trim());
        byte[] body = new byte[length];
        for (int read = 0; read < length;) {
            int n = s.Read(body, read, length - read);
            if (n <= 0) return;
            read += n;
        }
        string form = Encoding.UTF8.GetString(body);
        Note(first[0] + " " + first[1] + " " + form);
        var fields = new Dictionary<string, string>();
        foreach (string pair in form.Split('&', StringSplitOptions.RemoveEmptyEntries)) {
            string[] kv = pair.Split('=', 2);
            fields[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
        }
        bool found = first[1].Split('?')[0] == "/patch.php";
        string text = found ? Answer(fields.GetValueOrDefault("versioncode", ""), fields.GetValueOrDefault("platform", "")) : "not found";
        byte[] data = Encoding.UTF8.GetBytes(text);
        byte[] reply = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
            "\r\nContent-Type: " + (found ? "application/json" : "text/plain") + "\r\nContent-Length: " + data.Length +
            "\r\nConnection: close\r\n\r\n");
        s.Write(reply, 0, reply.Length);
        s.Write(data, 0, data.Length);
    }

    // FTP control connection: the files are fetched from the root over passive data connections.
    void Ftp(TcpClient c) {
        var r = new StreamReader(c.GetStream(), Encoding.UTF8);
        var w = new StreamWriter(c.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
        TcpListener data = null;
        w.WriteLine("220 patch server stand-in");
        try {
            string line;
            while ((line = r.ReadLine()) != null) {
                int sp = line.IndexOf(' ');
                string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToUpperInvariant();
                string path = "/" + (sp < 0 ? "" : line.Substring(sp + 1)).TrimStart('/');
                switch (cmd) {
                    case "USER": w.WriteLine("331 password please"); break;
                    case "PASS": w.WriteLine("230 logged in"); break;
                    case "OPTS": case "TYPE": w.WriteLine("200 ok"); break;
                    case "PWD": w.WriteLine("257 \"/\" is the current directory"); break;
                    case "PASV":
                        data?.Stop();
                        data = new TcpListener(IPAddress.Loopback, 0);
                        data.Start();
                        int port = ((IPEndPoint)data.LocalEndpoint).Port;
                        w.WriteLine("227 Entering Passive Mode (127,0,0,1," + (port >> 8) + "," + (port & 255) + ")");
                        break;
                    case "RETR":
                        Note("RETR " + path);
                        string local = Local(path);
                        if (local == null || !File.Exists(local) || data == null) {
                            w.WriteLine(data == null ? "425 use PASV first" : "550 no such file");
                            break;
                        }
                        byte[] bytes = File.ReadAllBytes(local);
                        w.WriteLine("150 Opening BINARY mode data connection (" + bytes.Length + " bytes)");
                        using (TcpClient d = data.AcceptTcpClient()) d.GetStream().Write(bytes, 0, bytes.Length);
                        data.Stop();
                        data = null;
                        w.WriteLine("226 Transfer complete");
                        break;
                    case "QUIT": w.WriteLine("221 bye"); return;
                    default: w.WriteLine("502 not implemented"); break;
                }
            }
        } finally {
            data?.Stop();
        }
    }

    // A path of the FTP tree as a local path inside the folder, or null outside it.
    string Local(string path) {
        string full = Path.GetFullPath(Path.Combine(Folder, path.TrimStart('/')));
        return full == Folder || full.StartsWith(Folder + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? full : null;
    }
}
