/*
 * Checks connecting and disconnecting. Choosing the near-end port and clicking connect sends the
 * 0xBB request, and the instrument's answer fills in its identity and enables testing. With no
 * port chosen, nothing is sent. Disconnecting closes the port and disables the buttons again.
 */
using System.IO.Ports;
using System.Windows.Forms;
using Xunit;

namespace DCResistor.Tests
{
    public class ConnectTests
    {
        [Fact]
        public void ConnectSendsBBAndShowsTheInstrumentsIdentity()
        {
            using (var bench = new Bench())
            {
                bench.Get<ListBox>("listBox3").SelectedItem = "/dev/ttyS20";
                bench.Click("btnComConnect");
                // One data byte, 0. The checksum 0xE0 is the low byte of 0x24 + 0xBB + 0x01 +
                // 0x00.
                Assert.Equal(new byte[] { 0x24, 0xBB, 0x01, 0x00, 0xE0, 0x2A }, bench.Received());
                // The 24 ASCII characters are expected to show as three 8-byte fields: SN, tester
                // and location, followed by three zero bytes.
                bench.Reply(0xBB, Bench.Ascii("SN123456TP000001LOCATION"), new byte[3]);
                Assert.Equal("已经通过 /dev/ttyS20 连接到仪器", bench.Text("lblAlarm"));
                Assert.Equal("SN123456", bench.Text("textBoxSN"));
                Assert.Equal("TP000001", bench.Text("textBoxTP"));
                Assert.Equal("LOCATION", bench.Text("textBoxLocation"));
                Assert.True(bench.Get<Button>("btnStart").Enabled);
            }
        }

        [Fact]
        public void ConnectWithNoPortChosenSendsNothing()
        {
            using (var bench = new Bench())
            {
                bench.Click("btnComConnect");
                // With no port selected, the form must neither open the port nor write anything.
                bench.AssertNothingReceived();
                Assert.False(bench.Get<SerialPort>("serialPort1").IsOpen);
                Assert.Equal("请点击选择串口", bench.Text("lblAlarm"));
            }
        }

        [Fact]
        public void DisconnectClosesThePortAndRestoresTheButtons()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                bench.Click("btnDisconnect");
                Assert.False(bench.Get<SerialPort>("serialPort1").IsOpen);
                // After disconnecting, the alarm line goes back to asking for a port, as on a
                // fresh form.
                Assert.Equal("请点击选择串口", bench.Text("lblAlarm"));
                Assert.True(bench.Get<Button>("btnComConnect").Enabled);
                foreach (var name in new[] { "btnDisconnect", "btnHistory", "btnExitHistory", "btnStart", "btnReadPara" })
                {
                    Assert.False(bench.Get<Button>(name).Enabled, name);
                }
                Assert.False(bench.Get<GroupBox>("grpSysSetting").Enabled);
            }
        }
    }
}
