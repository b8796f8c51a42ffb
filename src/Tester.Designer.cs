namespace DCResistor
{
    public partial class Tester : global::System.Windows.Forms.Form
    {
        private global::System.ComponentModel.IContainer components;

        private global::System.IO.Ports.SerialPort serialPort1;

        private global::System.Windows.Forms.OpenFileDialog openFileDialog1;

        private global::System.Windows.Forms.SaveFileDialog saveFileDialog1;

        private global::System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

        private global::System.Windows.Forms.Timer timerRandomSendFile;

        private global::System.Windows.Forms.ToolStripMenuItem Type60A;

        private global::System.Windows.Forms.ToolStripMenuItem Type50A;

        private global::System.Windows.Forms.ToolStripMenuItem Type40A;

        private global::System.Windows.Forms.ToolStripMenuItem Type30A;

        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;

        private global::System.Windows.Forms.StatusStrip statusStrip1;

        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;

        private global::System.Windows.Forms.Button btnComConnect;

        private global::System.Windows.Forms.Button btnHistory;

        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;

        private global::System.Windows.Forms.HScrollBar hScrollRefTemp;

        private global::System.Windows.Forms.HScrollBar hScrollTestTemp;

        private global::System.Windows.Forms.Label lblRefTemp;

        private global::System.Windows.Forms.Label lblMaterial;

        private global::System.Windows.Forms.Button btnC;

        private global::System.Windows.Forms.Button btnA;

        private global::System.Windows.Forms.Label lblFunction;

        private global::System.Windows.Forms.Button btnOpen;

        private global::System.Windows.Forms.GroupBox grpSystem;

        private global::System.Windows.Forms.Label lblTestTempC;

        private global::System.Windows.Forms.Label lblTestPosition;

        private global::System.Windows.Forms.Label lblCurrents;

        private global::System.Windows.Forms.Label lblMatrl;

        private global::System.Windows.Forms.Label lblTestTemp;

        private global::System.Windows.Forms.Label lblTempSwitch;

        private global::System.Windows.Forms.Label lblType;

        private global::System.Windows.Forms.Button btnClose;

        private global::System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;

        private global::System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;

        private global::System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;

        private global::System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;

        private global::System.Windows.Forms.ToolStripMenuItem 说明书ToolStripMenuItem;

        private global::System.Windows.Forms.MenuStrip menuStrip;

        private global::System.Windows.Forms.GroupBox grpCategory;

        private global::System.Windows.Forms.ListBox listBox1;

        private global::System.Windows.Forms.ComboBox ccbTestPosition;

        private global::System.Windows.Forms.ComboBox ccbCurrents;

        private global::System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem1;

        private global::System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;

        private global::System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem1;

        private global::System.Windows.Forms.Timer timer1;

        private global::System.Windows.Forms.Panel panelButton;

        private global::System.Windows.Forms.Button btnExit;

        private global::System.Windows.Forms.Button btnResume;

        private global::System.Windows.Forms.Button btnPause;

        private global::System.Windows.Forms.Button btnStart;

        private global::System.Windows.Forms.Label lblTestLocation;

        private global::System.Windows.Forms.Label lblHisPosition;

        private global::System.Windows.Forms.Label lblTestCurrent;

        private global::System.Windows.Forms.Label lblTemp;

        private global::System.Windows.Forms.Label lblTP;

        private global::System.Windows.Forms.Label lblTime;

        private global::System.Windows.Forms.Label lblResistor;

        private global::System.Windows.Forms.Label lblResistor2;

        private global::System.Windows.Forms.Label lblSN;

        private global::System.Windows.Forms.Label lblDate;

        private global::System.Windows.Forms.Panel panelMiddle;

        private global::System.Windows.Forms.Label lblAlarm;

        private global::System.Windows.Forms.Label lblMa;

        private global::System.Windows.Forms.Label lblTeTemp;

        private global::System.Windows.Forms.Label lblTrTemp;

        private global::System.Windows.Forms.ComboBox ccbMatrl;

        private global::System.Windows.Forms.ComboBox ccbTempSwitch;

        private global::System.Windows.Forms.Label lblTransTempC;

        private global::System.Windows.Forms.Label lblTransTemp;

        private global::System.Windows.Forms.Button btnSave;

        private global::System.Windows.Forms.Button btnPrint;

        private global::System.Windows.Forms.Label lblCarrierTime;

        private global::System.Windows.Forms.Label lblVoltage;

        private global::System.Windows.Forms.Label lblNotes;

        private global::System.Windows.Forms.GroupBox groupBox1;

        private global::System.Windows.Forms.Label lblHisCurrent;
        private global::System.Windows.Forms.ListBox listBox3;
        private global::System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private global::System.Windows.Forms.ToolStripMenuItem 删除选中的历史记录ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem 删除所有历史记录ToolStripMenuItem;
        private global::System.Windows.Forms.Button btnReadPara;
        private global::System.Windows.Forms.Button btnSysSet;
        private global::System.Windows.Forms.Button btnDisconnect;
        private global::System.Windows.Forms.Button btnExitHistory;
        private global::System.Windows.Forms.ToolStripMenuItem 打印ToolStripMenuItem;
        private global::System.Windows.Forms.PrintDialog printDialog1;
        private global::System.Drawing.Printing.PrintDocument printDocument1;
        private global::System.Windows.Forms.Label label5;
        private global::System.Windows.Forms.Label label4;
        private global::System.Windows.Forms.TextBox textBoxLocation;
        private global::System.Windows.Forms.Label label3;
        private global::System.Windows.Forms.TextBox textBoxTP;
        private global::System.Windows.Forms.Label label2;
        private global::System.Windows.Forms.TextBox textBoxSN;
        private global::System.Windows.Forms.Label label1;
        private global::System.Windows.Forms.GroupBox grpSysSetting;
        private global::System.Windows.Forms.Label label7;
        private global::System.Windows.Forms.Label label6;
        private global::System.Windows.Forms.Label label8;
        private global::System.Windows.Forms.ComboBox comboBox1;
        private global::System.Windows.Forms.ComboBox comboBox2;
        private global::System.Windows.Forms.ComboBox comboBox3;
        private global::System.Windows.Forms.ComboBox comboBox4;
        private global::System.Windows.Forms.ComboBox comboBox5;
        private global::System.Windows.Forms.ComboBox comboBox6;
        private global::System.Windows.Forms.Label label9;
        private global::System.Windows.Forms.Label label10;
        private global::System.Windows.Forms.Label label11;
        private global::System.Windows.Forms.ListBox listBox2;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private global::System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
        private global::System.Windows.Forms.Button btnExitTest;
        private global::System.Windows.Forms.ToolStripMenuItem 保存当前测试结果到电脑ToolStripMenuItem;
        private global::System.Windows.Forms.Button button1;
        private global::System.Windows.Forms.Label lblDeviceType;
        private global::System.Windows.Forms.ComboBox ccbTestTemp;
        private global::System.Windows.Forms.ComboBox ccbTransTemp;
        private global::System.Windows.Forms.ToolStripMenuItem 关于ToolStripMenuItem;
        private global::System.Windows.Forms.Timer timer2;
        private int bufferArrayLen;
        private global::System.DateTime dt;
        private global::System.DateTime dtArcExtinction;
        private global::System.DateTime dtVoltage;
        private global::System.DateTime dtPause;
        private bool beginTest;
        private bool beginPause;
        private bool forbiddenPause;
        private global::System.DateTime dtResume;
        private bool ArcExtinction;
        private string testPosition;
        private string currents;
        private string matrl;
        private string tempSwitch;
        private string testTemp;
        private string transTemp;
        private string boxSN;
        private string boxTP;
        private string boxLocation;
        private string testDate;
        private string testTime;
        private bool i1ma;
        private bool i10ma;
        private bool i100ma;
        private bool i1a;
        private bool i3a;
        private bool i5a;
        private bool i10a;
        private bool i20a;
        private bool i30a;
        private bool i40a;
        private bool i50a;
        private bool i60a;

		/// <summary>
		/// Releases the unmanaged resources used by the Form and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.serialPort1 = new global::System.IO.Ports.SerialPort(this.components);
            this.statusStrip1 = new global::System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel5 = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.panelButton = new global::System.Windows.Forms.Panel();
            this.btnComConnect = new global::System.Windows.Forms.Button();
            this.btnDisconnect = new global::System.Windows.Forms.Button();
            this.btnReadPara = new global::System.Windows.Forms.Button();
            this.btnStart = new global::System.Windows.Forms.Button();
            this.btnPause = new global::System.Windows.Forms.Button();
            this.btnResume = new global::System.Windows.Forms.Button();
            this.btnExit = new global::System.Windows.Forms.Button();
            this.btnSave = new global::System.Windows.Forms.Button();
            this.btnPrint = new global::System.Windows.Forms.Button();
            this.btnExitTest = new global::System.Windows.Forms.Button();
            this.btnHistory = new global::System.Windows.Forms.Button();
            this.btnExitHistory = new global::System.Windows.Forms.Button();
            this.lblAlarm = new global::System.Windows.Forms.Label();
            this.groupBox1 = new global::System.Windows.Forms.GroupBox();
            this.listBox3 = new global::System.Windows.Forms.ListBox();
            this.lblTestCurrent = new global::System.Windows.Forms.Label();
            this.lblVoltage = new global::System.Windows.Forms.Label();
            this.lblResistor = new global::System.Windows.Forms.Label();
            this.lblResistor2 = new global::System.Windows.Forms.Label();
            this.lblCarrierTime = new global::System.Windows.Forms.Label();
            this.lblNotes = new global::System.Windows.Forms.Label();
            this.lblDate = new global::System.Windows.Forms.Label();
            this.lblTime = new global::System.Windows.Forms.Label();
            this.lblHisPosition = new global::System.Windows.Forms.Label();
            this.lblHisCurrent = new global::System.Windows.Forms.Label();
            this.lblSN = new global::System.Windows.Forms.Label();
            this.lblTP = new global::System.Windows.Forms.Label();
            this.lblTestLocation = new global::System.Windows.Forms.Label();
            this.lblTemp = new global::System.Windows.Forms.Label();
            this.lblMa = new global::System.Windows.Forms.Label();
            this.lblTeTemp = new global::System.Windows.Forms.Label();
            this.lblTrTemp = new global::System.Windows.Forms.Label();
            this.grpSystem = new global::System.Windows.Forms.GroupBox();
            this.lblType = new global::System.Windows.Forms.Label();
            this.lblDeviceType = new global::System.Windows.Forms.Label();
            this.lblCurrents = new global::System.Windows.Forms.Label();
            this.ccbCurrents = new global::System.Windows.Forms.ComboBox();
            this.lblTestPosition = new global::System.Windows.Forms.Label();
            this.ccbTestPosition = new global::System.Windows.Forms.ComboBox();
            this.lblTempSwitch = new global::System.Windows.Forms.Label();
            this.ccbTempSwitch = new global::System.Windows.Forms.ComboBox();
            this.lblMatrl = new global::System.Windows.Forms.Label();
            this.ccbMatrl = new global::System.Windows.Forms.ComboBox();
            this.lblTestTemp = new global::System.Windows.Forms.Label();
            this.ccbTestTemp = new global::System.Windows.Forms.ComboBox();
            this.lblTransTemp = new global::System.Windows.Forms.Label();
            this.ccbTransTemp = new global::System.Windows.Forms.ComboBox();
            this.button1 = new global::System.Windows.Forms.Button();
            this.listBox1 = new global::System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除选中的历史记录ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.删除所有历史记录ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.grpSysSetting = new global::System.Windows.Forms.GroupBox();
            this.label1 = new global::System.Windows.Forms.Label();
            this.textBoxSN = new global::System.Windows.Forms.TextBox();
            this.label2 = new global::System.Windows.Forms.Label();
            this.textBoxTP = new global::System.Windows.Forms.TextBox();
            this.label3 = new global::System.Windows.Forms.Label();
            this.textBoxLocation = new global::System.Windows.Forms.TextBox();
            this.btnSysSet = new global::System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.panelButton.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpSystem.SuspendLayout();
            this.grpSysSetting.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPort1
            // 
            this.serialPort1.DataReceived += new global::System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel5,
            this.toolStripStatusLabel6});
            this.statusStrip1.Location = new global::System.Drawing.Point(0, 578);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new global::System.Drawing.Size(960, 22);
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            // 
            // panelButton
            // 
            this.panelButton.Location = new global::System.Drawing.Point(10, 10);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new global::System.Drawing.Size(130, 560);
            this.panelButton.Controls.Add(this.btnComConnect);
            this.panelButton.Controls.Add(this.btnDisconnect);
            this.panelButton.Controls.Add(this.btnReadPara);
            this.panelButton.Controls.Add(this.btnStart);
            this.panelButton.Controls.Add(this.btnPause);
            this.panelButton.Controls.Add(this.btnResume);
            this.panelButton.Controls.Add(this.btnExit);
            this.panelButton.Controls.Add(this.btnSave);
            this.panelButton.Controls.Add(this.btnPrint);
            this.panelButton.Controls.Add(this.btnExitTest);
            this.panelButton.Controls.Add(this.btnHistory);
            this.panelButton.Controls.Add(this.btnExitHistory);
            // 
            // btnComConnect
            // 
            this.btnComConnect.Location = new global::System.Drawing.Point(10, 10);
            this.btnComConnect.Name = "btnComConnect";
            this.btnComConnect.Size = new global::System.Drawing.Size(110, 34);
            this.btnComConnect.Text = "连接仪器";
            this.btnComConnect.Click += new global::System.EventHandler(this.btnComConnect_Click);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Location = new global::System.Drawing.Point(10, 54);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new global::System.Drawing.Size(110, 34);
            this.btnDisconnect.Text = "断开连接";
            this.btnDisconnect.Click += new global::System.EventHandler(this.btnDisconnect_Click);
            // 
            // btnReadPara
            // 
            this.btnReadPara.Enabled = false;
            this.btnReadPara.Location = new global::System.Drawing.Point(10, 98);
            this.btnReadPara.Name = "btnReadPara";
            this.btnReadPara.Size = new global::System.Drawing.Size(110, 34);
            this.btnReadPara.Text = "读取参数";
            this.btnReadPara.Click += new global::System.EventHandler(this.btnReadPara_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new global::System.Drawing.Point(10, 142);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new global::System.Drawing.Size(110, 34);
            this.btnStart.Text = "开始测试";
            this.btnStart.Click += new global::System.EventHandler(this.btnStart_Click);
            // 
            // btnPause
            // 
            this.btnPause.Location = new global::System.Drawing.Point(10, 186);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new global::System.Drawing.Size(110, 34);
            this.btnPause.Text = "暂停测试";
            this.btnPause.Click += new global::System.EventHandler(this.btnPause_Click);
            // 
            // btnResume
            // 
            this.btnResume.Location = new global::System.Drawing.Point(10, 230);
            this.btnResume.Name = "btnResume";
            this.btnResume.Size = new global::System.Drawing.Size(110, 34);
            this.btnResume.Text = "继续测试";
            this.btnResume.Click += new global::System.EventHandler(this.btnResume_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new global::System.Drawing.Point(10, 274);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new global::System.Drawing.Size(110, 34);
            this.btnExit.Text = "停止测试";
            this.btnExit.Click += new global::System.EventHandler(this.btnExit_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new global::System.Drawing.Point(10, 318);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new global::System.Drawing.Size(110, 34);
            this.btnSave.Text = "存储结果";
            this.btnSave.Click += new global::System.EventHandler(this.btnSave_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new global::System.Drawing.Point(10, 362);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new global::System.Drawing.Size(110, 34);
            this.btnPrint.Text = "打印结果";
            this.btnPrint.Click += new global::System.EventHandler(this.btnPrint_Click);
            // 
            // btnExitTest
            // 
            this.btnExitTest.Enabled = false;
            this.btnExitTest.Location = new global::System.Drawing.Point(10, 406);
            this.btnExitTest.Name = "btnExitTest";
            this.btnExitTest.Size = new global::System.Drawing.Size(110, 34);
            this.btnExitTest.Text = "退出测试";
            this.btnExitTest.Click += new global::System.EventHandler(this.btnExitTest_Click);
            // 
            // btnHistory
            // 
            this.btnHistory.Location = new global::System.Drawing.Point(10, 450);
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new global::System.Drawing.Size(110, 34);
            this.btnHistory.Text = "历史记录";
            this.btnHistory.Click += new global::System.EventHandler(this.btnHistory_Click);
            // 
            // btnExitHistory
            // 
            this.btnExitHistory.Location = new global::System.Drawing.Point(10, 494);
            this.btnExitHistory.Name = "btnExitHistory";
            this.btnExitHistory.Size = new global::System.Drawing.Size(110, 34);
            this.btnExitHistory.Text = "退出历史";
            this.btnExitHistory.Click += new global::System.EventHandler(this.btnExitHistory_Click);
            // 
            // lblAlarm
            // 
            this.lblAlarm.BackColor = global::System.Drawing.Color.Navy;
            this.lblAlarm.Location = new global::System.Drawing.Point(150, 10);
            this.lblAlarm.Name = "lblAlarm";
            this.lblAlarm.Size = new global::System.Drawing.Size(560, 30);
            this.lblAlarm.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new global::System.Drawing.Point(150, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new global::System.Drawing.Size(560, 330);
            this.groupBox1.Text = "测试数据";
            // 
            // listBox3
            // 
            this.listBox3.Location = new global::System.Drawing.Point(10, 22);
            this.listBox3.Name = "listBox3";
            this.listBox3.Size = new global::System.Drawing.Size(120, 112);
            // 
            // lblTestCurrent
            // 
            this.lblTestCurrent.Location = new global::System.Drawing.Point(145, 25);
            this.lblTestCurrent.Name = "lblTestCurrent";
            this.lblTestCurrent.Size = new global::System.Drawing.Size(200, 24);
            // 
            // lblVoltage
            // 
            this.lblVoltage.Location = new global::System.Drawing.Point(145, 55);
            this.lblVoltage.Name = "lblVoltage";
            this.lblVoltage.Size = new global::System.Drawing.Size(200, 24);
            // 
            // lblResistor
            // 
            this.lblResistor.Location = new global::System.Drawing.Point(145, 85);
            this.lblResistor.Name = "lblResistor";
            this.lblResistor.Size = new global::System.Drawing.Size(200, 24);
            // 
            // lblResistor2
            // 
            this.lblResistor2.Location = new global::System.Drawing.Point(145, 115);
            this.lblResistor2.Name = "lblResistor2";
            this.lblResistor2.Size = new global::System.Drawing.Size(200, 24);
            // 
            // lblCarrierTime
            // 
            this.lblCarrierTime.Location = new global::System.Drawing.Point(145, 145);
            this.lblCarrierTime.Name = "lblCarrierTime";
            this.lblCarrierTime.Size = new global::System.Drawing.Size(200, 24);
            // 
            // lblNotes
            // 
            this.lblNotes.Location = new global::System.Drawing.Point(145, 175);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new global::System.Drawing.Size(200, 24);
            // 
            // lblDate
            // 
            this.lblDate.Location = new global::System.Drawing.Point(355, 25);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new global::System.Drawing.Size(200, 22);
            this.lblDate.Visible = false;
            // 
            // lblTime
            // 
            this.lblTime.Location = new global::System.Drawing.Point(355, 52);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new global::System.Drawing.Size(200, 22);
            this.lblTime.Visible = false;
            // 
            // lblHisPosition
            // 
            this.lblHisPosition.Location = new global::System.Drawing.Point(355, 79);
            this.lblHisPosition.Name = "lblHisPosition";
            this.lblHisPosition.Size = new global::System.Drawing.Size(200, 22);
            this.lblHisPosition.Visible = false;
            // 
            // lblHisCurrent
            // 
            this.lblHisCurrent.Location = new global::System.Drawing.Point(355, 106);
            this.lblHisCurrent.Name = "lblHisCurrent";
            this.lblHisCurrent.Size = new global::System.Drawing.Size(200, 22);
            // 
            // lblSN
            // 
            this.lblSN.Location = new global::System.Drawing.Point(355, 133);
            this.lblSN.Name = "lblSN";
            this.lblSN.Size = new global::System.Drawing.Size(200, 22);
            this.lblSN.Visible = false;
            // 
            // lblTP
            // 
            this.lblTP.Location = new global::System.Drawing.Point(355, 160);
            this.lblTP.Name = "lblTP";
            this.lblTP.Size = new global::System.Drawing.Size(200, 22);
            this.lblTP.Visible = false;
            // 
            // lblTestLocation
            // 
            this.lblTestLocation.Location = new global::System.Drawing.Point(355, 187);
            this.lblTestLocation.Name = "lblTestLocation";
            this.lblTestLocation.Size = new global::System.Drawing.Size(200, 22);
            this.lblTestLocation.Visible = false;
            // 
            // lblTemp
            // 
            this.lblTemp.Location = new global::System.Drawing.Point(355, 214);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new global::System.Drawing.Size(200, 22);
            this.lblTemp.Visible = false;
            // 
            // lblMa
            // 
            this.lblMa.Location = new global::System.Drawing.Point(355, 241);
            this.lblMa.Name = "lblMa";
            this.lblMa.Size = new global::System.Drawing.Size(200, 22);
            this.lblMa.Visible = false;
            // 
            // lblTeTemp
            // 
            this.lblTeTemp.Location = new global::System.Drawing.Point(355, 268);
            this.lblTeTemp.Name = "lblTeTemp";
            this.lblTeTemp.Size = new global::System.Drawing.Size(200, 22);
            this.lblTeTemp.Visible = false;
            // 
            // lblTrTemp
            // 
            this.lblTrTemp.Location = new global::System.Drawing.Point(355, 295);
            this.lblTrTemp.Name = "lblTrTemp";
            this.lblTrTemp.Size = new global::System.Drawing.Size(200, 22);
            this.lblTrTemp.Visible = false;
            // 
            // grpSystem
            // 
            this.grpSystem.Enabled = false;
            this.grpSystem.Location = new global::System.Drawing.Point(150, 390);
            this.grpSystem.Name = "grpSystem";
            this.grpSystem.Size = new global::System.Drawing.Size(560, 180);
            this.grpSystem.Text = "测试参数";
            this.grpSystem.Controls.Add(this.lblType);
            this.grpSystem.Controls.Add(this.lblDeviceType);
            this.grpSystem.Controls.Add(this.lblCurrents);
            this.grpSystem.Controls.Add(this.ccbCurrents);
            this.grpSystem.Controls.Add(this.lblTestPosition);
            this.grpSystem.Controls.Add(this.ccbTestPosition);
            this.grpSystem.Controls.Add(this.lblTempSwitch);
            this.grpSystem.Controls.Add(this.ccbTempSwitch);
            this.grpSystem.Controls.Add(this.lblMatrl);
            this.grpSystem.Controls.Add(this.ccbMatrl);
            this.grpSystem.Controls.Add(this.lblTestTemp);
            this.grpSystem.Controls.Add(this.ccbTestTemp);
            this.grpSystem.Controls.Add(this.lblTransTemp);
            this.grpSystem.Controls.Add(this.ccbTransTemp);
            this.grpSystem.Controls.Add(this.button1);
            // 
            // lblType
            // 
            this.lblType.Location = new global::System.Drawing.Point(10, 28);
            this.lblType.Name = "lblType";
            this.lblType.Size = new global::System.Drawing.Size(70, 20);
            this.lblType.Text = "仪器型号";
            // 
            // lblDeviceType
            // 
            this.lblDeviceType.Location = new global::System.Drawing.Point(85, 28);
            this.lblDeviceType.Name = "lblDeviceType";
            this.lblDeviceType.Size = new global::System.Drawing.Size(90, 20);
            // 
            // lblCurrents
            // 
            this.lblCurrents.Location = new global::System.Drawing.Point(10, 63);
            this.lblCurrents.Name = "lblCurrents";
            this.lblCurrents.Size = new global::System.Drawing.Size(70, 20);
            this.lblCurrents.Text = "测试电流";
            // 
            // ccbCurrents
            // 
            this.ccbCurrents.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccbCurrents.Location = new global::System.Drawing.Point(85, 60);
            this.ccbCurrents.Name = "ccbCurrents";
            this.ccbCurrents.Size = new global::System.Drawing.Size(90, 20);
            // 
            // lblTestPosition
            // 
            this.lblTestPosition.Location = new global::System.Drawing.Point(190, 63);
            this.lblTestPosition.Name = "lblTestPosition";
            this.lblTestPosition.Size = new global::System.Drawing.Size(70, 20);
            this.lblTestPosition.Text = "分接位置";
            // 
            // ccbTestPosition
            // 
            this.ccbTestPosition.Location = new global::System.Drawing.Point(265, 60);
            this.ccbTestPosition.Name = "ccbTestPosition";
            this.ccbTestPosition.Size = new global::System.Drawing.Size(90, 20);
            // 
            // lblTempSwitch
            // 
            this.lblTempSwitch.Location = new global::System.Drawing.Point(370, 63);
            this.lblTempSwitch.Name = "lblTempSwitch";
            this.lblTempSwitch.Size = new global::System.Drawing.Size(70, 20);
            this.lblTempSwitch.Text = "温度折算";
            // 
            // ccbTempSwitch
            // 
            this.ccbTempSwitch.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccbTempSwitch.Items.AddRange(new object[] {
            "关",
            "开"});
            this.ccbTempSwitch.Location = new global::System.Drawing.Point(445, 60);
            this.ccbTempSwitch.Name = "ccbTempSwitch";
            this.ccbTempSwitch.Size = new global::System.Drawing.Size(90, 20);
            // 
            // lblMatrl
            // 
            this.lblMatrl.Location = new global::System.Drawing.Point(10, 103);
            this.lblMatrl.Name = "lblMatrl";
            this.lblMatrl.Size = new global::System.Drawing.Size(70, 20);
            this.lblMatrl.Text = "绕组材料";
            // 
            // ccbMatrl
            // 
            this.ccbMatrl.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccbMatrl.Items.AddRange(new object[] {
            "铝",
            "铜"});
            this.ccbMatrl.Location = new global::System.Drawing.Point(85, 100);
            this.ccbMatrl.Name = "ccbMatrl";
            this.ccbMatrl.Size = new global::System.Drawing.Size(90, 20);
            // 
            // lblTestTemp
            // 
            this.lblTestTemp.Location = new global::System.Drawing.Point(190, 103);
            this.lblTestTemp.Name = "lblTestTemp";
            this.lblTestTemp.Size = new global::System.Drawing.Size(70, 20);
            this.lblTestTemp.Text = "测试温度";
            // 
            // ccbTestTemp
            // 
            this.ccbTestTemp.Location = new global::System.Drawing.Point(265, 100);
            this.ccbTestTemp.Name = "ccbTestTemp";
            this.ccbTestTemp.Size = new global::System.Drawing.Size(90, 20);
            // 
            // lblTransTemp
            // 
            this.lblTransTemp.Location = new global::System.Drawing.Point(370, 103);
            this.lblTransTemp.Name = "lblTransTemp";
            this.lblTransTemp.Size = new global::System.Drawing.Size(70, 20);
            this.lblTransTemp.Text = "折算温度";
            // 
            // ccbTransTemp
            // 
            this.ccbTransTemp.Location = new global::System.Drawing.Point(445, 100);
            this.ccbTransTemp.Name = "ccbTransTemp";
            this.ccbTransTemp.Size = new global::System.Drawing.Size(90, 20);
            // 
            // button1
            // 
            this.button1.Location = new global::System.Drawing.Point(445, 138);
            this.button1.Name = "button1";
            this.button1.Size = new global::System.Drawing.Size(90, 30);
            this.button1.Text = "折算";
            this.button1.Click += new global::System.EventHandler(this.button1_Click);
            // 
            // listBox1
            // 
            this.listBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.listBox1.Location = new global::System.Drawing.Point(720, 50);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new global::System.Drawing.Size(230, 328);
            this.listBox1.SelectedIndexChanged += new global::System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.删除选中的历史记录ToolStripMenuItem,
            this.删除所有历史记录ToolStripMenuItem});
            this.contextMenuStrip1.Size = new global::System.Drawing.Size(173, 48);
            // 
            // 删除选中的历史记录ToolStripMenuItem
            // 
            this.删除选中的历史记录ToolStripMenuItem.Name = "删除选中的历史记录ToolStripMenuItem";
            this.删除选中的历史记录ToolStripMenuItem.Size = new global::System.Drawing.Size(172, 22);
            this.删除选中的历史记录ToolStripMenuItem.Text = "删除选中的历史记录";
            this.删除选中的历史记录ToolStripMenuItem.Click += new global::System.EventHandler(this.删除选中的历史记录ToolStripMenuItem_Click);
            // 
            // 删除所有历史记录ToolStripMenuItem
            // 
            this.删除所有历史记录ToolStripMenuItem.Name = "删除所有历史记录ToolStripMenuItem";
            this.删除所有历史记录ToolStripMenuItem.Size = new global::System.Drawing.Size(172, 22);
            this.删除所有历史记录ToolStripMenuItem.Text = "删除所有历史记录";
            this.删除所有历史记录ToolStripMenuItem.Click += new global::System.EventHandler(this.删除所有历史记录ToolStripMenuItem_Click);
            // 
            // grpSysSetting
            // 
            this.grpSysSetting.Enabled = false;
            this.grpSysSetting.Location = new global::System.Drawing.Point(720, 390);
            this.grpSysSetting.Name = "grpSysSetting";
            this.grpSysSetting.Size = new global::System.Drawing.Size(230, 180);
            this.grpSysSetting.Text = "系统设置";
            this.grpSysSetting.Controls.Add(this.label1);
            this.grpSysSetting.Controls.Add(this.textBoxSN);
            this.grpSysSetting.Controls.Add(this.label2);
            this.grpSysSetting.Controls.Add(this.textBoxTP);
            this.grpSysSetting.Controls.Add(this.label3);
            this.grpSysSetting.Controls.Add(this.textBoxLocation);
            this.grpSysSetting.Controls.Add(this.btnSysSet);
            // 
            // label1
            // 
            this.label1.Location = new global::System.Drawing.Point(10, 28);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(70, 20);
            this.label1.Text = "设备编号";
            // 
            // textBoxSN
            // 
            this.textBoxSN.Location = new global::System.Drawing.Point(85, 25);
            this.textBoxSN.Name = "textBoxSN";
            this.textBoxSN.MaxLength = 8;
            this.textBoxSN.Size = new global::System.Drawing.Size(130, 21);
            // 
            // label2
            // 
            this.label2.Location = new global::System.Drawing.Point(10, 63);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(70, 20);
            this.label2.Text = "测试人员";
            // 
            // textBoxTP
            // 
            this.textBoxTP.Location = new global::System.Drawing.Point(85, 60);
            this.textBoxTP.Name = "textBoxTP";
            this.textBoxTP.MaxLength = 8;
            this.textBoxTP.Size = new global::System.Drawing.Size(130, 21);
            // 
            // label3
            // 
            this.label3.Location = new global::System.Drawing.Point(10, 98);
            this.label3.Name = "label3";
            this.label3.Size = new global::System.Drawing.Size(70, 20);
            this.label3.Text = "测试地点";
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Location = new global::System.Drawing.Point(85, 95);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.MaxLength = 8;
            this.textBoxLocation.Size = new global::System.Drawing.Size(130, 21);
            // 
            // btnSysSet
            // 
            this.btnSysSet.Location = new global::System.Drawing.Point(85, 135);
            this.btnSysSet.Name = "btnSysSet";
            this.btnSysSet.Size = new global::System.Drawing.Size(130, 30);
            this.btnSysSet.Text = "系统设置";
            this.btnSysSet.Click += new global::System.EventHandler(this.btnSysSet_Click);
            // 
            // Tester
            // 
            this.ClientSize = new global::System.Drawing.Size(960, 600);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panelButton);
            this.Controls.Add(this.lblAlarm);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpSystem);
            this.Controls.Add(this.grpSysSetting);
            this.Name = "Tester";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "直流电阻测试仪";
            this.statusStrip1.ResumeLayout(false);
            this.panelButton.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.grpSystem.ResumeLayout(false);
            this.grpSysSetting.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
