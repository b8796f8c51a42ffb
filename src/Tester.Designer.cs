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

        private global::System.Windows.Forms.Label lblFrequency;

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
    }
}
