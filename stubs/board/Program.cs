// STAND-IN FOR THE GATEWAY BOARD, NOT THE BOARD: a small program to run and test the driver (Lanrorel.Driver MG4C) and the
// service on this machine. It listens on 127.0.0.1 only, speaks the driver's frames (TCP 0x0A > DPA 0x0B >
// PCT/PCO/PFI 0x0C, see shared/notes/protocol.md) and keeps real state: I2C memory per slave (erased = 0xFF),
// PFI flash, FPGA debug memory, each setting a Set stores and its Get returns, the channel status bytes.
//   mono Lanrorel.BoardStub.exe [port = 10000] [GSM | E1 | M60C]  (version "MCAP...", "MCE1...", "M60C...": FXS boards on I2C)
// Lines typed on its standard input make it send what a board sends by itself (ch = channel index):
//   num <ch> <digits>        number lookup, PCT 0x50 [ch, 9 bytes packed digits, F padded]
//   assoc <e1 ch> <gsm ch>   channel association, PCT 0x52
//   event <text>             call event text, PCO 0x90, e.g.  event GSM03 --> E11987654321 R200
//   status <ch> <value>      sets a channel's status byte (answered to the StatusGSM poll, PCT 0x8A)
//   pct <code> <i> <value>   sets byte i of another PCT table (0x82 board types, 0x83 providers, 0x84 SIMs...)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Lanrorel.BoardStub
{
    static class Program
    {
        static readonly object Gate = new object();
        static readonly List<Stream> Hosts = new List<Stream>();
        // PCO settings under their Get code (a Set 0xC0 + n stores under 0x80 + n; 0xD3 under 0x94)
        static readonly Dictionary<byte, byte[]> Settings = new Dictionary<byte, byte[]>();
        // PCT tables answered to their code: 0x8A channel status, 0x82 board types, 0x83 providers, ...
        static readonly Dictionary<byte, byte[]> Tables = new Dictionary<byte, byte[]>
        {
            { 0x8A, Enumerable.Repeat((byte)1, 30).ToArray() }, { 0x82, new byte[30] }, { 0x83, new byte[60] },
            { 0x84, new byte[30] }, { 0x90, new byte[30] }, { 0x91, new byte[30] }, { 0x92, new byte[50] }, { 0x93, new byte[30] }
        };
        // I2C: slave << 16 | address; PFI flash: 1 << 32 | address; FPGA: 2 << 32 | address. Absent = erased (0xFF).
        static readonly Dictionary<long, byte> Memory = new Dictionary<long, byte>();
        static readonly Dictionary<int, byte[]> Registers = new Dictionary<int, byte[]>(); // I2C command data, slave << 8 | cmd
        static string _type;
        static bool _boot;
        static readonly HashSet<byte> Boot = new HashSet<byte>();   // I2C slaves in their boot loader

        static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 10000;
            var type = args.Length > 1 ? args[1].ToUpperInvariant() : "";
            _type = type == "E1" ? "MCE1" : type == "M60C" ? type : "MCAP";
            Settings[0x80] = new byte[] { 0x00, 0x1A, 0x4C, 0x00, (byte)(port >> 8), (byte)port };     // MAC
            Settings[0x81] = new byte[] { 127, 0, 0, 1, 255, 0, 0, 0, 127, 0, 0, 1 };                 // IP, mask, gateway
            Settings[0x82] = new byte[] { (byte)(port >> 8), (byte)port };                            // port
            Settings[0x93] = new byte[] { 0x4C, 0x52, 0x42, 0x53, 0x00, 0x01, (byte)(port >> 8), (byte)port }; // ID
            Settings[0x8C] = Encoding.ASCII.GetBytes(_type).Concat(new byte[] { 1, 0, 0 }).ToArray();      // E1 version: tag, 3 numbers
            Settings[0xA0] = Settings[0x8C].Concat(Encoding.ASCII.GetBytes("BOOT")).Concat(new byte[] { 1, 0, 0 }).ToArray(); // version list (frmE1 log)
            Settings[0x89] = Enumerable.Repeat((byte)0xFF, 8).ToArray();
            var sizes = new byte[] { 0x84, 22, 0x85, 5, 0x86, 4, 0x87, 2, 0x88, 4, 0x8B, 1, 0x8D, 1, 0x8E, 5, 0x8F, 20, 0x91, 1, 0x92, 1, 0x94, 1, 0x95, 1, 0x96, 10, 0x97, 10, 0x98, 1, 0xA1, 4 };
            for (var i = 0; i < sizes.Length; i += 2) Settings[sizes[i]] = new byte[sizes[i + 1]];                // E1 and other settings, zero
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"board stand-in {_type} listening on 127.0.0.1:{port}");
            new Thread(ReadConsole) { IsBackground = true }.Start();
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            var s = client.GetStream();
            lock (Gate) Hosts.Add(s);
            Console.WriteLine($"host connected from {client.Client.RemoteEndPoint}");
            var buffer = new List<byte>();
            var chunk = new byte[4096];
            try
            {
                for (int n; (n = s.Read(chunk, 0, chunk.Length)) > 0;)
                {
                    buffer.AddRange(chunk.Take(n));
                    foreach (var tcp in Cut(buffer, 0x0A).Where(t => t.Code == 0x82).ToList())
                        foreach (var dpa in Cut(tcp.Data.ToList(), 0x0B).ToList())
                            foreach (var f in Cut(dpa.Data.ToList(), 0x0C).ToList())
                                lock (Gate) Answer(s, dpa.Code, f.Code, f.Data);
                }
            }
            catch (IOException) { }
            lock (Gate) Hosts.Remove(s);
            client.Close();
            Console.WriteLine("host disconnected");
        }

        // Cuts whole frames [start, code, 0, len hi, len lo, header sum, data.., data sum] off the front of buffer.
        static IEnumerable<(byte Code, byte[] Data)> Cut(List<byte> buffer, byte start)
        {
            while (true)
            {
                var i = buffer.IndexOf(start);
                buffer.RemoveRange(0, i < 0 ? buffer.Count : i);
                if (buffer.Count < 6) yield break;
                if (Sum(buffer.Take(5)) != buffer[5]) { buffer.RemoveAt(0); continue; }
                var len = buffer[3] << 8 | buffer[4];
                if (buffer.Count < 7 + len) yield break;
                var data = buffer.Skip(6).Take(len).ToArray();
                var ok = Sum(data) == buffer[6 + len] && buffer[2] == 0;
                var code = buffer[1];
                buffer.RemoveRange(0, 7 + len);
                if (ok) yield return (code, data);
            }
        }

        static byte Sum(IEnumerable<byte> bytes) => (byte)((bytes.Sum(b => b) & 0xFF ^ 0xFF) + 1);

        static byte[] Frame(byte start, byte code, byte[] data)
        {
            var f = new List<byte> { start, code, 0, (byte)(data.Length >> 8), (byte)data.Length };
            f.Add(Sum(f));
            f.AddRange(data);
            f.Add(Sum(data));
            return f.ToArray();
        }

        // app: 0x01 PCT, 0x02 PCO, 0x03 PFI (board to host)
        static void Send(Stream s, byte app, byte code, IEnumerable<byte> data)
        {
            var bytes = Frame(0x0A, 0x02, Frame(0x0B, app, Frame(0x0C, code, data.ToArray())));
            try { s.Write(bytes, 0, bytes.Length); } catch (IOException) { }
        }

        static void Answer(Stream s, byte app, byte code, byte[] d)
        {
            Console.WriteLine($"<- {(app == 0x81 ? "PCT" : app == 0x82 ? "PCO" : app == 0x83 ? "PFI" : "DPA " + app.ToString("X2"))} {code:X2} [{BitConverter.ToString(d).Replace("-", " ")}]" +
                (app == 0x81 && code == 0x51 ? " operator answer" : ""));
            if (app == 0x81 && Tables.TryGetValue(code, out var table)) Send(s, 0x01, code, table);
            else if (app == 0x83) Pfi(s, code, d);
            else if (app != 0x82) return;
            else if (code >= 0x43 && code <= 0x45) { Send(s, 0x02, code, new byte[0]); I2C(s, code, d); }
            else if (code == 0x41) _boot = d[0] == 0;   // BootMode: 0 jumps to the boot loader, 1 back to the application
            else if (code == 0x40) _boot = false;       // ExeReset: starts again in the application
            else if (code == 0x83) Send(s, 0x02, code, Encoding.ASCII.GetBytes((_boot ? "Boot " : "") + _type + " 1.00 stand-in"));
            else if (code == 0xE0) Send(s, 0x02, code, d.Concat(Enumerable.Range(0, 128).Select(i => i < d[0] ? Get((2L << 32) + (d[1] << 8 | d[2]) + i) : (byte)0)));
            else if (code == 0xE1)
            {
                for (var i = 0; i < d[0]; i++) Memory[(2L << 32) + (d[1] << 8 | d[2]) + i] = d[3 + i];
                Send(s, 0x02, code, d.Take(3));
            }
            else if (code >= 0xC0) { Settings[(byte)(code == 0xD3 ? 0x94 : code - 0x40)] = d; Send(s, 0x02, code, new byte[0]); }
            else if (code == 0x96)   // operators of the SIMs (PCT 0x83 table), for the priority window
                Send(s, 0x02, code, Tables[0x83].Where(b => b != 0 && b != 0xFF).Distinct().Concat(new byte[10]).Take(10));
            else if (Settings.TryGetValue(code, out var value)) Send(s, 0x02, code, value);
        }

        // PFI flash: read/write [addr 4, size 2 (, data 128)], erase all
        static void Pfi(Stream s, byte code, byte[] d)
        {
            var address = 1L << 32 | (uint)(d.Length < 6 ? 0 : d[0] << 24 | d[1] << 16 | d[2] << 8 | d[3]);
            var size = d.Length < 6 ? 0 : Math.Min(d[4] << 8 | d[5], 128);
            if (code == 0x80) Send(s, 0x03, code, d.Take(6).Concat(Enumerable.Range(0, size).Select(i => Get(address + i))));
            if (code == 0xC0) for (var i = 0; i < size; i++) Memory[address + i] = d[6 + i];
            if (code == 0x40) Erase(1L << 32, 1L << 32);
            if (code != 0x80) Send(s, 0x03, code, new byte[0]);
        }

        // I2C over PCO 0x43 (read [slave, 0x0C, hi, lo, qty] or command [slave, cmd, d0, d1, d2]),
        // 0x44 (erase [slave, 0x0A, hi, lo]: the 1 KB block) and 0x45 (write [slave, 0x0B, hi, lo, count, 64 data]).
        static void I2C(Stream s, byte code, byte[] d)
        {
            var slave = d[0];
            var at = (long)slave << 16 | (uint)(d[2] << 8 | d[3]);
            if (code == 0x44) { Erase(at & ~0x3FFL, 0x400); Send(s, 0x02, 0x48, new byte[] { slave, 0x14 }); }
            else if (code == 0x45)
            {
                for (var i = 0; i < d[4]; i++) Memory[(long)slave << 16 | (uint)((d[2] << 8 | d[3]) + i) & 0xFFFF] = d[5 + i];
                if (d[3] == 0xFC && d[4] == 4 && d[5] == 0x55 && d[6] == 0xAA && d[7] == 0xAA && d[8] == 0x55) Boot.Add(slave);  // boot flag
                Send(s, 0x02, 0x49, new byte[] { slave, 0x15 });
            }
            else if (d[1] == 0x0C)
            {
                var a = d[2] << 8 | d[3];   // returns: 0x06 config, 0x0A minute block, 0x07 agenda, 0x08 firmware type, 0x09 memory
                var ret = a >= 0xFC50 ? 0x0A : a >= 0xFC00 ? 0x06 : a >= 0xDC00 ? 0x07 : a == 0x0FFF ? 0x08 : 0x09;
                Send(s, 0x02, 0x47, new byte[] { slave, (byte)ret }.Concat(Enumerable.Range(0, Math.Min((int)d[4], 64)).Select(i => Get(at + i))));
            }
            else Send(s, 0x02, 0x47, new byte[] { slave, d[1] == 0x0E ? (byte)0x14 : d[1] == 0x1F ? (byte)0x16 : d[1] }.Concat(Command(slave, d[1], d.Skip(2).ToArray())));
        }

        static byte[] Command(byte slave, byte cmd, byte[] data)
        {
            byte[] Reg(byte c) => Registers.TryGetValue(slave << 8 | c, out var r) ? r : new byte[3];
            var channel = (slave + 29) % 30;   // slaves are channels 1..30
            switch (cmd)
            {
                case 0x05:   // status: boot (0xFF) or channel status, firmware type (0x21 GSM with minute control, 0xAD FXS), version 1.0, signal
                    return new[] { Boot.Contains(slave) ? (byte)0xFF : Tables[0x8A][channel], _type == "M60C" ? (byte)0xAD : (byte)0x21, (byte)1, (byte)0, (byte)20 };
                case 0x0F: Boot.Remove(slave); break;                           // leave the boot loader
                case 0x07: return Reg(0x06).Concat(Reg(0x09)).ToArray();      // time and date set by 0x06 / 0x09
                case 0x08: Erase((long)slave << 16 | (uint)(data[2] == 0 ? 0xFC00 : data[0] << 8 | data[1]), data[2] == 0 ? 0x400 : data[2]); break;   // default config. [hi, lo, size]
                case 0x0E: Erase((long)slave << 16 | 0x2000, 0xB800); break;  // erase firmware
                case 0x1F: return Reg(0x1E);                                  // SIM in use, set by 0x1E
                case 0x28: Tables[0x8A][channel] = 1; break;                  // reset channel: idle
                case 0x3E: return new byte[] { 0 }.Concat(Reg(0x3D).Take(2)).ToArray();   // calls left, set by 0x3D
                default: Registers[slave << 8 | cmd] = data; break;
            }
            return data;
        }

        static byte Get(long key) => Memory.TryGetValue(key, out var b) ? b : (byte)0xFF;

        static void Erase(long from, long count)
        {
            foreach (var key in Memory.Keys.Where(k => k >= from && k < from + count).ToList()) Memory.Remove(key);
        }

        static void ReadConsole()
        {
            for (string line; (line = Console.ReadLine()) != null;)
            {
                var w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    lock (Gate)
                        switch (w.FirstOrDefault())
                        {
                            case "num":
                                var digits = (w[2] + new string('F', 18)).Substring(0, 18);
                                Broadcast(0x01, 0x50, new[] { byte.Parse(w[1]) }.Concat(Enumerable.Range(0, 9).Select(i => Convert.ToByte(digits.Substring(2 * i, 2), 16))));
                                break;
                            case "assoc": Broadcast(0x01, 0x52, new[] { byte.Parse(w[1]), byte.Parse(w[2]) }); break;
                            case "event": Broadcast(0x02, 0x90, Encoding.ASCII.GetBytes(line.Trim().Substring(5).Trim())); break;
                            case "status": Tables[0x8A][int.Parse(w[1])] = byte.Parse(w[2]); break;
                            case "pct": Tables[Convert.ToByte(w[1], 16)][int.Parse(w[2])] = byte.Parse(w[3]); break;
                            case null: break;
                            default: Console.WriteLine("commands: num <ch> <digits> | assoc <e1> <gsm> | event <text> | status <ch> <value> | pct <code> <i> <value>"); break;
                        }
                }
                catch (Exception e) { Console.WriteLine(e.Message); }
            }
        }

        static void Broadcast(byte app, byte code, IEnumerable<byte> data)
        {
            foreach (var s in Hosts) Send(s, app, code, data.ToList());
            Console.WriteLine($"-> {Hosts.Count} host(s): {(app == 1 ? "PCT" : "PCO")} {code:X2}");
        }
    }
}
