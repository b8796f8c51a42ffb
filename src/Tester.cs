using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace DCResistor
{
    public partial class Tester : Form//串口下位机类
    {
        byte[] bufferArray = new byte[20000];//串口下位机数据Buffer

        public Tester()//下位机
        {
            InitializeComponent();

            this.Controls.Add(this.listBox1);
            
            this.groupBox1.Controls.Add(this.lblNotes);
            this.groupBox1.Controls.Add(this.lblHisCurrent);
            this.groupBox1.Controls.Add(this.lblTestLocation);
            this.groupBox1.Controls.Add(this.lblResistor);
            this.groupBox1.Controls.Add(this.lblResistor2);
            this.groupBox1.Controls.Add(this.lblTime);
            this.groupBox1.Controls.Add(this.lblSN);
            this.groupBox1.Controls.Add(this.lblCarrierTime);
            this.groupBox1.Controls.Add(this.lblFrequency);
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

            this.lblResistor2.Visible = true;
            this.lblResistor2.Text = "";
            this.lblResistor.Visible = false;
            this.lblTestCurrent.Visible = false;
            this.lblVoltage.Visible = false;
            this.lblCarrierTime.Visible = false;

            comconnect();

            this.lblNotes.Text = "";

            this.dt = Convert.ToDateTime("18990101".Substring(0, 4) + "-" + "18990101".Substring(4, 2) + "-" + "18990101".Substring(6, 2));
            this.dtArcExtinction = Convert.ToDateTime("18990101".Substring(0, 4) + "-" + "18990101".Substring(4, 2) + "-" + "18990101".Substring(6, 2));
            this.dtVoltage = Convert.ToDateTime("18990101".Substring(0, 4) + "-" + "18990101".Substring(4, 2) + "-" + "18990101".Substring(6, 2));
            this.dtPause = Convert.ToDateTime("18990101".Substring(0, 4) + "-" + "18990101".Substring(4, 2) + "-" + "18990101".Substring(6, 2));
            this.dtResume = Convert.ToDateTime("18990101".Substring(0, 4) + "-" + "18990101".Substring(4, 2) + "-" + "18990101".Substring(6, 2));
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
    }
}
