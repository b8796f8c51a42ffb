/*
 * Parses the replies the instrument sends over the serial link, taking them from the shared
 * receive buffer (bufferArray with its count bufferArrayLen) and showing their contents on this
 * form. Each frame is: header 0x24, a command code, a length byte N, N payload bytes, one further
 * byte, and tail 0x2A, so N+5 bytes in all. A frame is accepted only if its code is known, N fits
 * that code, the tail sits at index N+4 and checkSum() passes. On any mismatch one byte is dropped
 * and the scan restarts. An incomplete frame is left in the buffer for a later call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace DCResistor
{
    public partial class Tester : Form
    {
        /// <summary>
        /// Works through as many frames as the buffer holds. Each pass looks only at the front of
        /// bufferArray. A break inside a case leaves just the switch, not the while loop, so the
        /// next pass starts on whatever follows the frame just removed. The method can therefore be
        /// called again each time new bytes arrive, and it picks up where the buffered data stands.
        /// </summary>
        private void DealData()
        {
            // Scratch buffer shared by every float decode below. It is refilled with four
            // consecutive frame bytes before each BitConverter.ToSingle call, which reads them in
            // the host's byte order. On a little-endian PC the lowest-index byte is therefore the
            // least significant byte of the float.
            byte[] by4 = new Byte[4];
            // Holds the 32-bit integer values assembled in the 0x46 history reply. Those are built
            // most-significant byte first, the opposite order to the floats.
            int i;

            // The only exits from this loop are the return statements. They fire when fewer than
            // four bytes are buffered or when a frame's length byte asks for more bytes than have
            // arrived. Every other path calls DeleteRecvBuf with a count of at least one before
            // looping, so the loop ends as long as that call shortens bufferArrayLen.
            while (true)
            {
                // 如果缓存中没有四个字节 则返回等待再次接收
                if (bufferArrayLen < 4)
                {
                    // Four bytes are enough to read the header, the code and the length byte, plus
                    // one more. All checks made before a case's own length test read only indexes
                    // 0 to 3, so none of them can run past the buffered data.
                    return;
                }
                // 如果不是包头字节 则清除第一个字节 重来判断
                if (bufferArray[0] != 0x24)
                {
                    // Dropping a single byte, not a whole guessed frame, lets a real frame that
                    // begins after some junk be found. For example, with 00 24 21 01 … buffered,
                    // this pass drops the 00 and the next pass sees 0x24 at index 0.
                    DeleteRecvBuf(1);
                    continue;
                }
                else if (bufferArray[1] == 0x21 || bufferArray[1] == 0x22 || bufferArray[1] == 0x23 || bufferArray[1] == 0x24 
                    || bufferArray[1] == 0x25 || bufferArray[1] == 0x26 || bufferArray[1] == 0x27 || bufferArray[1] == 0x29
                    || bufferArray[1] == 0x44 || bufferArray[1] == 0x45 || bufferArray[1] == 0x46 || bufferArray[1] == 0x48 
                    || bufferArray[1] == 0x49
                    || bufferArray[1] == 0x64 || bufferArray[1] == 0x65 || bufferArray[1] == 0x66 || bufferArray[1] == 0x67
                    || bufferArray[1] == 0x68 || bufferArray[1] == 0x69
                    || bufferArray[1] == 0x2F || bufferArray[1] == 0x4F || bufferArray[1] == 0xB0 || bufferArray[1] ==0xBB
                    || bufferArray[1] == 0xC0 || bufferArray[1] == 0x4A)
                {
                    // 如果是本下位机发送的命令码 往下走
                }
                else
                {
                    // Here the 0x24 at the front is treated as a false header, and only that byte
                    // is dropped. The byte that was the code becomes the new index 0 and gets its
                    // own header test.
                    DeleteRecvBuf(1);  // 如果不是 则往后继续判断
                    continue;
                }
                // The whitelist above and the case labels below name the same codes. A new reply
                // code must be added to both, or its frames are discarded before they reach the
                // switch. Note that 0x24 is both the header value and a command code, so a
                // measurement frame starts 24 24.
                switch (bufferArray[1])
                {   // 收到对应发送命令的回复
                    // Print acknowledgement. N must be exactly 1, so the frame is 6 bytes with the
                    // tail at index 5. The single payload byte is never read. This check-length,
                    // wait, check-tail, check-sum sequence is the pattern repeated by every case
                    // except 0x24.
                    case 0x21:  // 仪器已打印后回复
                        {
                            // A wrong length byte means this is not a real 0x21 frame. Only the
                            // header is dropped, so any genuine frame hidden inside these bytes
                            // can still be found.
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                // With N = 1 the frame needs 6 bytes. If only 5 are buffered, the
                                // method returns and leaves them all in place, and the next call
                                // re-parses from the same header once the last byte has arrived.
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                // The tail must sit right after the payload and the one extra
                                // byte, at index N+4 (index 5 here).
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    // checkSum() takes no arguments, so it can judge the frame
                                    // only through the class's shared state. It is called while
                                    // the frame is still at the front of the buffer, before
                                    // DeleteRecvBuf removes it.
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        // The same flag is also set by the 0x22 acknowledgement
                                        // below.
                                        forbiddenPause = true;
                                        toolStripStatusLabel5.Text = "下位机已打印    ";
                                        // The argument bufferArray[2] + 5 is evaluated before
                                        // DeleteRecvBuf runs, so it still reads this frame's
                                        // length byte. For N = 1 exactly 6 bytes are removed, the
                                        // whole frame.
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Acknowledgement that the instrument has stored the test result. It has the
                    // same 6-byte layout as 0x21 and differs from it only in the status text.
                    case 0x22:  // 仪器已经收到存储检测结果的命令
                        {
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        // Set here as in the 0x21 reply, alongside the status
                                        // message.
                                        forbiddenPause = true;
                                        toolStripStatusLabel5.Text = "测试结果已存入下位机    ";
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Start-of-test report. N must be 10, so the frame is 15 bytes with the tail
                    // at index 14. The payload holds a float at 3–6, four bytes at 7–10, and a
                    // two-byte carrying time at 11–12.
                    case 0x23:  // 返回检测到的“电流和载流时间”
                        {
                            float f1;
                            if (bufferArray[2] != 0x0A)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        // setStartTestStatus() runs first. The resistance and
                                        // voltage labels are then reset to bare captions until a
                                        // 0x24 frame brings values. The converted-resistance
                                        // caption is shown only when the temperature switch combo
                                        // has index 1 selected; otherwise that label is emptied.
                                        setStartTestStatus();
                                        lblResistor.Text = "实测电阻：";
                                        if (ccbTempSwitch.SelectedIndex == 1) lblResistor2.Text = "折算电阻：";
                                        else lblResistor2.Text = "";
                                        lblVoltage.Text = "测试电压：";
                                        // Bytes 3–6 are the measured current as a float.
                                        by4[0] = bufferArray[3];
                                        by4[1] = bufferArray[4];
                                        by4[2] = bufferArray[5];
                                        by4[3] = bufferArray[6];
                                        f1 = BitConverter.ToSingle(by4, 0);
                                        // The unit is chosen by size: below 0.001 the value is
                                        // scaled by 10^6 and shown in μA, below 1 by 10^3 in mA,
                                        // otherwise in A. Text of 6 or more characters is cut to
                                        // its first 5 characters, which truncates rather than
                                        // rounds. For example, 0.0123456 takes the mA branch and
                                        // becomes 12.3456, and if ToString yields "12.3456" the
                                        // label shows "12.34 mA". ToString uses the current
                                        // culture's decimal separator.
                                        if (f1 < 0.001)
                                            if ((f1 * 1000000).ToString().Length < 6) lblTestCurrent.Text = "测试电流: " + (f1 * 1000000).ToString() + " μA";
                                            else lblTestCurrent.Text = "测试电流: " + (f1 * 1000000).ToString().Remove(5) + " μA";
                                        else if(f1<1)
                                            if ((f1 * 1000).ToString().Length < 6) lblTestCurrent.Text = "测试电流: " + (f1 * 1000).ToString() + " mA";
                                            else lblTestCurrent.Text = "测试电流: " + (f1 * 1000).ToString().Remove(5) + " mA";
                                        else if (f1.ToString().Length < 6) lblTestCurrent.Text = "测试电流: " + f1.ToString() + " A";
                                        else lblTestCurrent.Text = "测试电流: " + f1.ToString().Remove(5) + " A";
                                        by4[0] = bufferArray[7];
                                        by4[1] = bufferArray[8];
                                        by4[2] = bufferArray[9];
                                        by4[3] = bufferArray[10];
                                        f1 = BitConverter.ToSingle(by4, 0);
                                        // The carrying time is a 16-bit seconds count, low byte
                                        // first (index 11), shown as minutes and seconds. For
                                        // example, byte 11 = 0x2C (44) and byte 12 = 0x01 give 256
                                        // + 44 = 300 seconds, which displays as 5分0秒.
                                        lblCarrierTime.Text = "载流时间: " + ((bufferArray[12] * 256 + bufferArray[11]) / 60).ToString() + "分" + ((bufferArray[12] * 256 + bufferArray[11]) % 60).ToString() + "秒";
                                        // The exit button becomes usable once the test has
                                        // started.
                                        btnExit.Enabled = true;
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Measurement report, in one of two sizes. N = 14 gives 19 bytes (tail at 18)
                    // carrying current, voltage, resistance and time. N = 19 gives 24 bytes (tail
                    // at 23) and adds a converted resistance.
                    case 0x24: // 返回测试的“电流，载流时间，电压，电阻”3v以下加发折算下的电阻
                        {
                            float f;
                            // In this case the wait for N+5 bytes comes before N is checked
                            // against 14 or 19. Any length byte from 0 to 255 is first waited for,
                            // and the frame is judged only once that many bytes have arrived.
                            if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                            {
                                return;
                            }
                            if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                            {
                                DeleteRecvBuf(1);
                                break;
                            }
                            else
                            {
                                if (!checkSum())    // 如果校验码不正确 则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else if (bufferArray[2] != 0x0E && bufferArray[2] != 0x13)  // 如果数据长度不对 则往后继续判断
                                {
                                    // Only N = 14 or N = 19 are accepted, and this test runs after
                                    // the tail and checksum tests. A frame of any other length
                                    // that passes both is still dropped one byte at a time.
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    // 14-byte payload layout: current float at 3–6, voltage float
                                    // at 7–10, resistance float at 11–14, and carrying seconds at
                                    // 15–16, low byte first.
                                    if (bufferArray[2] == 0x0E)
                                    {
                                        // Current from bytes 3–6, shown with the same μA/mA/A
                                        // scaling and 5-character cut as in the 0x23 case.
                                        by4[0] = bufferArray[3];
                                        by4[1] = bufferArray[4];
                                        by4[2] = bufferArray[5];
                                        by4[3] = bufferArray[6];
                                        f = BitConverter.ToSingle(by4, 0);
                                        if (f < 0.001)
                                            if ((f * 1000000).ToString().Length < 6) lblTestCurrent.Text = "测试电流: " + (f * 1000000).ToString() + " μA";
                                            else lblTestCurrent.Text = "测试电流: " + (f * 1000000).ToString().Remove(5) + " μA";
                                        else if (f < 1)
                                            if ((f * 1000).ToString().Length < 6) lblTestCurrent.Text = "测试电流: " + (f * 1000).ToString() + " mA";
                                            else lblTestCurrent.Text = "测试电流: " + (f * 1000).ToString().Remove(5) + " mA";
                                        else if (f.ToString().Length < 6) lblTestCurrent.Text = "测试电流: " + f.ToString() + " A";
                                        else lblTestCurrent.Text = "测试电流: " + f.ToString().Remove(5) + " A";
                                        by4[0] = bufferArray[7];
                                        by4[1] = bufferArray[8];
                                        by4[2] = bufferArray[9];
                                        by4[3] = bufferArray[10];
                                        f = BitConverter.ToSingle(by4, 0);
                                        // The voltage uses the same three-way scaling, giving μV,
                                        // mV or V.
                                        if (f < 0.001)
                                            if ((f * 1000000).ToString().Length < 6) lblVoltage.Text = "测试电压: " + (f * 1000000).ToString() + " μV";
                                            else lblVoltage.Text = "测试电压: " + (f * 1000000).ToString().Remove(5) + " μV";
                                        else if (f < 1)
                                            if ((f * 1000).ToString().Length < 6) lblVoltage.Text = "测试电压: " + (f * 1000).ToString() + " mV";
                                            else lblVoltage.Text = "测试电压: " + (f * 1000).ToString().Remove(5) + " mV";
                                        else if (f.ToString().Length < 6) lblVoltage.Text = "测试电压: " + f.ToString() + " V";
                                        else lblVoltage.Text = "测试电压: " + f.ToString().Remove(5) + " V";
                                        by4[0] = bufferArray[11];
                                        by4[1] = bufferArray[12];
                                        by4[2] = bufferArray[13];
                                        by4[3] = bufferArray[14];
                                        f = BitConverter.ToSingle(by4, 0);
                                        // The resistance scaling adds a fourth range: values of
                                        // 1000 or more are divided by 1000 and shown in kΩ. For
                                        // example, 2500 becomes 2.5 and shows "2.5 kΩ". A value of
                                        // 0.5 takes the mΩ branch and shows "500 mΩ".
                                        if (f < 0.001)
                                            if ((f * 1000000).ToString().Length < 6) lblResistor.Text = "实测电阻: " + (f * 1000000).ToString() + " μΩ";
                                            else lblResistor.Text = "实测电阻: " + (f * 1000000).ToString().Remove(5) + " μΩ";
                                        else if (f < 1)
                                            if ((f * 1000).ToString().Length < 6) lblResistor.Text = "实测电阻: " + (f * 1000).ToString() + " mΩ";
                                            else lblResistor.Text = "实测电阻: " + (f * 1000).ToString().Remove(5) + " mΩ";
                                        else if (f < 1000) 
                                            if (f.ToString().Length < 6) lblResistor.Text = "实测电阻: " + f.ToString() + " Ω";
                                            else lblResistor.Text = "实测电阻: " + f.ToString().Remove(5) + " Ω";
                                        else
                                            if ((f / 1000).ToString().Length < 6) lblResistor.Text = "实测电阻: " + (f / 1000).ToString() + " kΩ";
                                            else lblResistor.Text = "实测电阻: " + (f / 1000).ToString().Remove(5) + " kΩ";
                                        // Same seconds-to-minutes split as in 0x23, here from
                                        // bytes 15 (low) and 16 (high).
                                        lblCarrierTime.Text = "载流时间: " + ((bufferArray[16] * 256 + bufferArray[15]) / 60).ToString() + "分" + ((bufferArray[16] * 256 + bufferArray[15]) % 60).ToString() + "秒";
                                    }
                                    else
                                    {
                                        // 19-byte payload layout: current, voltage, resistance and
                                        // time sit at the same places as in the 14-byte form,
                                        // index 17 is not read, and bytes 18–21 hold the
                                        // converted-resistance float. The resistance label is made
                                        // visible here because this form always fills it.
                                        lblResistor.Visible = true;
                                        by4[0] = bufferArray[3];
                                        by4[1] = bufferArray[4];
                                        by4[2] = bufferArray[5];
                                        by4[3] = bufferArray[6];
                                        f = BitConverter.ToSingle(by4, 0);
                                        if (f < 0.001)
                                            if ((f * 1000000).ToString().Length < 6) lblTestCurrent.Text = "测试电流: " + (f * 1000000).ToString() + " μA";
                                            else lblTestCurrent.Text = "测试电流: " + (f * 1000000).ToString().Remove(5) + " μA";
                                        else if (f < 1)
                                            if ((f * 1000).ToString().Length < 6) lblTestCurrent.Text = "测试电流: " + (f * 1000).ToString() + " mA";
                                            else lblTestCurrent.Text = "测试电流: " + (f * 1000).ToString().Remove(5) + " mA";
                                        else if (f.ToString().Length < 6) lblTestCurrent.Text = "测试电流: " + f.ToString() + " A";
                                        else lblTestCurrent.Text = "测试电流: " + f.ToString().Remove(5) + " A";
                                        by4[0] = bufferArray[7];
                                        by4[1] = bufferArray[8];
                                        by4[2] = bufferArray[9];
                                        by4[3] = bufferArray[10];
                                        f = BitConverter.ToSingle(by4, 0);
                                        if (f < 0.001)
                                            if ((f * 1000000).ToString().Length < 6) lblVoltage.Text = "测试电压: " + (f * 1000000).ToString() + " μV";
                                            else lblVoltage.Text = "测试电压: " + (f * 1000000).ToString().Remove(5) + " μV";
                                        else if (f < 1)
                                            if ((f * 1000).ToString().Length < 6) lblVoltage.Text = "测试电压: " + (f * 1000).ToString() + " mV";
                                            else lblVoltage.Text = "测试电压: " + (f * 1000).ToString().Remove(5) + " mV";
                                        else if (f.ToString().Length < 6) lblVoltage.Text = "测试电压: " + f.ToString() + " V";
                                        else lblVoltage.Text = "测试电压: " + f.ToString().Remove(5) + " V";
                                        by4[0] = bufferArray[11];
                                        by4[1] = bufferArray[12];
                                        by4[2] = bufferArray[13];
                                        by4[3] = bufferArray[14];
                                        f = BitConverter.ToSingle(by4, 0);
                                        if (f < 0.001)
                                            if ((f * 1000000).ToString().Length < 6) lblResistor.Text = "实测电阻: " + (f * 1000000).ToString() + " μΩ";
                                            else lblResistor.Text = "实测电阻: " + (f * 1000000).ToString().Remove(5) + " μΩ";
                                        else if (f < 1)
                                            if ((f * 1000).ToString().Length < 6) lblResistor.Text = "实测电阻: " + (f * 1000).ToString() + " mΩ";
                                            else lblResistor.Text = "实测电阻: " + (f * 1000).ToString().Remove(5) + " mΩ";
                                        else if (f < 1000) 
                                            if (f.ToString().Length < 6) lblResistor.Text = "实测电阻: " + f.ToString() + " Ω";
                                            else lblResistor.Text = "实测电阻: " + f.ToString().Remove(5) + " Ω";
                                        else
                                            if ((f / 1000).ToString().Length < 6) lblResistor.Text = "实测电阻: " + (f / 1000).ToString() + " kΩ";
                                            else lblResistor.Text = "实测电阻: " + (f / 1000).ToString().Remove(5) + " kΩ";
                                        // The time is decoded from bytes 15–16 just as in the
                                        // shorter frame.
                                        lblCarrierTime.Text = "载流时间: " + ((bufferArray[16] * 256 + bufferArray[15]) / 60).ToString() + "分" + ((bufferArray[16] * 256 + bufferArray[15]) % 60).ToString() + "秒";
                                        by4[0] = bufferArray[18];
                                        by4[1] = bufferArray[19];
                                        by4[2] = bufferArray[20];
                                        by4[3] = bufferArray[21];
                                        // Bytes 18–21 hold the converted resistance. It is shown
                                        // in lblResistor2 with the same four-range μΩ/mΩ/Ω/kΩ
                                        // scaling.
                                        f = BitConverter.ToSingle(by4, 0);
                                        if (f < 0.001)
                                            if ((f * 1000000).ToString().Length < 6) lblResistor2.Text = "折算电阻: " + (f * 1000000).ToString() + " μΩ";
                                            else lblResistor2.Text = "折算电阻: " + (f * 1000000).ToString().Remove(5) + " μΩ";
                                        else if (f < 1)
                                            if ((f * 1000).ToString().Length < 6) lblResistor2.Text = "折算电阻: " + (f * 1000).ToString() + " mΩ";
                                            else lblResistor2.Text = "折算电阻: " + (f * 1000).ToString().Remove(5) + " mΩ";
                                        else if (f < 1000)
                                            if (f.ToString().Length < 6) lblResistor2.Text = "折算电阻: " + f.ToString() + " Ω";
                                            else lblResistor2.Text = "折算电阻: " + f.ToString().Remove(5) + " Ω";
                                        else
                                            if ((f / 1000).ToString().Length < 6) lblResistor2.Text = "折算电阻: " + (f / 1000).ToString() + " kΩ";
                                            else lblResistor2.Text = "折算电阻: " + (f / 1000).ToString().Remove(5) + " kΩ";
                                    }
                                    // beginPause is cleared only when more than 2000 ms have
                                    // passed since dtPause; within that window it keeps its value.
                                    // For example, if dtPause was set 1.5 s ago the flag is left
                                    // unchanged, and at 2.5 s it is cleared. This runs for both
                                    // frame sizes.
                                    if (DateTime.Now.Subtract(dtPause) > new TimeSpan(0, 0, 0, 0, 2000))
                                        beginPause = false;
                                    btnPause.Enabled = true;
                                    btnResume.Enabled = true;
                                    btnExit.Enabled = true;
                                    // Records when the last accepted measurement frame arrived,
                                    // for use by other members of the class.
                                    dtVoltage = DateTime.Now;
                                    // Removes 19 or 24 bytes, depending on which length this frame
                                    // carried.
                                    DeleteRecvBuf(bufferArray[2] + 5);
                                    break;
                                }
                            }
                        }

                    // N must be 4, giving a 9-byte frame with the tail at index 8. The payload is
                    // not read. Acceptance only sets ArcExtinction and enables the exit-test
                    // button.
                    case 0x25:
                        {
                            if (bufferArray[2] != 0x04)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        ArcExtinction = true;
                                        btnExitTest.Enabled = true;
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }

                    // Acknowledgement that arc suppression has finished. It has the 6-byte, N = 1
                    // layout.
                    case 0x26:  // 仪器已经收到结束消弧的命令
                        {
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        // Saving and printing become available only after this
                                        // acknowledgement.
                                        toolStripStatusLabel5.Text = "下位机已结束消弧    ";
                                        btnSave.Enabled = true;
                                        btnPrint.Enabled = true;
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // N must be 9, giving a 14-byte frame with the tail at index 13. Its payload
                    // is not read; only the status bar reports that the instrument dropped off
                    // during the test.
                    case 0x27:  // 测试过程中下位机和上位机断开连接
                        {
                            if (bufferArray[2] != 0x09)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        toolStripStatusLabel5.Text = "下位机测试中掉线    ";
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Reply to the exit-test request, 6 bytes. All end-of-test UI changes are left
                    // to setTestEnd().
                    case 0x29:  // ExitTest之后回复
                        {
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        setTestEnd();
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Acknowledgement for clearing all history, 6 bytes. Only the status bar
                    // changes.
                    case 0x44:  // 下位机收到清空全部历史记录后回复
                        {
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        toolStripStatusLabel5.Text = "下位机已清空全部历史记录    ";
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Acknowledgement for deleting a single history record, 6 bytes. Only the
                    // status bar changes.
                    case 0x45:  // 下位机收到清空单条历史记录后回复
                        {
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        toolStripStatusLabel5.Text = "下位机已删除一条历史记录    ";
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // One history record. N must be 25 (0x19), giving a 30-byte frame with the
                    // tail at index 29. Payload layout: seconds/minutes/hours in bytes 3–5,
                    // day/month/year in 6–8, tap position in 9, resistance in 10–13 with its
                    // format code in 14, current in 15–18 with its format code in 19, and an
                    // eight-byte device number in 20–27.
                    case 0x46:  // 收到单条历史记录的查询返回
                        {
                            if (bufferArray[2] != 0x19)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        lblDate.Visible = true;
                                        // Each date byte is printed as two digits: its high nibble
                                        // (byte / 16), then its low nibble (byte % 16). For
                                        // example, 0x59 prints as "59". A nibble above 9 prints as
                                        // two characters, so 0x1A gives "110". The order is year
                                        // (byte 8, after "20"), month (7), day (6).
                                        lblDate.Text = "测试日期: 20" + (bufferArray[8] / 16).ToString() + (bufferArray[8] % 16).ToString() + "/" + (bufferArray[7] / 16).ToString() + (bufferArray[7] % 16).ToString() + "/" + (bufferArray[6] / 16).ToString() + (bufferArray[6] % 16).ToString();
                                        lblTime.Visible = true;
                                        // The time is printed hours:minutes:seconds from bytes 5,
                                        // 4 and 3, using the same nibble split.
                                        lblTime.Text = "测试时间: " + (bufferArray[5] / 16).ToString() + (bufferArray[5] % 16).ToString() + ":" + (bufferArray[4] / 16).ToString() + (bufferArray[4] % 16).ToString() + ":" + (bufferArray[3] / 16).ToString() + (bufferArray[3] % 16).ToString();
                                        lblHisPosition.Visible = true;
                                        // The tap position is one byte, printed as its two
                                        // nibbles.
                                        lblHisPosition.Text = "分接位置: " + (bufferArray[9] / 16).ToString() + (bufferArray[9] % 16).ToString();
                                        lblResistor.Visible = true;
                                        // The four bytes are combined most-significant first (byte
                                        // 10 high), unlike the floats elsewhere, which go through
                                        // BitConverter.
                                        i = bufferArray[10] * 256 * 256 * 256 + bufferArray[11] * 256 * 256 + bufferArray[12] * 256 + bufferArray[13];
                                        int k = bufferArray[14];
                                        // k selects where the decimal point goes and which unit is
                                        // shown. Only the first four digits of i are displayed.
                                        // Digits before the point cycle 2, 1, 3 as k rises, and
                                        // the unit steps kΩ (k 0–1), Ω (2–4), mΩ (5–7), μΩ (8–10).
                                        // For example, i = 1234 with k = 3 shows "12.34 Ω", and
                                        // with k = 7 shows "1.234 mΩ". The code expects i to have
                                        // at least four decimal digits. Any k above 10 leaves the
                                        // label unchanged.
                                        if (k == 0) lblResistor.Text = "实测电阻: " + i.ToString().Remove(2) + "." + i.ToString().Substring(2, 2) + " kΩ";
                                        else if (k == 1) lblResistor.Text = "实测电阻: " + i.ToString().Remove(1) + "." + i.ToString().Substring(1, 3) + " kΩ";
                                        else if (k == 2) lblResistor.Text = "实测电阻: " + i.ToString().Remove(3) + "." + i.ToString().Substring(3, 1) + " Ω";
                                        else if (k == 3) lblResistor.Text = "实测电阻: " + i.ToString().Remove(2) + "." + i.ToString().Substring(2, 2) + " Ω";
                                        else if (k == 4) lblResistor.Text = "实测电阻: " + i.ToString().Remove(1) + "." + i.ToString().Substring(1, 3) + " Ω";
                                        else if (k == 5) lblResistor.Text = "实测电阻: " + i.ToString().Remove(3) + "." + i.ToString().Substring(3, 1) + " mΩ";
                                        else if (k == 6) lblResistor.Text = "实测电阻: " + i.ToString().Remove(2) + "." + i.ToString().Substring(2, 2) + " mΩ";
                                        else if (k == 7) lblResistor.Text = "实测电阻: " + i.ToString().Remove(1) + "." + i.ToString().Substring(1, 3) + " mΩ";
                                        else if (k == 8) lblResistor.Text = "实测电阻: " + i.ToString().Remove(3) + "." + i.ToString().Substring(3, 1) + " μΩ";
                                        else if (k == 9) lblResistor.Text = "实测电阻: " + i.ToString().Remove(2) + "." + i.ToString().Substring(2, 2) + " μΩ";
                                        else if (k == 10) lblResistor.Text = "实测电阻: " + i.ToString().Remove(1) + "." + i.ToString().Substring(1, 3) + " μΩ";
                                        // The history current is combined from bytes 15–18 in the
                                        // same high-byte-first order, with its format code in byte
                                        // 19.
                                        i = bufferArray[15] * 256 * 256 * 256 + bufferArray[16] * 256 * 256 + bufferArray[17] * 256 + bufferArray[18];
                                        k = bufferArray[19];
                                        // Same k table as the resistance, with units kA (0–1), A
                                        // (2–4), mA (5–7) and μA (8–10). For example, i = 5000
                                        // with k = 4 shows "5.000 A".
                                        if (k == 0) lblHisCurrent.Text = "测试电流: " + i.ToString().Remove(2) + "." + i.ToString().Substring(2, 2) + " kA";
                                        else if (k == 1) lblHisCurrent.Text = "测试电流: " + i.ToString().Remove(1) + "." + i.ToString().Substring(1, 3) + " kA";
                                        else if (k == 2) lblHisCurrent.Text = "测试电流: " + i.ToString().Remove(3) + "." + i.ToString().Substring(3, 1) + " A";
                                        else if (k == 3) lblHisCurrent.Text = "测试电流: " + i.ToString().Remove(2) + "." + i.ToString().Substring(2, 2) + " A";
                                        else if (k == 4) lblHisCurrent.Text = "测试电流: " + i.ToString().Remove(1) + "." + i.ToString().Substring(1, 3) + " A";
                                        else if (k == 5) lblHisCurrent.Text = "测试电流: " + i.ToString().Remove(3) + "." + i.ToString().Substring(3, 1) + " mA";
                                        else if (k == 6) lblHisCurrent.Text = "测试电流: " + i.ToString().Remove(2) + "." + i.ToString().Substring(2, 2) + " mA";
                                        else if (k == 7) lblHisCurrent.Text = "测试电流: " + i.ToString().Remove(1) + "." + i.ToString().Substring(1, 3) + " mA";
                                        else if (k == 8) lblHisCurrent.Text = "测试电流: " + i.ToString().Remove(3) + "." + i.ToString().Substring(3, 1) + " μA";
                                        else if (k == 9) lblHisCurrent.Text = "测试电流: " + i.ToString().Remove(2) + "." + i.ToString().Substring(2, 2) + " μA";
                                        else if (k == 10) lblHisCurrent.Text = "测试电流: " + i.ToString().Remove(1) + "." + i.ToString().Substring(1, 3) + " μA";
                                        lblSN.Visible = true;
                                        // The device number is the eight bytes 20–27, each passed
                                        // through CodeConvert and joined in index order.
                                        lblSN.Text = "设备编号: " + CodeConvert(bufferArray[20]) + CodeConvert(bufferArray[21]) + CodeConvert(bufferArray[22]) +
                                            CodeConvert(bufferArray[23]) + CodeConvert(bufferArray[24]) + CodeConvert(bufferArray[25]) + CodeConvert(bufferArray[26]) + CodeConvert(bufferArray[27]);
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Test-information reply. N must be 25, giving a 30-byte frame. Payload
                    // layout: tester in 3–10, location in 11–18, ambient temperature in 19–20, a
                    // conversion flag in 21, material in 22, test temperature with its sign byte
                    // in 23–24, and converted temperature with its sign byte in 25–26.
                    case 0x48:  // 读回QueryTestInfo之后回复
                        {
                            if (bufferArray[2] != 0x19)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        lblTP.Visible = true;
                                        lblTestLocation.Visible = true;
                                        lblTemp.Visible = true;
                                        lblMa.Visible = true;
                                        lblTrTemp.Visible = true;
                                        lblTeTemp.Visible = true;
                                        // The tester field is eight bytes, 3–10, each passed
                                        // through CodeConvert.
                                        lblTP.Text = "测试人员: " + CodeConvert(bufferArray[3]) + CodeConvert(bufferArray[4]) + CodeConvert(bufferArray[5]) + CodeConvert(bufferArray[6])
                                            + CodeConvert(bufferArray[7]) + CodeConvert(bufferArray[8]) + CodeConvert(bufferArray[9]) + CodeConvert(bufferArray[10]);
                                        // The location field is the next eight bytes, 11–18.
                                        lblTestLocation.Text = "测试地点: " + CodeConvert(bufferArray[11]) + CodeConvert(bufferArray[12]) + CodeConvert(bufferArray[13]) + CodeConvert(bufferArray[14])
                                            + CodeConvert(bufferArray[15]) + CodeConvert(bufferArray[16]) + CodeConvert(bufferArray[17]) + CodeConvert(bufferArray[18]);
                                        // A pair of 0xAA bytes marks "no ambient temperature",
                                        // which leaves the value blank. Otherwise the decimal text
                                        // of byte 19 is followed by that of byte 20; for example,
                                        // bytes 2 and 5 show "25".
                                        if (bufferArray[19] == 0xAA && bufferArray[20] == 0xAA)
                                            lblTemp.Text = "环境温度: ";
                                        else
                                            lblTemp.Text = "环境温度: " + bufferArray[19].ToString() + bufferArray[20].ToString();
                                        // The material and the two temperatures are shown only
                                        // when byte 21 is 1. Any other value blanks all three
                                        // labels.
                                        if (bufferArray[21] == 0x01)
                                        {
                                            if (bufferArray[22] == 0)
                                                lblMa.Text = "绕组材料: 铝";
                                            else
                                                lblMa.Text = "绕组材料: 铜";
                                            // A zero sign byte means positive, and the value byte
                                            // is shown as is. Any other sign byte means negative,
                                            // and 256 minus the value byte is shown. For example,
                                            // 0xF6 (246) shows "-10". The converted temperature
                                            // below follows the same rule with bytes 25–26.
                                            if (bufferArray[24] == 0)
                                                lblTeTemp.Text = "测试温度: +" + bufferArray[23].ToString() + "度";
                                            else lblTeTemp.Text = "测试温度: -" + (256 - bufferArray[23]).ToString() + "度";
                                            if (bufferArray[26] == 0)
                                                lblTrTemp.Text = "折算温度: +" + bufferArray[25].ToString() + "度";
                                            else lblTrTemp.Text = "折算温度: -" + (256 - bufferArray[25]).ToString() + "度";
                                        }
                                        else
                                        {
                                            lblMa.Text = "";
                                            lblTeTemp.Text = "";
                                            lblTrTemp.Text = "";
                                        }
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Acknowledgement for leaving history view, 6 bytes. It puts the buttons back
                    // for normal work, reversing what the 0x4F reply disables.
                    case 0x49:  // 下位机收到退出历史数据查询
                        {
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        btnExitHistory.Enabled = false;
                                        btnHistory.Enabled = true;
                                        btnStart.Enabled = true;
                                        btnReadPara.Enabled = true;
                                        btnComConnect.Enabled = true;
                                        btnDisconnect.Enabled = true;
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Acknowledgement for a device-number change, 6 bytes. Codes 0x64 to 0x68
                    // share this layout and differ only in their status text.
                    case 0x64:
                        {
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        toolStripStatusLabel5.Text = "下位机已收到修改设备编号命令码    ";
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Acknowledgement for a tester-name change, 6 bytes, status text only.
                    case 0x65:
                        {
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        toolStripStatusLabel5.Text = "下位机已收到修改测试人员命令码    ";
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Acknowledgement for a location change, 6 bytes, status text only.
                    case 0x66:
                        {
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        toolStripStatusLabel5.Text = "下位机已收到修改测试地点命令码    ";
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Acknowledgement for a date change, 6 bytes, status text only.
                    case 0x67:
                        {
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        toolStripStatusLabel5.Text = "下位机已收到修改日期命令码    ";
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Acknowledgement for a time change, 6 bytes, status text only.
                    case 0x68:
                        {
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        toolStripStatusLabel5.Text = "下位机已收到修改时间命令码    ";
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Reports that the instrument finished its system settings and exited them, 6
                    // bytes, status text only.
                    case 0x69:  // 下位机完成结束退出
                        {
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        toolStripStatusLabel5.Text = "下位机已完成系统设置并退出    ";
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Parameter reply. N must be 17 (0x11), giving a 22-byte frame with the tail
                    // at index 21. Payload layout: device type in 3, a current-setting byte in 4,
                    // eight current entries in 5–12, tap position in 13, temperature switch in 14,
                    // material in 15, test temperature with sign in 16–17, and converted
                    // temperature with sign in 18–19.
                    case 0x2F:  // 收到ReadBootParaARM之后回复
                        {
                            if (bufferArray[2] != 0x11)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        // Device types 1–8 and 0x0B each map to a rating text. Any
                                        // other value leaves lblDeviceType as it was.
                                        if (bufferArray[3] == 0x01) { lblDeviceType.Text = "3A"; }
                                        else if (bufferArray[3] == 0x02) { lblDeviceType.Text = "5A"; }
                                        else if (bufferArray[3] == 0x03) { lblDeviceType.Text = "10A"; }
                                        else if (bufferArray[3] == 0x04) { lblDeviceType.Text = "20A"; }
                                        else if (bufferArray[3] == 0x05) { lblDeviceType.Text = "30A"; }
                                        else if (bufferArray[3] == 0x06) { lblDeviceType.Text = "40A"; }
                                        else if (bufferArray[3] == 0x07) { lblDeviceType.Text = "50A"; }
                                        else if (bufferArray[3] == 0x08) { lblDeviceType.Text = "60A"; }
                                        else if (bufferArray[3] == 0x0B) { lblDeviceType.Text = "1mA"; }
                                        // The current list and all twelve current flags are
                                        // cleared before any AddCurrent call made for this reply.
                                        ccbCurrents.Items.Clear();
                                        i1ma = false;
                                        i10ma = false;
                                        i100ma = false;
                                        i1a = false;
                                        i3a = false;
                                        i5a = false;
                                        i10a = false;
                                        i20a = false;
                                        i30a = false;
                                        i40a = false;
                                        i50a = false;
                                        i60a = false;
                                        // Each of the eight bytes 5–12 is passed to AddCurrent in
                                        // index order.
                                        AddCurrent(bufferArray[5]);
                                        AddCurrent(bufferArray[6]);
                                        AddCurrent(bufferArray[7]);
                                        AddCurrent(bufferArray[8]);
                                        AddCurrent(bufferArray[9]);
                                        AddCurrent(bufferArray[10]);
                                        AddCurrent(bufferArray[11]);
                                        AddCurrent(bufferArray[12]);
                                        // Device type 8 (the 60A unit) gets entry 10 added as
                                        // well.
                                        if (bufferArray[3] == 8) AddCurrent(10);
                                        // Bit 7 of byte 4 adds entry 13. The low four bits of the
                                        // same byte choose the current shown next.
                                        if ((bufferArray[4] & 0x80) == 0x80) AddCurrent(13);
                                        // The low nibble of byte 4 picks the selected current
                                        // text, with 0 → 10mA through 11 → 1mA and 12 → 自动
                                        // (automatic). Values 13–15 leave the text as it was. For
                                        // example, byte 4 = 0x85 sets bit 7, so AddCurrent(13)
                                        // runs, and the low nibble 5 selects "10A".
                                        if ((bufferArray[4] & 0xF) == 0) ccbCurrents.Text = "10mA";
                                        else if ((bufferArray[4] & 0xF) == 1) ccbCurrents.Text = "100mA";
                                        else if ((bufferArray[4] & 0xF) == 2) ccbCurrents.Text = "1A";
                                        else if ((bufferArray[4] & 0xF) == 3) ccbCurrents.Text = "3A";
                                        else if ((bufferArray[4] & 0xF) == 4) ccbCurrents.Text = "5A";
                                        else if ((bufferArray[4] & 0xF) == 5) ccbCurrents.Text = "10A";
                                        else if ((bufferArray[4] & 0xF) == 6) ccbCurrents.Text = "20A";
                                        else if ((bufferArray[4] & 0xF) == 7) ccbCurrents.Text = "30A";
                                        else if ((bufferArray[4] & 0xF) == 8) ccbCurrents.Text = "40A";
                                        else if ((bufferArray[4] & 0xF) == 9) ccbCurrents.Text = "50A";
                                        else if ((bufferArray[4] & 0xF) == 10) ccbCurrents.Text = "60A";
                                        else if ((bufferArray[4] & 0xF) == 11) ccbCurrents.Text = "1mA";
                                        else if ((bufferArray[4] & 0xF) == 12) ccbCurrents.Text = "自动";

                                        // The tap position is shown as the plain decimal value of
                                        // byte 13.
                                        ccbTestPosition.Text = bufferArray[13].ToString();
                                        // The switch is shown on only for exactly 0x01; any other
                                        // value shows off.
                                        if (bufferArray[14] == 0x01) ccbTempSwitch.Text = "开";
                                        else ccbTempSwitch.Text = "关";
                                        if (bufferArray[15] == 0x00) ccbMatrl.Text = "铝";
                                        else ccbMatrl.Text = "铜";
                                        // Same sign rule as the 0x48 reply. A zero in byte 17
                                        // shows byte 16 as is; otherwise "-" is shown with 256
                                        // minus byte 16. Bytes 18–19 are handled the same way for
                                        // the converted temperature.
                                        if (bufferArray[17] == 0x00) ccbTestTemp.Text = bufferArray[16].ToString();
                                        else ccbTestTemp.Text = "-" + (256 - bufferArray[16]).ToString();
                                        if (bufferArray[19] == 0x00) ccbTransTemp.Text = bufferArray[18].ToString();
                                        else ccbTransTemp.Text = "-" + (256 - bufferArray[18]).ToString();

                                        // Removes all 22 bytes of this frame.
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Converted-resistance reply. N must be 5, giving a 10-byte frame with the
                    // tail at index 9. Byte 3 is not read; the float comes from bytes 4–7.
                    case 0x4A:  // 收到ReadConnetPara之后回复
                        {
                            float f;
                            if (bufferArray[2] != 0x05)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        by4[0] = bufferArray[4];
                                        by4[1] = bufferArray[5];
                                        by4[2] = bufferArray[6];
                                        by4[3] = bufferArray[7];
                                        // The value goes to lblResistor2 with the four-range
                                        // μΩ/mΩ/Ω/kΩ scaling used in 0x24.
                                        f = BitConverter.ToSingle(by4, 0);
                                        if (f < 0.001)
                                            if ((f * 1000000).ToString().Length < 6) lblResistor2.Text = "折算电阻: " + (f * 1000000).ToString() + " μΩ";
                                            else lblResistor2.Text = "折算电阻: " + (f * 1000000).ToString().Remove(5) + " μΩ";
                                        else if (f < 1)
                                            if ((f * 1000).ToString().Length < 6) lblResistor2.Text = "折算电阻: " + (f * 1000).ToString() + " mΩ";
                                            else lblResistor2.Text = "折算电阻: " + (f * 1000).ToString().Remove(5) + " mΩ";
                                        else if (f < 1000)
                                            if (f.ToString().Length < 6) lblResistor2.Text = "折算电阻: " + f.ToString() + " Ω";
                                            else lblResistor2.Text = "折算电阻: " + f.ToString().Remove(5) + " Ω";
                                        else
                                            if ((f / 1000).ToString().Length < 6) lblResistor2.Text = "折算电阻: " + (f / 1000).ToString() + " kΩ";
                                            else lblResistor2.Text = "折算电阻: " + (f / 1000).ToString().Remove(5) + " kΩ";
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // One entry of the stored-record list. N must be 8, giving a 13-byte frame.
                    // Bytes 5–10 hold seconds up to year; bytes 3–4 are not read.
                    case 0x4F:  // 收到QueryMem后返回
                        {
                            if (bufferArray[2] != 0x08)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        // While history entries are arriving, starting a test,
                                        // reading parameters and changing the connection are all
                                        // blocked. Only the exit-history button is left usable.
                                        btnStart.Enabled = false;
                                        btnReadPara.Enabled = false;
                                        btnComConnect.Enabled = false;
                                        btnDisconnect.Enabled = false;
                                        btnHistory.Enabled = false;
                                        btnExitHistory.Enabled = true;
                                        // Each accepted reply appends one line and nothing here
                                        // clears listBox1, so entries pile up in arrival order.
                                        // Bytes are read from year (10) down to seconds (5), each
                                        // shown as two nibble digits.
                                        listBox1.Items.Add("20" + (bufferArray[10] / 16).ToString() + (bufferArray[10] % 16).ToString() + "年" +
                                                (bufferArray[9] / 16).ToString() + (bufferArray[9] % 16).ToString() + "月" +
                                                (bufferArray[8] / 16).ToString() + (bufferArray[8] % 16).ToString() + "日 " +
                                                (bufferArray[7] / 16).ToString() + (bufferArray[7] % 16).ToString() + "时" +
                                                (bufferArray[6] / 16).ToString() + (bufferArray[6] % 16).ToString() + "分" +
                                                (bufferArray[5] / 16).ToString() + (bufferArray[5] % 16).ToString() + "秒");
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Instrument clock reply. N must be 8, giving a 13-byte frame. Seconds up to
                    // year sit in bytes 3–8; bytes 9–10 are not read.
                    case 0xB0:
                        {
                            if (bufferArray[2] != 0x08)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        // The second status-bar slot shows the clock as
                                        // year/month/day followed by hours:minutes:seconds. It
                                        // reads bytes 8 down to 3, with the same nibble-to-digit
                                        // split as the history date.
                                        toolStripStatusLabel6.Text = "仪器时间：20" + (bufferArray[8] / 16).ToString() + (bufferArray[8] % 16).ToString() + "/" +
                                                (bufferArray[7] / 16).ToString() + (bufferArray[7] % 16).ToString() + "/" +
                                                (bufferArray[6] / 16).ToString() + (bufferArray[6] % 16).ToString() + "  " +
                                                (bufferArray[5] / 16).ToString() + (bufferArray[5] % 16).ToString() + ":" +
                                                (bufferArray[4] / 16).ToString() + (bufferArray[4] % 16).ToString() + ":" +
                                                (bufferArray[3] / 16).ToString() + (bufferArray[3] % 16).ToString();
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Connection reply. N must be 27 (0x1B), giving a 32-byte frame with the tail
                    // at index 31. It holds three eight-byte text fields: device number in 3–10,
                    // tester in 11–18 and location in 19–26. Bytes 27–29 are not read.
                    case 0xBB:
                        {
                            if (bufferArray[2] != 0x1B)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        lblAlarm.Visible = true;
                                        lblAlarm.ForeColor = Color.White;
                                        // The message names the port held in serialportname, not
                                        // one taken from the frame.
                                        lblAlarm.Text = "已经通过 " + serialportname + " 连接到仪器";
                                        btnHistory.Enabled = true;
                                        btnExitHistory.Enabled = true;
                                        btnDisconnect.Enabled = true;
                                        btnExitHistory.Enabled = true;
                                        btnHistory.Enabled = true;
                                        btnReadPara.Enabled = true;
                                        btnStart.Enabled = true;
                                        grpSysSetting.Enabled = true;
                                        grpSystem.Enabled = true;
                                        // The three text boxes are filled from bytes 3–10, 11–18
                                        // and 19–26, each byte passed through CodeConvert.
                                        textBoxSN.Text = CodeConvert(bufferArray[3]).ToString() + CodeConvert(bufferArray[4]).ToString() + CodeConvert(bufferArray[5]).ToString() + CodeConvert(bufferArray[6]).ToString() +
                                            CodeConvert(bufferArray[7]).ToString() + CodeConvert(bufferArray[8]).ToString() + CodeConvert(bufferArray[9]).ToString() + CodeConvert(bufferArray[10]).ToString();
                                        textBoxTP.Text = CodeConvert(bufferArray[11]).ToString() + CodeConvert(bufferArray[12]).ToString() + CodeConvert(bufferArray[13]).ToString() + CodeConvert(bufferArray[14]).ToString() +
                                            CodeConvert(bufferArray[15]).ToString() + CodeConvert(bufferArray[16]).ToString() + CodeConvert(bufferArray[17]).ToString() + CodeConvert(bufferArray[18]).ToString();
                                        textBoxLocation.Text = CodeConvert(bufferArray[19]).ToString() + CodeConvert(bufferArray[20]).ToString() + CodeConvert(bufferArray[21]).ToString() + CodeConvert(bufferArray[22]).ToString() +
                                            CodeConvert(bufferArray[23]).ToString() + CodeConvert(bufferArray[24]).ToString() + CodeConvert(bufferArray[25]).ToString() + CodeConvert(bufferArray[26]).ToString();
                                            
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Reply for returning from the test screen to the main menu, 6 bytes. It turns
                    // off every test-time button and turns the main-menu buttons back on.
                    case 0xC0:
                        {
                            if (bufferArray[2] != 0x01)
                            {
                                DeleteRecvBuf(1);   // 如果数据长度不对 则往后继续判断
                                break;
                            }
                            else
                            {
                                if (bufferArrayLen < bufferArray[2] + 5)   // 如果数据不足 则等待下次再处理
                                {
                                    return;
                                }
                                if (bufferArray[bufferArray[2] + 4] != 0x2A)    // 如果不是包尾  则往后继续判断
                                {
                                    DeleteRecvBuf(1);
                                    break;
                                }
                                else
                                {
                                    if (!checkSum())    // 如果正确性不对  则往后继续判断
                                    {
                                        DeleteRecvBuf(1);
                                        break;
                                    }
                                    else
                                    {
                                        toolStripStatusLabel5.Text = "已退出测试界面到主菜单    ";
                                        btnStart.Enabled = true;
                                        btnReadPara.Enabled = true;
                                        btnExitTest.Enabled = false;
                                        btnPause.Enabled = false;
                                        btnResume.Enabled = false;
                                        btnExit.Enabled = false;
                                        btnPrint.Enabled = false;
                                        btnSave.Enabled = false;
                                        btnComConnect.Enabled = true;
                                        btnDisconnect.Enabled = true;
                                        btnHistory.Enabled = true;
                                        btnExitHistory.Enabled = true;
                                        DeleteRecvBuf(bufferArray[2] + 5);
                                        break;
                                    }
                                }
                            }
                        }
                    // Reached only for a code that passed the whitelist but has no case. As
                    // elsewhere, only the header byte is dropped before the next pass.
                    default:
                        {
                            DeleteRecvBuf(1);
                            break;
                        }
                }
            }
        }
    }
}
