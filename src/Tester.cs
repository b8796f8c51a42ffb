/*
 * Windows form that drives a measuring instrument over a serial port: the user picks a port from
 * listBox3, btnComConnect_Click opens it, and each button handler turns form input into a command
 * frame written by SendCommand. Incoming bytes are appended by serialPort1_DataReceived to the
 * shared bufferArray/bufferArrayLen pair and handed to DealData, with checkSum validating a frame
 * at the buffer start and DeleteRecvBuf removing consumed bytes. The port must be open before any
 * handler other than btnComConnect_Click runs, since those handlers call SendCommand with no
 * try/catch and SerialPort.Write throws on a closed port.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text;

namespace DCResistor
{
    public partial class Tester : Form//串口下位机类
    {
        /// <summary>
        /// Accumulates received bytes across DataReceived events; bufferArrayLen counts the valid
        /// bytes at the front, and frames are parsed from index 0.
        /// </summary>
        byte[] bufferArray = new byte[20000];//串口下位机数据Buffer

        public Tester()//下位机
        {
            InitializeComponent();

            // Controls are added here after InitializeComponent, so listBox1 and the labels below
            // end up inside the form and groupBox1 in this order.
            this.Controls.Add(this.listBox1);
            
            this.groupBox1.Controls.Add(this.lblNotes);
            this.groupBox1.Controls.Add(this.lblHisCurrent);
            this.groupBox1.Controls.Add(this.lblTestLocation);
            this.groupBox1.Controls.Add(this.lblResistor);
            this.groupBox1.Controls.Add(this.lblResistor2);
            this.groupBox1.Controls.Add(this.lblTime);
            this.groupBox1.Controls.Add(this.lblSN);
            this.groupBox1.Controls.Add(this.lblCarrierTime);
            this.groupBox1.Controls.Add(this.lblHisPosition);
            this.groupBox1.Controls.Add(this.lblDate);
            this.groupBox1.Controls.Add(this.lblMa);
            this.groupBox1.Controls.Add(this.lblTemp);
            this.groupBox1.Controls.Add(this.lblTestCurrent);
            this.groupBox1.Controls.Add(this.lblTP);
            this.groupBox1.Controls.Add(this.lblVoltage);
            this.groupBox1.Controls.Add(this.lblTrTemp);
            this.groupBox1.Controls.Add(this.lblTeTemp);
            this.groupBox1.Controls.Add(this.listBox3);
            //添加绑定下位机串口数据控件


            this.btnDisconnect.Enabled = false;
            this.btnHistory.Enabled = false;
            this.btnExitHistory.Enabled = false;
            this.btnStart.Enabled = false;
            this.btnPause.Enabled = false;
            this.btnResume.Enabled = false;
            this.btnExit.Enabled = false;
            this.btnPrint.Enabled = false;
            this.btnSave.Enabled = false;

            // On startup only lblResistor2 of the result labels is shown, and it is blanked;
            // setStartTestStatus later makes the test-value labels visible.
            this.lblResistor2.Visible = true;
            this.lblResistor2.Text = "";
            this.lblResistor.Visible = false;
            this.lblTestCurrent.Visible = false;
            this.lblVoltage.Visible = false;
            this.lblCarrierTime.Visible = false;

            // Shows the port prompt and fills listBox3 with the ports present now; the list is not
            // refreshed until btnDisconnect_Click.
            comconnect();

            this.lblNotes.Text = "";

            // All five timestamps start at 1 January 1899 and are overwritten only by the pause,
            // resume and exit handlers.
            this.dt = new DateTime(1899, 1, 1);
            this.dtArcExtinction = new DateTime(1899, 1, 1);
            this.dtVoltage = new DateTime(1899, 1, 1);
            this.dtPause = new DateTime(1899, 1, 1);
            this.dtResume = new DateTime(1899, 1, 1);
        }
        private void comconnect()//串口选项连接初始化
        {
            this.lblAlarm.Visible = true;
            this.lblAlarm.ForeColor = Color.White;
            this.lblAlarm.Text = "请点击选择串口";
            
            String[] ports = SerialPort.GetPortNames();
            foreach (String port in ports)
            {
                this.listBox3.Items.Add(port);
            }

        }
        private String serialportname = "";
        /// <summary>
        /// Reads whatever is waiting, appends it after bufferArrayLen, then calls DealData on the
        /// combined buffer. If an exception occurs before bufferArrayLen is updated, the new bytes
        /// are not counted and DealData is not called for that event. SerialPort raises this event
        /// on a worker thread, not on the UI thread.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)//串口下位机端口数据处理
        {
            try
            {
                serialportname = this.serialPort1.PortName;
                int n = serialPort1.BytesToRead;
                
                byte[] recBuffer = new byte[n];
                serialPort1.Read(recBuffer, 0, n);
                for (int i = 0; i < n; i++)
                {
                    bufferArray[bufferArrayLen + i] = recBuffer[i];
                }
                bufferArrayLen = bufferArrayLen + n;
                DealData();
            }
            catch 
            {
               
            }
        }
        /// <summary>
        /// Builds 0x24, command, length, data, checksum, 0x2A, where the checksum is the low 8 bits
        /// of the sum of all earlier bytes. Example: SendCommand(0xBB, 0) gives data {0}, sum
        /// 0x24+0xBB+0x01+0x00 = 0xE0, frame 24 BB 01 00 E0 2A. The length byte is data.Length cast
        /// to byte, so it wraps above 255.
        /// </summary>
        private void SendCommand(byte command, params byte[] data)//按帧格式发送命令：0x24 命令码 长度 数据 校验码 0x2A
        {
            byte[] frame = new byte[data.Length + 5];
            frame[0] = 0x24;
            frame[1] = command;
            frame[2] = (byte)data.Length;
            Array.Copy(data, 0, frame, 3, data.Length);
            int sum = 0;
            for (int i = 0; i < data.Length + 3; i++)
            {
                sum = sum + frame[i];
            }
            frame[data.Length + 3] = (byte)sum;
            frame[data.Length + 4] = 0x2A;
            serialPort1.Write(frame, 0, frame.Length);
        }
        private void btnComConnect_Click(object sender, EventArgs e)//打开选中的串口并连接仪器
        {
            if (this.listBox3.SelectedItem == null)
            {
                return;
            }
            try
            {
                // PortName cannot be changed while the port is open, so an existing connection is
                // closed first.
                if (serialPort1.IsOpen) serialPort1.Close();
                serialPort1.PortName = this.listBox3.SelectedItem.ToString();
                serialPort1.Open();
                // Sends command 0xBB with one zero byte right after opening; any failure in open
                // or write is shown in lblAlarm.
                SendCommand(0xBB, 0);
            }
            catch (Exception ex)
            {
                this.lblAlarm.Text = ex.Message;
            }
        }
        private void btnDisconnect_Click(object sender, EventArgs e)//断开连接，恢复启动时的状态
        {
            // Unlike the constructor, this path also disables btnReadPara and both settings
            // groups, but not pause, resume or exit.
            serialPort1.Close();
            this.btnDisconnect.Enabled = false;
            this.btnHistory.Enabled = false;
            this.btnExitHistory.Enabled = false;
            this.btnStart.Enabled = false;
            this.btnReadPara.Enabled = false;
            this.grpSystem.Enabled = false;
            this.grpSysSetting.Enabled = false;
            // comconnect only appends port names, so the list is cleared first to avoid
            // duplicates.
            this.listBox3.Items.Clear();
            comconnect();
        }
        private void btnReadPara_Click(object sender, EventArgs e)//ReadBootParaARM：读取仪器的测试参数
        {
            SendCommand(0x2F, 0);
        }
        /// <summary>
        /// Encodes each temperature as a value byte and a sign byte. Example: -5 becomes 251, 1 and
        /// 25 becomes 25, 0. The byte cast is unchecked, so values outside -256..255 wrap. On a
        /// parse failure, temps stays null and lblAlarm names the field.
        /// </summary>
        private bool ReadTemps(out byte[] temps)//测试温度和折算温度：t >= 0 为 [t, 0]，t < 0 为 [256 + t, 1]
        {
            int testT, transT;
            temps = null;
            if (!int.TryParse(this.ccbTestTemp.Text, out testT))
            {
                this.lblAlarm.Text = "测试温度必须是整数";
                return false;
            }
            if (!int.TryParse(this.ccbTransTemp.Text, out transT))
            {
                this.lblAlarm.Text = "折算温度必须是整数";
                return false;
            }
            temps = new byte[] { (byte)(testT < 0 ? 256 + testT : testT), (byte)(testT < 0 ? 1 : 0), (byte)(transT < 0 ? 256 + transT : transT), (byte)(transT < 0 ? 1 : 0) };
            return true;
        }
        private void btnStart_Click(object sender, EventArgs e)//开始测试：电流代码，分接位置，温度折算开关，绕组材料，测试温度，折算温度
        {
            // The current code is the index of the selected text in currentNames. For example,
            // "1A" gives 2 and "自动" gives 12. Text not in the array gives -1 and stops here.
            int current = Array.IndexOf(currentNames, this.ccbCurrents.Text);
            int position;
            byte[] temps;
            if (current < 0)
            {
                this.lblAlarm.Text = "请选择测试电流";
                return;
            }
            if (!int.TryParse(this.ccbTestPosition.Text, out position))
            {
                this.lblAlarm.Text = "分接位置必须是整数";
                return;
            }
            if (!ReadTemps(out temps))
            {
                return;
            }
            // Eight data bytes: current code, position (truncated to a byte), switch flag,
            // material flag, then the four temperature bytes from ReadTemps. The flags are 1 only
            // when the second combo entry is selected.
            SendCommand(0x23, (byte)current, (byte)position, (byte)(this.ccbTempSwitch.SelectedIndex == 1 ? 1 : 0), (byte)(this.ccbMatrl.SelectedIndex == 1 ? 1 : 0), temps[0], temps[1], temps[2], temps[3]);
        }
        private void btnPause_Click(object sender, EventArgs e)//暂停测试
        {
            SendCommand(0x28, 1);
            // Records the pause request locally. The instrument receives 0x28 with 1 to pause and
            // 0x28 with 0 to resume.
            beginPause = true;
            dtPause = DateTime.Now;
        }
        private void btnResume_Click(object sender, EventArgs e)//继续测试
        {
            SendCommand(0x28, 0);
            dtResume = DateTime.Now;
        }
        private void btnExit_Click(object sender, EventArgs e)//停止测试电流，结束消弧
        {
            SendCommand(0x26, 0);
            dtArcExtinction = DateTime.Now;
        }
        private void btnSave_Click(object sender, EventArgs e)//测试结果存入下位机
        {
            SendCommand(0x22, 0);
        }
        private void btnPrint_Click(object sender, EventArgs e)//下位机打印
        {
            SendCommand(0x21, 0);
        }
        private void btnExitTest_Click(object sender, EventArgs e)//ExitTest：退出测试界面
        {
            SendCommand(0x29, 0);
        }
        private void button1_Click(object sender, EventArgs e)//ReadConnetPara：读取折算电阻
        {
            byte[] temps;
            if (ReadTemps(out temps))
            {
                // Sends the material flag and the same four temperature bytes as a test start,
                // without current or position.
                SendCommand(0x4A, (byte)(this.ccbMatrl.SelectedIndex == 1 ? 1 : 0), temps[0], temps[1], temps[2], temps[3]);
            }
        }
        private void btnHistory_Click(object sender, EventArgs e)//QueryMem：查询下位机中的历史记录
        {
            // The list is cleared before the query so that records returned for it start from an
            // empty list.
            this.listBox1.Items.Clear();
            SendCommand(0x4F, 0);
        }
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)//QueryTestInfo：读取选中的历史记录
        {
            if (this.listBox1.SelectedIndex >= 0)
            {
                // Two requests are sent for the same record, and the list index is used as the
                // record number. Indexes above 255 wrap in the byte cast.
                SendCommand(0x46, (byte)this.listBox1.SelectedIndex);
                SendCommand(0x48, (byte)this.listBox1.SelectedIndex);
            }
        }
        private void 删除选中的历史记录ToolStripMenuItem_Click(object sender, EventArgs e)//删除选中的历史记录
        {
            int index = this.listBox1.SelectedIndex;
            if (index >= 0)
            {
                SendCommand(0x45, (byte)index);
                // The entry is removed locally right after the delete command, without waiting for
                // any reply from the instrument.
                this.listBox1.Items.RemoveAt(index);
            }
        }
        private void 删除所有历史记录ToolStripMenuItem_Click(object sender, EventArgs e)//删除所有历史记录
        {
            SendCommand(0x44, 0);
            this.listBox1.Items.Clear();
        }
        private void btnExitHistory_Click(object sender, EventArgs e)//退出历史数据查询
        {
            SendCommand(0x49, 0);
        }
        private void btnSysSet_Click(object sender, EventArgs e)//系统设置：设备编号，测试人员，测试地点（各8个ASCII字符，不足补空格），仪器时间取电脑时间
        {
            DateTime now = DateTime.Now;
            // PadRight only pads, so text longer than 8 characters is sent whole in a longer
            // frame. Encoding.ASCII turns non-ASCII characters into '?'.
            SendCommand(0x64, Encoding.ASCII.GetBytes(this.textBoxSN.Text.PadRight(8)));
            SendCommand(0x65, Encoding.ASCII.GetBytes(this.textBoxTP.Text.PadRight(8)));
            SendCommand(0x66, Encoding.ASCII.GetBytes(this.textBoxLocation.Text.PadRight(8)));
            // Date and time are sent as BCD pairs; the year is reduced to its last two digits so
            // it fits one BCD byte. Command 0x69 follows after all fields have been sent.
            SendCommand(0x67, Bcd(now.Year % 100), Bcd(now.Month), Bcd(now.Day));
            SendCommand(0x68, Bcd(now.Hour), Bcd(now.Minute), Bcd(now.Second));
            SendCommand(0x69, 0);
        }
        private static byte Bcd(int v)//两位十进制数转BCD码
        {
            // Valid for 0 to 99: 45 gives 4*16+5 = 69 = 0x45, so each hex digit shows one decimal
            // digit.
            return (byte)(v / 10 * 16 + v % 10);
        }
        private void DeleteRecvBuf(int n)//从接收Buffer中删除前n个字节
        {
            // Shifts the remaining bufferArrayLen - n bytes to the front; n must not exceed
            // bufferArrayLen.
            Array.Copy(bufferArray, n, bufferArray, 0, bufferArrayLen - n);
            bufferArrayLen = bufferArrayLen - n;
        }
        private bool checkSum()//校验Buffer开头的一帧：校验码为之前所有字节之和的低8位
        {
            // Assumes a whole frame is already buffered: byte 2 is the data length n, and the
            // checksum sits at index n+3. The start byte is not checked here.
            int n = bufferArray[2];
            int sum = 0;
            for (int i = 0; i < n + 3; i++)
            {
                sum = sum + bufferArray[i];
            }
            return (byte)sum == bufferArray[n + 3];
        }
        private char CodeConvert(byte b)//ASCII码转换为字符
        {
            // Gives the char whose code equals the byte, so bytes above 127 become Latin-1
            // characters rather than ASCII.
            return (char)b;
        }
        /// <summary>
        /// The instrument reports "自动" as code 13, and AddCurrent maps it to index 12 here.
        /// </summary>
        private static readonly String[] currentNames = { "10mA", "100mA", "1A", "3A", "5A", "10A", "20A", "30A", "40A", "50A", "60A", "1mA", "自动" };//下标即电流代码
        private void AddCurrent(byte code)//添加仪器支持的测试电流，每种只添加一次
        {
            bool added;
            // Each flag records whether that current is already in ccbCurrents; reading it before
            // setting it makes the first report add the entry. Code 12 and codes above 13 are
            // ignored.
            switch (code)
            {
                case 0: added = i10ma; i10ma = true; break;
                case 1: added = i100ma; i100ma = true; break;
                case 2: added = i1a; i1a = true; break;
                case 3: added = i3a; i3a = true; break;
                case 4: added = i5a; i5a = true; break;
                case 5: added = i10a; i10a = true; break;
                case 6: added = i20a; i20a = true; break;
                case 7: added = i30a; i30a = true; break;
                case 8: added = i40a; i40a = true; break;
                case 9: added = i50a; i50a = true; break;
                case 10: added = i60a; i60a = true; break;
                case 11: added = i1ma; i1ma = true; break;
                case 13: added = false; code = 12; break;//自动
                default: return;
            }
            if (!added)
            {
                ccbCurrents.Items.Add(currentNames[code]);
            }
        }
        private void setStartTestStatus()//开始测试：显示测试数据，隐藏历史记录
        {
            // Shows the live measurement labels, hides the history-record labels, and locks
            // connection, parameter and history buttons while a test runs.
            beginTest = true;
            lblTestCurrent.Visible = true;
            lblVoltage.Visible = true;
            lblResistor.Visible = true;
            lblCarrierTime.Visible = true;
            lblDate.Visible = false;
            lblTime.Visible = false;
            lblHisPosition.Visible = false;
            lblSN.Visible = false;
            lblTP.Visible = false;
            lblTestLocation.Visible = false;
            lblTemp.Visible = false;
            lblMa.Visible = false;
            lblTrTemp.Visible = false;
            lblTeTemp.Visible = false;
            btnStart.Enabled = false;
            btnReadPara.Enabled = false;
            btnComConnect.Enabled = false;
            btnDisconnect.Enabled = false;
            btnHistory.Enabled = false;
            btnExitHistory.Enabled = false;
        }
        private void setTestEnd()//测试结束
        {
            // Clears beginTest and disables the in-test controls; it does not re-enable the
            // buttons that setStartTestStatus disabled.
            beginTest = false;
            btnPause.Enabled = false;
            btnResume.Enabled = false;
            btnExit.Enabled = false;
        }
    }
}
