/*
 * Checks how received bytes are cut into frames, using 0x4F because each accepted frame adds
 * exactly one line to listBox1. A frame split across two reads must be decoded once, whole. Bytes
 * before a good frame that fail the start, tail, checksum or length check must add nothing.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DCResistor.Tests
{
    // DealData 所依赖的帧规则，以 0x4F（每帧在 listBox1 中添加一行）为例
    public class FrameTests
    {
        /// <summary>
        /// Data is the index, a zero byte, then six BCD clock bytes starting with seconds.
        /// </summary>
        static readonly byte[] Good = DCResistor.Instrument.Instrument.Frame(0x4F, 0, 0, 0x56, 0x34, 0x12, 0x15, 0x03, 0x26);

        [Fact]
        public void FrameSplitOverTwoReadsIsDecodedOnceWhole()
        {
            using (var bench = new Bench())
            {
                bench.Connect();
                var list = bench.Get<ListBox>("listBox1");
                // The first six bytes are the header and three of the eight data bytes. An
                // incomplete frame must stay buffered and add no line until the rest arrives.
                bench.Raw(Good.Take(6).ToArray());
                Assert.Empty(list.Items);
                bench.Raw(Good.Skip(6).ToArray());
                Assert.Equal(new object[] { "2026年03月15日 12时34分56秒" }, list.Items.Cast<object>());
            }
        }

        [Fact]
        public void BadBytesAreSkippedAndTheGoodFrameAfterThemIsDecoded()
        {
            byte[] wrongTail = (byte[])Good.Clone();
            wrongTail[wrongTail.Length - 1] = 0x2B;
            byte[] wrongSum = (byte[])Good.Clone();
            wrongSum[wrongSum.Length - 2]++;
            // A correctly framed 0x4F whose data is one byte short: its checksum and tail are
            // right, but it must still add no line.
            byte[] wrongLength = DCResistor.Instrument.Instrument.Frame(0x4F, 0, 0, 0x56, 0x34, 0x12, 0x15, 0x03);
            using (var bench = new Bench())
            {
                bench.Connect();
                var list = bench.Get<ListBox>("listBox1");
                int lines = 0;
                foreach (byte[] bad in new[] { new byte[] { 0x00, 0x4F, 0x2A }, wrongTail, wrongSum, wrongLength })
                {
                    // Each bad prefix arrives in the same read as a good frame. The count growing
                    // by exactly one shows that the bad bytes added nothing and that decoding
                    // picked up again at the good frame's start.
                    bench.Raw(bad.Concat(Good).ToArray());
                    Assert.Equal(++lines, list.Items.Count);
                }
            }
        }
    }
}
