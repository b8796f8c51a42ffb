/*
 * Checks the system-settings button. It sends six frames in order: SN, tester, location, the PC's
 * date, the PC's time and a settings-done frame. Once all six are confirmed, the status line
 * reports completion. The following 0xB0 clock frame is shown as the instrument's time.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DCResistor.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// A BCD byte holds tens in the high nibble and units in the low nibble, so 0x26 becomes 2
        /// * 10 + 6 = 26.
        /// </summary>
        static int FromBcd(byte b)
        {
            return b / 16 * 10 + b % 16;
        }

        [Fact]
        public void SettingsSendSnTesterLocationAndThePcsClockThenShowTheInstrumentsClock()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                // A tester name shorter than eight characters. It is expected to go out padded
                // with spaces to eight bytes.
                bench.Get<TextBox>("textBoxTP").Text = "LI";
                // Starts one second early because the frames carry whole seconds only, so the sent
                // time can fall just before the moment the click began.
                DateTime before = DateTime.Now.AddSeconds(-1);
                bench.Click("btnSysSet");
                DateTime after = DateTime.Now;
                var frames = Enumerable.Range(0, 6).Select(i => bench.Received()).ToArray();
                Assert.Equal(new byte[] { 0x64, 0x65, 0x66, 0x67, 0x68, 0x69 }, frames.Select(f => f[1]));
                Assert.Equal(Bench.Ascii("SN123456"), frames[0].Skip(3).Take(frames[0][2]));
                Assert.Equal(Bench.Ascii("LI      "), frames[1].Skip(3).Take(frames[1][2]));
                Assert.Equal(Bench.Ascii("LOCATION"), frames[2].Skip(3).Take(frames[2][2]));
                // The settings-done frame carries one data byte, 0.
                Assert.Equal(new byte[] { 0x69, 1, 0 }, frames[5].Skip(1).Take(3));
                // The date frame holds BCD year, month and day, and the time frame holds BCD hour,
                // minute and second, each from data byte 3 onward.
                var sent = new DateTime(2000 + FromBcd(frames[3][3]), FromBcd(frames[3][4]), FromBcd(frames[3][5]), FromBcd(frames[4][3]), FromBcd(frames[4][4]), FromBcd(frames[4][5]));
                Assert.InRange(sent, before, after);
                foreach (byte command in new byte[] { 0x64, 0x65, 0x66, 0x67, 0x68, 0x69 })
                {
                    // Each command is confirmed with one zero data byte, in the order the frames
                    // were sent.
                    bench.Reply(command, new byte[1]);
                }
                Assert.Equal("下位机已完成系统设置并退出    ", bench.Get<ToolStripStatusLabel>("toolStripStatusLabel5").Text);
                // BCD seconds, minutes, hours, day, month and two-digit year, then two zero bytes.
                bench.Reply(0xB0, new byte[] { 0x56, 0x34, 0x12, 0x15, 0x03, 0x26, 0, 0 });
                Assert.Equal("仪器时间：2026/03/15  12:34:56", bench.Get<ToolStripStatusLabel>("toolStripStatusLabel6").Text);
            }
        }
    }
}
