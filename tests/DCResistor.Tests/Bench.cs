/*
 * Drives a shown Tester form from the far end of a virtual serial cable, with the tests acting as
 * the instrument. The form talks on the near end, /dev/ttyS20. Bench writes instrument frames to
 * the far port, waits until they reach the form's serialPort1, then raises the receive event
 * itself, so the form's handler has run before the next assertion. Frames the form sends are read
 * back whole with Received. Every Bench opens the same far port, so tests run one at a time.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DCResistor.Tests
{
    // 测试台：显示的 Tester 窗体，测试在虚拟串口线的另一端扮演仪器
    sealed class Bench : IDisposable
    {
        public readonly Tester Tester = new Tester();
        readonly SerialPort far = new SerialPort("/tmp/dcresistor-instrument");

        public Bench()
        {
            // Reads on the far port throw after two seconds with no data, so a frame the form
            // never sends fails the test instead of hanging it.
            far.ReadTimeout = 2000;
            far.Open();
            Tester.Show();
        }

        public T Get<T>(string name)
        {
            return Get<T>(Tester, name);
        }

        public static T Get<T>(Form form, string name)
        {
            // Reads a private instance field by name. If the name is wrong, GetField returns null
            // and this line throws.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        public string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        // 选择 /dev/ttyS20，连接，并以仪器身份回复 0xBB
        public void Connect()
        {
            Get<ListBox>("listBox3").SelectedItem = "/dev/ttyS20";
            Click("btnComConnect");
            Received();
            Reply(0xBB, Ascii("SN123456TP000001LOCATION"), new byte[3]);
        }

        // 仪器端收到的下一帧
        public byte[] Received()
        {
            byte[] frame = new byte[3];
            ReadInto(frame, 0);
            // Byte 2 is the data length, so the whole frame is that length plus five: start,
            // command, length, checksum and tail. A frame with one data byte is 6 bytes long.
            Array.Resize(ref frame, frame[2] + 5);
            ReadInto(frame, 3);
            return frame;
        }

        void ReadInto(byte[] buffer, int from)
        {
            while (from < buffer.Length)
            {
                // Read can return fewer bytes than asked for, so this loops until the buffer is
                // full.
                from += far.Read(buffer, from, buffer.Length - from);
            }
        }

        public void AssertNothingReceived()
        {
            // Gives any frame the form wrote time to reach the far port before checking that the
            // port is empty.
            Thread.Sleep(300);
            Assert.Equal(0, far.BytesToRead);
        }

        public void Reply(byte command, params byte[][] data)
        {
            // The parts are joined in order into one data block, then framed with the same
            // checksum rule the instrument uses.
            byte[] all = new byte[0];
            foreach (byte[] d in data)
            {
                int at = all.Length;
                Array.Resize(ref all, at + d.Length);
                d.CopyTo(all, at);
            }
            Raw(DCResistor.Instrument.Instrument.Frame(command, all));
        }

        // 仪器端发出原始字节，等它们全部到达程序的串口后触发接收事件
        public void Raw(params byte[] bytes)
        {
            SerialPort port = Get<SerialPort>("serialPort1");
            far.Write(bytes, 0, bytes.Length);
            Stopwatch watch = Stopwatch.StartNew();
            // Stops waiting after two seconds, so a short write still reaches the handler with
            // whatever bytes arrived.
            while (port.BytesToRead < bytes.Length && watch.ElapsedMilliseconds < 2000)
            {
                Thread.Sleep(10);
            }
            // Runs the form's receive handler on this thread, so the form's state is already
            // updated when Raw returns.
            DCResistor.Launcher.Launcher.RaiseDataReceived();
        }

        public static byte[] Ascii(string s)
        {
            return System.Text.Encoding.ASCII.GetBytes(s);
        }

        public void Dispose()
        {
            Tester.Dispose();
            far.Close();
        }
    }
}
