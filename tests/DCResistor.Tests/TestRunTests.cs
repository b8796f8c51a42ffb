/*
 * Runs the test screen against replies written by the bench. Reading parameters fills the settings
 * controls, and start sends them in 0x23. Each 0x24 measurement updates current, voltage,
 * resistance and time. Pause, stop, discharge, save, print and leaving the test each send their
 * command and switch the buttons. Also checks the converted-resistance request and the link-lost
 * notice.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DCResistor.Tests
{
    public class TestRunTests
    {
        // 仪器回复 0x2F：10A 型，电流 10mA..10A（10A 重复一次）和自动，选 1A，分接 3，折算开，铜，测试温度 -20，折算温度 75
        static void ReadParameters(Bench bench)
        {
            bench.Click("btnReadPara");
            // The checksum 0x54 is 0x24 + 0x2F + 0x01 + 0x00.
            Assert.Equal(new byte[] { 0x24, 0x2F, 0x01, 0x00, 0x54, 0x2A }, bench.Received());
            // Type 0x03 is shown as 10A. The high bit of 0x82 marks the selected current code, 2,
            // which is 1A. Codes 0 to 5, a repeated 5 and 0xFF (自动) give seven list entries. Then
            // come position 3, switch 1, material 1, test temperature 236 with sign 1 (-20), and
            // conversion temperature 75 with sign 0.
            bench.Reply(0x2F, new byte[] { 0x03, 0x82, 0, 1, 2, 3, 4, 5, 5, 0xFF, 3, 1, 1, 236, 1, 75, 0 });
        }

        // 开始测试并收到 0x23：测试界面的按钮随之切换
        static void StartTest(Bench bench)
        {
            ReadParameters(bench);
            bench.Click("btnStart");
            bench.Received();
            // The start answer is current 1 A and voltage 1.5 V as floats, then two zero bytes.
            bench.Reply(0x23, BitConverter.GetBytes(1f), BitConverter.GetBytes(1.5f), new byte[2]);
        }

        static byte[] Measurement(float ohms)
        {
            // Current 1 A, then voltage and resistance both set to the given value, as floats.
            // Then the seconds as 65, 0, which is 65 seconds, shown as 1 minute 5 seconds.
            return new[] { 1f, ohms, ohms }.SelectMany(BitConverter.GetBytes).Concat(new byte[] { 65, 0 }).ToArray();
        }

        [Fact]
        public void ReadParametersShowsTheInstrumentsSettings()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                ReadParameters(bench);
                Assert.Equal("10A", bench.Text("lblDeviceType"));
                Assert.Equal(new[] { "10mA", "100mA", "1A", "3A", "5A", "10A", "自动" }, bench.Get<ComboBox>("ccbCurrents").Items.Cast<string>());
                Assert.Equal("1A", bench.Text("ccbCurrents"));
                Assert.Equal("3", bench.Text("ccbTestPosition"));
                Assert.Equal("开", bench.Text("ccbTempSwitch"));
                Assert.Equal("铜", bench.Text("ccbMatrl"));
                Assert.Equal("-20", bench.Text("ccbTestTemp"));
                Assert.Equal("75", bench.Text("ccbTransTemp"));
            }
        }

        [Fact]
        public void StartSendsTheSettingsAndShowsTheMeasurement()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                ReadParameters(bench);
                bench.Get<ComboBox>("ccbTestTemp").Text = "-5";
                bench.Click("btnStart");
                // Data length 8, then: current code 2, position 3, switch 1, material 1, test
                // temperature -5 sent as 256 - 5 = 251 with sign 1, and conversion temperature 75
                // with sign 0.
                Assert.Equal(new byte[] { 0x23, 8, 2, 3, 1, 1, 251, 1, 75, 0 }, bench.Received().Skip(1).Take(10));
                bench.Reply(0x23, BitConverter.GetBytes(1f), BitConverter.GetBytes(1.5f), new byte[2]);
                Assert.False(bench.Get<Button>("btnStart").Enabled);
                Assert.Equal("测试电流: 1 A", bench.Text("lblTestCurrent"));
                // After the measurement come a zero byte and the converted resistance as a float,
                // the longer form sent while the conversion switch is on.
                bench.Reply(0x24, Measurement(1.5f), new byte[1], BitConverter.GetBytes(1.8235294f));
                Assert.Equal("测试电压: 1.5 V", bench.Text("lblVoltage"));
                Assert.Equal("实测电阻: 1.5 Ω", bench.Text("lblResistor"));
                Assert.Equal("折算电阻: 1.823 Ω", bench.Text("lblResistor2"));
                Assert.Equal("载流时间: 1分5秒", bench.Text("lblCarrierTime"));
                // Pausing becomes possible only once a measurement has been received.
                Assert.True(bench.Get<Button>("btnPause").Enabled);
            }
        }

        [Fact]
        public void StartWithAPositionThatIsNotAWholeNumberSendsNothing()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                ReadParameters(bench);
                // A position that is not a whole number must be rejected before any frame is
                // written.
                bench.Get<ComboBox>("ccbTestPosition").Text = "1.5";
                bench.Click("btnStart");
                bench.AssertNothingReceived();
                Assert.Equal("分接位置必须是整数", bench.Text("lblAlarm"));
            }
        }

        [Fact]
        public void MeasuredResistanceIsShownInItsUnit()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                StartTest(bench);
                // Each measured value is expected in its own unit: 0.0005 Ω as 500 μΩ, 0.25 Ω as
                // 250 mΩ, 1.5 Ω as is, and 2500 Ω as 2.5 kΩ.
                foreach (var shown in new[] { Tuple.Create(0.0005f, "500 μΩ"), Tuple.Create(0.25f, "250 mΩ"), Tuple.Create(1.5f, "1.5 Ω"), Tuple.Create(2500f, "2.5 kΩ") })
                {
                    bench.Reply(0x24, Measurement(shown.Item1));
                    Assert.Equal("实测电阻: " + shown.Item2, bench.Text("lblResistor"));
                }
            }
        }

        [Fact]
        public void PauseAndResumeSend28()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                StartTest(bench);
                bench.Reply(0x24, Measurement(1.5f));
                bench.Click("btnPause");
                // Pause sends data 1 and resume sends 0. Their checksums are 0x24 + 0x28 + 0x01 +
                // 1 = 0x4E and 0x4D.
                Assert.Equal(new byte[] { 0x24, 0x28, 0x01, 0x01, 0x4E, 0x2A }, bench.Received());
                bench.Click("btnResume");
                Assert.Equal(new byte[] { 0x24, 0x28, 0x01, 0x00, 0x4D, 0x2A }, bench.Received());
            }
        }

        [Fact]
        public void StopSends26AndTheDischargeEnablesLeavingTheTest()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                StartTest(bench);
                bench.Click("btnExit");
                Assert.Equal(new byte[] { 0x24, 0x26, 0x01, 0x00, 0x4B, 0x2A }, bench.Received());
                // Confirming the stop enables save and print. The later 0x25 frame, with four data
                // bytes, enables leaving the test.
                bench.Reply(0x26, new byte[1]);
                Assert.Equal("下位机已结束消弧    ", bench.Get<ToolStripStatusLabel>("toolStripStatusLabel5").Text);
                Assert.True(bench.Get<Button>("btnSave").Enabled);
                Assert.True(bench.Get<Button>("btnPrint").Enabled);
                bench.Reply(0x25, new byte[4]);
                Assert.True(bench.Get<Button>("btnExitTest").Enabled);
            }
        }

        [Theory]
        [InlineData("btnSave", 0x22, "测试结果已存入下位机    ")]
        [InlineData("btnPrint", 0x21, "下位机已打印    ")]
        public void SaveAndPrintAreDoneByTheInstrument(string button, byte command, string status)
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                StartTest(bench);
                bench.Click("btnExit");
                bench.Received();
                bench.Reply(0x26, new byte[1]);
                bench.Click(button);
                // Only start, command, length and the zero data byte are compared, because the
                // checksum differs for each command.
                Assert.Equal(new byte[] { 0x24, command, 0x01, 0x00 }, bench.Received().Take(4));
                bench.Reply(command, new byte[1]);
                Assert.Equal(status, bench.Get<ToolStripStatusLabel>("toolStripStatusLabel5").Text);
            }
        }

        [Fact]
        public void LeavingTheTestSends29AndGivesTheMainButtonsBack()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                StartTest(bench);
                bench.Click("btnExit");
                bench.Received();
                // The stop confirmation is skipped here. The 0x25 frame alone comes before
                // btnExitTest is clicked.
                bench.Reply(0x25, new byte[4]);
                bench.Click("btnExitTest");
                Assert.Equal(new byte[] { 0x24, 0x29, 0x01, 0x00, 0x4E, 0x2A }, bench.Received());
                bench.Reply(0x29, new byte[1]);
                // The instrument answers leaving with 0x29 and then 0xC0. The status line is
                // checked after both.
                bench.Reply(0xC0, new byte[1]);
                Assert.Equal("已退出测试界面到主菜单    ", bench.Get<ToolStripStatusLabel>("toolStripStatusLabel5").Text);
                Assert.True(bench.Get<Button>("btnStart").Enabled);
                Assert.False(bench.Get<Button>("btnExitTest").Enabled);
                Assert.False(bench.Get<Button>("btnPause").Enabled);
            }
        }

        [Fact]
        public void ConvertedResistanceIsAskedWithMaterialAndTemperatures()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                ReadParameters(bench);
                bench.Click("button1");
                // button1 sends five data bytes taken from the controls: material 1, test
                // temperature 236 with sign 1 (-20), and conversion temperature 75 with sign 0.
                Assert.Equal(new byte[] { 0x4A, 5, 1, 236, 1, 75, 0 }, bench.Received().Skip(1).Take(7));
                // The answer is one zero byte, then the converted resistance as a float. 0.0123 Ω
                // is shown as 12.3 mΩ.
                bench.Reply(0x4A, new byte[1], BitConverter.GetBytes(0.0123f));
                Assert.Equal("折算电阻: 12.3 mΩ", bench.Text("lblResistor2"));
            }
        }

        [Fact]
        public void LinkLostDuringATestIsShown()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                StartTest(bench);
                // 0x27 with nine zero data bytes reports that the link was lost during a test.
                bench.Reply(0x27, new byte[9]);
                Assert.Equal("下位机测试中掉线    ", bench.Get<ToolStripStatusLabel>("toolStripStatusLabel5").Text);
            }
        }
    }
}
