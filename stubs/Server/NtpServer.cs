// Stands in for an NTP time server (the game asks one for the UTC time): answers SNTP requests
// (RFC 4330) on 127.0.0.1 from a clock that runs with real time, shifted to a given start time.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class NtpServer
{
    static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    readonly int port;
    readonly DateTime? startTime;
    TimeSpan offset;
    UdpClient udp;

    public NtpServer(int port, DateTime? startTime)
    {
        this.port = port;
        this.startTime = startTime;
    }

    /// <summary>The server clock: real UTC time, shifted so that it read startTime at Start.</summary>
    public DateTime Now
    {
        get { return DateTime.UtcNow + offset; }
    }

    public void Start()
    {
        if (startTime.HasValue)
            offset = startTime.Value.ToUniversalTime() - DateTime.UtcNow;
        udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
        new Thread(Loop) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        udp.Close();
    }

    void Loop()
    {
        while (true)
        {
            IPEndPoint client = new IPEndPoint(IPAddress.Any, 0);
            byte[] request;
            try
            {
                request = udp.Receive(ref client);
            }
            catch (SocketException)
            {
                return;
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            DateTime received = Now;
            if (request.Length < 48)
                continue;

            byte[] reply = new byte[48];
            int version = (request[0] >> 3) & 7;
            reply[0] = (byte)((version << 3) | 4); // LI 0, client's version, mode 4 (server)
            reply[1] = 1;                           // stratum 1: a primary reference
            reply[2] = request[2];                  // poll interval, as asked
            reply[3] = unchecked((byte)-20);        // precision about 1 microsecond
            reply[12] = (byte)'L'; reply[13] = (byte)'O'; reply[14] = (byte)'C'; reply[15] = (byte)'L';
            WriteTimestamp(reply, 16, received);    // reference: the clock was last set now
            Array.Copy(request, 40, reply, 24, 8);  // originate = the client's transmit timestamp
            WriteTimestamp(reply, 32, received);
            WriteTimestamp(reply, 40, Now);
            try
            {
                udp.Send(reply, reply.Length, client);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
        }
    }

    // NTP timestamp: seconds since 1900 and a 32-bit fraction, both big-endian.
    static void WriteTimestamp(byte[] buffer, int at, DateTime time)
    {
        long ticks = (time - Epoch).Ticks;
        ulong seconds = (ulong)(ticks / TimeSpan.TicksPerSecond);
        ulong fraction = (ulong)(ticks % TimeSpan.TicksPerSecond) * 0x100000000UL / TimeSpan.TicksPerSecond;
        ulong value = (seconds << 32) | fraction;
        for (int i = 0; i < 8; i++)
            buffer[at + i] = (byte)(value >> (56 - 8 * i));
    }
}
