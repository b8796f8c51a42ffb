/*
 * A new Tester, with no port opened yet, must list the serial ports including the near-end
 * /dev/ttyS20, ask for a port to be chosen, and keep every connection, history and test button
 * disabled.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DCResistor.Tests
{
    public class StartTests
    {
        [Fact]
        public void NewTesterListsPortsAsksForOneAndDisablesTestButtons()
        {
            using (var tester = new Tester())
            {
                Assert.Contains("/dev/ttyS20", Bench.Get<ListBox>(tester, "listBox3").Items.Cast<string>());
                Assert.Equal("请点击选择串口", Bench.Get<Label>(tester, "lblAlarm").Text);
                foreach (var name in new[] { "btnDisconnect", "btnHistory", "btnExitHistory", "btnStart", "btnPause", "btnResume", "btnExit", "btnPrint", "btnSave" })
                {
                    Assert.False(Bench.Get<Button>(tester, name).Enabled, name);
                }
            }
        }
    }
}
