// Stand-in for a lane pair's relay box ("control box"), a device. It listens on 127.0.0.1 and speaks the
// box's frame protocol (0x55 0xAA CMD LEN DATA CHECKSUM): it acknowledges commands, reports its firmware
// version, takes firmware update blocks, keeps its relay states and the commands it received, and sends
// pinsetter and input events to the connected clients.
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace RelayBox;

public class RelayBoxServer : IDisposable
{
    public byte[] Version = { 2, 3, 1 };
    public byte[] Relays = new byte[2]; // left, right
    public ConcurrentQueue<byte[]> Commands = new(); // CMD then DATA of each valid frame received
    public List<byte> Firmware = new();
    public int BlockSize = 64;
    public int Restarts;
    public bool Silent;
    private readonly List<TcpListener> _listeners = new();
    private readonly List<TcpClient> _clients = new();
    private long _updateLength, _updateSum;

    public RelayBoxServer(params int[] ports)
    {
        foreach (var port in ports.Length == 0 ? new[] { 50003 } : ports)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            _listeners.Add(listener);
            _ = AcceptAsync(listener);
        }
    }

    public void Send(byte cmd, params byte[] data)
    {
        lock (_clients)
            foreach (var c in _clients)
                try { Write(c.GetStream(), cmd, data); } catch { }
    }

    public void Dispose()
    {
        _listeners.ForEach(l => l.Stop());
        lock (_clients) _clients.ForEach(c => c.Close());
    }

    private async Task AcceptAsync(TcpListener listener)
    {
        while (true)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(); } catch { return; }
            lock (_clients) _clients.Add(client);
            _ = Task.Run(() => Serve(client));
        }
    }

    private void Serve(TcpClient client)
    {
        var s = client.GetStream();
        int B() { int b = s.ReadByte(); return b < 0 ? throw new IOException("closed") : b; }
        try
        {
            while (true)
            {
                if (B() != 0x55 || B() != 0xAA) continue;
                byte cmd = (byte)B();
                var data = new byte[B()];
                for (int i = 0; i < data.Length; i++) data[i] = (byte)B();
                if (B() != (byte)(cmd + data.Length + data.Sum(b => b)))
                {
                    Write(s, 0x03);
                    continue;
                }
                Commands.Enqueue(new[] { cmd }.Concat(data).ToArray());
                if (!Silent) Handle(s, cmd, data);
            }
        }
        catch { }
        finally
        {
            lock (_clients) _clients.Remove(client);
            client.Close();
        }
    }

    private void Handle(NetworkStream s, byte cmd, byte[] d)
    {
        switch (cmd)
        {
            case 0x00: Restarts++; break;
            case 0x01: Write(s, 0x01, Version); return;
            case 0x10 when d.Length == 4: Pulse(0, d[0], d[2]); Pulse(1, d[1], d[3]); break;
            case 0x10: case 0x11: SetRelays(d[0], d[1], cmd == 0x10); break;
            case 0x12: case 0x13: Pulse(cmd - 0x12, d[0], d[2]); break;
            case 0xE0:
                _updateLength = (long)d[0] << 24 | (long)d[1] << 16 | (long)d[2] << 8 | d[3];
                _updateSum = (long)d[4] << 24 | (long)d[5] << 16 | (long)d[6] << 8 | d[7];
                Firmware.Clear();
                Write(s, 0xE1, 0, 0, (byte)(BlockSize >> 8), (byte)BlockSize);
                return;
            case 0xE1:
                Firmware.AddRange(d);
                bool valid = Firmware.Count == _updateLength && Firmware.Sum(b => (long)b) % 0x100000000 == _updateSum;
                Write(s, (byte)(Firmware.Count < _updateLength ? 0xE1 : valid ? 0xE2 : 0x03));
                return;
        }
        Write(s, 0x02);
    }

    private void SetRelays(byte left, byte right, bool on)
    {
        lock (Relays)
        {
            Relays[0] = (byte)(on ? Relays[0] | left : Relays[0] & ~left);
            Relays[1] = (byte)(on ? Relays[1] | right : Relays[1] & ~right);
        }
    }

    private void Pulse(int side, byte relays, byte units)
    {
        SetRelays(side == 0 ? relays : (byte)0, side == 1 ? relays : (byte)0, true);
        Task.Delay(units * 50).ContinueWith(_ => SetRelays(side == 0 ? relays : (byte)0, side == 1 ? relays : (byte)0, false));
    }

    private static void Write(Stream s, byte cmd, params byte[] data)
    {
        var frame = new byte[] { 0x55, 0xAA, cmd, (byte)data.Length }.Concat(data)
            .Concat(new[] { (byte)(cmd + data.Length + data.Sum(b => b)) }).ToArray();
        s.Write(frame, 0, frame.Length);
    }
}
