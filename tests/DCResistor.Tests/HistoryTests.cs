/*
 * Checks the history screen. Querying clears the list and adds one line per 0x4F answer. Selecting
 * a line asks for that record with 0x46 and 0x48 and fills the detail labels. Deleting one or all
 * records sends 0x45 or 0x44 and updates the list before the instrument confirms. Leaving sends
 * 0x49 and gives the main buttons back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DCResistor.Tests
{
    public class HistoryTests
    {
        static readonly byte[] Tested = { 0x56, 0x34, 0x12, 0x15, 0x03, 0x26 };  // 2026/03/15 12:34:56，BCD 秒在前

        // 查询历史记录，仪器回复两条
        static ListBox History(Bench bench)
        {
            bench.Click("btnHistory");
            // The request has one data byte, 0. Its checksum 0x74 is 0x24 + 0x4F + 0x01.
            Assert.Equal(new byte[] { 0x24, 0x4F, 0x01, 0x00, 0x74, 0x2A }, bench.Received());
            // Each answer is the record's index, a zero byte, then the time. Two answers give two
            // lines.
            bench.Reply(0x4F, new byte[] { 0, 0 }, Tested);
            bench.Reply(0x4F, new byte[] { 1, 0 }, Tested);
            return bench.Get<ListBox>("listBox1");
        }

        static string Status(Bench bench)
        {
            return bench.Get<ToolStripStatusLabel>("toolStripStatusLabel5").Text;
        }

        [Fact]
        public void HistoryEmptiesTheListThenListsOneLineAStoredResult()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                // A line left over from an earlier query must be gone once the new query's answers
                // arrive.
                bench.Get<ListBox>("listBox1").Items.Add("上次查询的记录");
                var list = History(bench);
                Assert.Equal(new object[] { "2026年03月15日 12时34分56秒", "2026年03月15日 12时34分56秒" }, list.Items.Cast<object>());
                Assert.True(bench.Get<Button>("btnExitHistory").Enabled);
                Assert.False(bench.Get<Button>("btnStart").Enabled);
            }
        }

        [Fact]
        public void SelectingALineShowsThatStoredResult()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                // Setting SelectedIndex alone, with no click, must send both requests.
                History(bench).SelectedIndex = 1;
                // The data byte is the selected index, 1. The checksum is 0x24 + 0x46 + 0x01 +
                // 0x01 = 0x6C.
                Assert.Equal(new byte[] { 0x24, 0x46, 0x01, 0x01, 0x6C, 0x2A }, bench.Received());
                Assert.Equal(new byte[] { 0x24, 0x48, 0x01, 0x01, 0x6E, 0x2A }, bench.Received());
                // After the time come: BCD position 03; resistance digits 0x000005DC = 1500 with
                // range code 4; current digits 1000 with code 4; then the SN. A value is its
                // digits divided by 10^(code - 1), so 1500 / 10^3 shows as 1.500 Ω and 1000 / 10^3
                // as 1.000 A.
                bench.Reply(0x46, Tested, new byte[] { 0x03, 0, 0, 0x05, 0xDC, 4, 0, 0, 0x03, 0xE8, 4 }, Bench.Ascii("SN123456"));
                // After tester and location come: two 0xAA bytes; switch 1; material 1 (copper);
                // test temperature 236 with sign 1, that is 236 - 256 = -20; conversion
                // temperature 75 with sign 0; then a zero byte.
                bench.Reply(0x48, Bench.Ascii("TP000001LOCATION"), new byte[] { 0xAA, 0xAA, 1, 1, 236, 1, 75, 0, 0 });
                Assert.Equal("测试日期: 2026/03/15", bench.Text("lblDate"));
                Assert.Equal("测试时间: 12:34:56", bench.Text("lblTime"));
                Assert.Equal("分接位置: 03", bench.Text("lblHisPosition"));
                Assert.Equal("实测电阻: 1.500 Ω", bench.Text("lblResistor"));
                Assert.Equal("测试电流: 1.000 A", bench.Text("lblHisCurrent"));
                Assert.Equal("设备编号: SN123456", bench.Text("lblSN"));
                Assert.Equal("测试人员: TP000001", bench.Text("lblTP"));
                Assert.Equal("测试地点: LOCATION", bench.Text("lblTestLocation"));
                Assert.Equal("绕组材料: 铜", bench.Text("lblMa"));
                Assert.Equal("测试温度: -20度", bench.Text("lblTeTemp"));
                Assert.Equal("折算温度: +75度", bench.Text("lblTrTemp"));
                // With the switch byte at 1, the conversion-temperature label must be visible.
                Assert.True(bench.Get<Label>("lblTrTemp").Visible);
            }
        }

        [Fact]
        public void StoredResistanceIsShownInItsRange()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                foreach (var shown in new[] { Tuple.Create(1, "1.234 kΩ"), Tuple.Create(3, "12.34 Ω"), Tuple.Create(6, "12.34 mΩ"), Tuple.Create(9, "12.34 μΩ") })
                {
                    // The same digits, 1234, with range codes 1, 3, 6 and 9: 1234 / 10^0 Ω = 1.234
                    // kΩ, 1234 / 10^2 = 12.34 Ω, 1234 / 10^5 Ω = 12.34 mΩ, and 1234 / 10^8 Ω =
                    // 12.34 μΩ.
                    bench.Reply(0x46, Tested, new byte[] { 0x03, 0, 0, 0x04, 0xD2, (byte)shown.Item1, 0, 0, 0x03, 0xE8, 4 }, Bench.Ascii("SN123456"));
                    Assert.Equal("实测电阻: " + shown.Item2, bench.Text("lblResistor"));
                }
            }
        }

        [Fact]
        public void DeletingTheSelectedLineSends45AndRemovesIt()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                var list = History(bench);
                list.SelectedIndex = 1;
                // Consumes the 0x46 and 0x48 requests that the selection sent, so the next frame
                // read is the delete request.
                bench.Received();
                bench.Received();
                bench.Get<ToolStripMenuItem>("删除选中的历史记录ToolStripMenuItem").PerformClick();
                // The data byte is the selected index, 1. The checksum is 0x24 + 0x45 + 0x01 +
                // 0x01 = 0x6B.
                Assert.Equal(new byte[] { 0x24, 0x45, 0x01, 0x01, 0x6B, 0x2A }, bench.Received());
                // The line is removed at once, before the instrument confirms.
                Assert.Single(list.Items);
                bench.Reply(0x45, new byte[1]);
                // The status text ends in spaces and is compared exactly.
                Assert.Equal("下位机已删除一条历史记录    ", Status(bench));
            }
        }

        [Fact]
        public void DeletingAllSends44AndEmptiesTheList()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                var list = History(bench);
                bench.Get<ToolStripMenuItem>("删除所有历史记录ToolStripMenuItem").PerformClick();
                Assert.Equal(new byte[] { 0x24, 0x44, 0x01, 0x00, 0x69, 0x2A }, bench.Received());
                // The list is emptied before the 0x44 confirmation arrives.
                Assert.Empty(list.Items);
                bench.Reply(0x44, new byte[1]);
                Assert.Equal("下位机已清空全部历史记录    ", Status(bench));
            }
        }

        [Fact]
        public void LeavingHistorySends49AndGivesTheMainButtonsBack()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                History(bench);
                bench.Click("btnExitHistory");
                // The checksum 0x6E is 0x24 + 0x49 + 0x01 + 0x00.
                Assert.Equal(new byte[] { 0x24, 0x49, 0x01, 0x00, 0x6E, 0x2A }, bench.Received());
                bench.Reply(0x49, new byte[1]);
                Assert.True(bench.Get<Button>("btnHistory").Enabled);
                Assert.True(bench.Get<Button>("btnStart").Enabled);
                Assert.False(bench.Get<Button>("btnExitHistory").Enabled);
            }
        }
    }
}
