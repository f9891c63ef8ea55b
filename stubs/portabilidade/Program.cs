// Stand-in for the number portability web servers (the fixed hosts in ServerPortabilidade.Url and
// the local service of LocalService.cs). Listens on 127.0.0.1 only.
// Usage: mono PortabilidadeStub.exe <port> <table file>; each table line is "<number> <answer>",
// the answer being the reply text a server gives (e.g. 55341 or 55331#CELULAR).
// (a) set as the service's proxy (ProxyConfig) it gets the absolute-URI GET and answers the
//     number in the query's numero (or seache_number, less 55) with its answer in plain text;
// (b) a POST is the local service: body encrypted with EncDecDefault, reply encrypted with the key sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Lanrorel.Security;

static class Program
{
    static Dictionary<string, string> _table;

    static void Main(string[] args)
    {
        _table = File.ReadAllLines(args[1]).Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            .Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            var client = listener.AcceptTcpClient();
            Task.Run(() => { using (client) Serve(client.GetStream()); });
        }
    }

    // Query-string style fields of a GET query or of the decrypted local service body.
    static Dictionary<string, string> Fields(string s)
    {
        return s.Split('&').Select(f => f.Split(new[] { '=' }, 2)).Where(f => f.Length == 2)
            .GroupBy(f => f[0]).ToDictionary(g => g.Key, g => Uri.UnescapeDataString(g.First()[1]));
    }

    static string Lookup(string num)
    {
        string answer;
        return num != null && _table.TryGetValue(num, out answer) ? answer : "55999";
    }

    static void Serve(NetworkStream stream)
    {
        var reader = new StreamReader(stream, Encoding.ASCII);
        string[] request = reader.ReadLine().Split(' ');
        var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (string line; !string.IsNullOrEmpty(line = reader.ReadLine());)
            headers[line.Substring(0, line.IndexOf(':'))] = line.Substring(line.IndexOf(':') + 1).Trim();
        string reply;
        if (request[0] == "POST")
        {
            if (headers.ContainsKey("Expect"))
                Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            var body = new char[int.Parse(headers["Content-Length"])];
            for (int n = 0; n < body.Length;)
                n += reader.Read(body, n, body.Length - n);
            var f = Fields(EncDecDefault.Decrypt(new string(body), EncDecDefault.Keygen("KEYGEN_PASSPHRASE_PLACEHOLDER"), EncDecDefault.SeedIV("SEED_IV_PLACEHOLDER")));
            reply = EncDecDefault.Encrypt(Lookup(f["numero"]), EncDecDefault.Keygen(f["key"]), EncDecDefault.SeedIV("SEED_IV_PLACEHOLDER"));
        }
        else
        {
            var f = Fields(new Uri(request[1]).Query.TrimStart('?'));
            string num;
            if (!f.TryGetValue("numero", out num) && f.TryGetValue("seache_number", out num))
                num = num.Substring(2);
            reply = Lookup(num);
        }
        Console.WriteLine("{0} {1} -> {2}", request[0], request[1], reply);
        byte[] data = Encoding.UTF8.GetBytes(reply);
        Write(stream, "HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nConnection: close\r\nContent-Length: " + data.Length + "\r\n\r\n");
        stream.Write(data, 0, data.Length);
    }

    static void Write(Stream s, string text)
    {
        byte[] b = Encoding.ASCII.GetBytes(text);
        s.Write(b, 0, b.Length);
    }
}
