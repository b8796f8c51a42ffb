// Stand-in for the instrument (下位机): a console program on the virtual cable's far end.
// It reads the PC's command frames, checks them, and answers each command from its own state.
// Usage: mono Instrument.exe [R ohms, default 1.5] [port, default /tmp/dcresistor-instrument]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace DCResistor.Instrument
{
    public static class Instrument
    {
        static SerialPort port;
        static byte[] sn = Encoding.ASCII.GetBytes("DC000001");
        static byte[] tester = Encoding.ASCII.GetBytes("TESTER01");
        static byte[] location = Encoding.ASCII.GetBytes("LAB 1   ");
        static TimeSpan clockOffset = TimeSpan.Zero;
        static readonly float[] amps = { 0.01f, 0.1f, 1, 3, 5, 10, 20, 30, 40, 50, 60, 0.001f, 1 };   // by current code; 12 自动 uses 1A
        static float ohms = 1.5f;                       // the simulated winding
        // settings as 0x23 sends them: current code, position, switch, material, test temp, sign, conv. temp, sign
        static byte[] settings = { 2, 1, 0, 1, 20, 0, 75, 0 };
        static bool testing, paused;
        static int seconds;
        static float lastOhms;
        static readonly object gate = new object();   // held by every answer and every frame sent
        static Timer seconder, discharger;
        // stored results: when, and the data of their 0x46 and 0x48 answers
        static readonly List<Tuple<DateTime, byte[], byte[]>> results = new List<Tuple<DateTime, byte[], byte[]>>();

        static void Main(string[] args)
        {
            if (args.Length > 0) ohms = float.Parse(args[0], CultureInfo.InvariantCulture);
            port = new SerialPort(args.Length > 1 ? args[1] : "/tmp/dcresistor-instrument");
            port.Open();
            seconder = new Timer(Tick, null, 1000, 1000);
            new Thread(ReadConsole) { IsBackground = true }.Start();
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
                    lock (gate) Answer(command, data);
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
                case 0x2F:  // read parameters: type 10A, currents 10mA .. 10A and 自动, the last settings
                    Send(0x2F, Join(new byte[] { 0x03, (byte)(settings[0] | 0x80), 0, 1, 2, 3, 4, 5, 0xFF, 0xFF }, settings.Skip(1).Take(7).ToArray()));
                    break;
                case 0x23:  // start a test with these settings
                    settings = data;
                    testing = true;
                    paused = false;
                    seconds = 0;
                    Send(0x23, Join(BitConverter.GetBytes(Amps()), BitConverter.GetBytes(Amps() * ohms), new byte[2]));
                    break;
                case 0x28:  // [1] pause, [0] resume
                    paused = data[0] == 1;
                    break;
                case 0x26:  // stop the current; discharged a second later
                    testing = false;
                    Send(0x26, 0);
                    discharger = new Timer(delegate { lock (gate) Send(0x25, 0, 0, 0, 0); }, null, 1000, Timeout.Infinite);
                    break;
                case 0x22:  // store the result
                    DateTime now = DateTime.Now + clockOffset;
                    results.Add(Tuple.Create(now,
                        Join(Clock(now), new[] { Bcd(settings[1]) }, FourDigits(lastOhms), FourDigits(Amps()), sn),
                        Join(tester, location, new byte[] { 0xAA, 0xAA, settings[2] }, settings.Skip(3).ToArray(), new byte[1])));
                    Send(0x22, 0);
                    break;
                case 0x21:  // print
                    Send(0x21, 0);
                    break;
                case 0x29:  // leave the test screen
                    testing = false;
                    Send(0x29, 0);
                    Send(0xC0, 0);
                    break;
                case 0x4A:  // converted resistance of the last measurement
                    Send(0x4A, Join(new byte[1], BitConverter.GetBytes(Converted(data[0], Temp(data, 1), Temp(data, 3)))));
                    break;
                case 0x4F:  // the history list: one line a stored result
                    for (int i = 0; i < results.Count; i++) Send(0x4F, Join(new byte[] { (byte)i, 0 }, Clock(results[i].Item1)));
                    break;
                case 0x46:  // one stored result: time, position, R, I, SN
                    Send(0x46, results[data[0]].Item2);
                    break;
                case 0x48:  // one stored result: tester, location, temperatures and material
                    Send(0x48, results[data[0]].Item3);
                    break;
                case 0x45:  // delete one
                    results.RemoveAt(data[0]);
                    Send(0x45, 0);
                    break;
                case 0x44:  // delete all
                    results.Clear();
                    Send(0x44, 0);
                    break;
                case 0x49:  // leave the history
                    Send(0x49, 0);
                    break;
                case 0x64:  // SN
                    sn = data;
                    Send(0x64, 0);
                    break;
                case 0x65:  // tester
                    tester = data;
                    Send(0x65, 0);
                    break;
                case 0x66:  // location
                    location = data;
                    Send(0x66, 0);
                    break;
                case 0x67:  // date: BCD yy, mon, d
                    SetClock(new DateTime(2000 + FromBcd(data[0]), FromBcd(data[1]), FromBcd(data[2])) + (DateTime.Now + clockOffset).TimeOfDay);
                    Send(0x67, 0);
                    break;
                case 0x68:  // time: BCD h, min, s
                    SetClock((DateTime.Now + clockOffset).Date + new TimeSpan(FromBcd(data[0]), FromBcd(data[1]), FromBcd(data[2])));
                    Send(0x68, 0);
                    break;
                case 0x69:  // settings done
                    Send(0x69, 0);
                    SendClock();
                    break;
            }
        }

        // Once a second during a test, not while paused: I, V, R, seconds; with the switch on, also the converted R.
        static void Tick(object state)
        {
            lock (gate)
            {
                if (!testing || paused) return;
                seconds++;
                lastOhms = ohms;
                byte[] data = Join(BitConverter.GetBytes(Amps()), BitConverter.GetBytes(Amps() * ohms), BitConverter.GetBytes(ohms), BitConverter.GetBytes((ushort)seconds));
                if (settings[2] == 1) data = Join(data, new byte[1], BitConverter.GetBytes(Converted(settings[3], Temp(settings, 4), Temp(settings, 6))));
                Send(0x24, data);
            }
        }

        // A line "drop" sends 0x27: the link was lost during a test.
        static void ReadConsole()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "drop") lock (gate) Send(0x27, new byte[9]);
            }
        }

        static float Amps()
        {
            return amps[settings[0]];
        }

        // R x (K + conv. temp) / (K + test temp), K = 235 for copper (1), 225 for aluminium (0)
        static float Converted(byte material, int testTemp, int convTemp)
        {
            int k = material == 1 ? 235 : 225;
            return lastOhms * (k + convTemp) / (k + testTemp);
        }

        // a temperature byte and its sign byte: [t, 0] or [256 + t, 1]
        static int Temp(byte[] data, int at)
        {
            return data[at + 1] == 0 ? data[at] : data[at] - 256;
        }

        static void SendClock()
        {
            Send(0xB0, Join(Clock(DateTime.Now + clockOffset), new byte[2]));
        }

        // BCD s, min, h, d, mon, yy
        static byte[] Clock(DateTime t)
        {
            return new[] { Bcd(t.Second), Bcd(t.Minute), Bcd(t.Hour), Bcd(t.Day), Bcd(t.Month), Bcd(t.Year % 100) };
        }

        // four digits (big-endian) and a range code c: the value is digits / 10^(c - 1) of the unit,
        // c 0..1 kilo, 2..4 unit, 5..7 milli, 8..10 micro
        static byte[] FourDigits(double v)
        {
            int c = 4 - (int)Math.Floor(Math.Log10(v));
            int digits = (int)Math.Round(v * Math.Pow(10, c - 1));
            if (digits > 9999) digits = (int)Math.Round(v * Math.Pow(10, --c - 1));
            return new[] { (byte)(digits >> 24), (byte)(digits >> 16), (byte)(digits >> 8), (byte)digits, (byte)c };
        }

        static void Send(byte command, params byte[] data)
        {
            byte[] frame = Frame(command, data);
            port.Write(frame, 0, frame.Length);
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

        static void SetClock(DateTime t)
        {
            clockOffset = t - DateTime.Now;
        }

        static int FromBcd(byte b)
        {
            return b / 16 * 10 + b % 16;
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
