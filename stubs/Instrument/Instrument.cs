// Stand-in for the instrument (下位机): a console program on the virtual cable's far end.
// It reads the PC's command frames, checks them, and answers each command from its own state.
// Usage: mono Instrument.exe [R ohms, default 1.5] [port, default /tmp/dcresistor-instrument]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace DCResistor.Instrument
{
    public static class Instrument
    {
        static SerialPort port;
        static readonly object sendLock = new object();
        static byte[] sn = Encoding.ASCII.GetBytes("DC000001");
        static byte[] tester = Encoding.ASCII.GetBytes("TESTER01");
        static byte[] location = Encoding.ASCII.GetBytes("LAB 1   ");
        static TimeSpan clockOffset = TimeSpan.Zero;

        static void Main(string[] args)
        {
            port = new SerialPort(args.Length > 1 ? args[1] : "/tmp/dcresistor-instrument");
            port.Open();
            List<byte> buffer = new List<byte>();
            byte[] chunk = new byte[256];
            while (true)
            {
                int n = port.BaseStream.Read(chunk, 0, chunk.Length);
                for (int i = 0; i < n; i++) buffer.Add(chunk[i]);
                while (buffer.Count >= 5)
                {
                    int len = buffer[2] + 5;
                    if (buffer[0] != 0x24)
                    {
                        buffer.RemoveAt(0);
                        continue;
                    }
                    if (buffer.Count < len) break;
                    byte[] data = buffer.GetRange(3, len - 5).ToArray();
                    if (!Frame(buffer[1], data).SequenceEqual(buffer.GetRange(0, len)))
                    {
                        buffer.RemoveAt(0);   // wrong tail or checksum
                        continue;
                    }
                    byte command = buffer[1];
                    buffer.RemoveRange(0, len);
                    Answer(command, data);
                }
            }
        }

        // One case a command: what the instrument does and answers.
        static void Answer(byte command, byte[] data)
        {
            switch (command)
            {
                case 0xBB:
                    Send(0xBB, Join(sn, tester, location, new byte[3]));
                    SendClock();
                    break;
            }
        }

        static void SendClock()
        {
            DateTime now = DateTime.Now + clockOffset;
            Send(0xB0, Bcd(now.Second), Bcd(now.Minute), Bcd(now.Hour), Bcd(now.Day), Bcd(now.Month), Bcd(now.Year % 100), 0, 0);
        }

        static void Send(byte command, params byte[] data)
        {
            byte[] frame = Frame(command, data);
            lock (sendLock) port.Write(frame, 0, frame.Length);
        }

        // 0x24, command, n, data, checksum (low 8 bits of the sum of all bytes before it), 0x2A
        public static byte[] Frame(byte command, params byte[] data)
        {
            byte[] frame = Join(new byte[] { 0x24, command, (byte)data.Length }, data, new byte[2]);
            int sum = 0;
            for (int i = 0; i < data.Length + 3; i++) sum += frame[i];
            frame[data.Length + 3] = (byte)sum;
            frame[data.Length + 4] = 0x2A;
            return frame;
        }

        static byte Bcd(int v)
        {
            return (byte)(v / 10 * 16 + v % 10);
        }

        static byte[] Join(params byte[][] parts)
        {
            List<byte> r = new List<byte>();
            foreach (byte[] p in parts) r.AddRange(p);
            return r.ToArray();
        }
    }
}
