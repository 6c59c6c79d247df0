namespace ServoTerm4
{
  partial class Form_servoterm
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_servoterm));
      this.txtTerm = new System.Windows.Forms.TextBox();
      this.toolStripMenu_Com = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Com_PortNo = new System.Windows.Forms.ToolStripMenuItem();
      this.ComPortList = new System.Windows.Forms.ToolStripComboBox();
      this.toolStripMenu_Com_BaudRate = new System.Windows.Forms.ToolStripMenuItem();
      this.baudRate_115200 = new System.Windows.Forms.ToolStripMenuItem();
      this.baudRate_57600 = new System.Windows.Forms.ToolStripMenuItem();
      this.baudRate_38400 = new System.Windows.Forms.ToolStripMenuItem();
      this.baudRate_19200 = new System.Windows.Forms.ToolStripMenuItem();
      this.baudRate_9600 = new System.Windows.Forms.ToolStripMenuItem();
      this.baudRate_4800 = new System.Windows.Forms.ToolStripMenuItem();
      this.baudRate_2400 = new System.Windows.Forms.ToolStripMenuItem();
      this.baudRate_1200 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Com_Parity = new System.Windows.Forms.ToolStripMenuItem();
      this.Parity_None = new System.Windows.Forms.ToolStripMenuItem();
      this.Parity_Even = new System.Windows.Forms.ToolStripMenuItem();
      this.Parity_Odd = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Com_DataBits = new System.Windows.Forms.ToolStripMenuItem();
      this.DataBits_8 = new System.Windows.Forms.ToolStripMenuItem();
      this.DataBits_7 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Com_StopBits = new System.Windows.Forms.ToolStripMenuItem();
      this.StopBits_1 = new System.Windows.Forms.ToolStripMenuItem();
      this.StopBits_2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_FontSize = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Font_10 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Font_12 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Font_14 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Font_16 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Font_18 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Font_20 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Transfer = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Transfer_Send = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Transfer_Recieve = new System.Windows.Forms.ToolStripMenuItem();
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.toolStripMenu_file = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_Exit = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenu_About = new System.Windows.Forms.ToolStripMenuItem();
      this.choseRestoreFile = new System.Windows.Forms.OpenFileDialog();
      this.choseBackupFile = new System.Windows.Forms.SaveFileDialog();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.menuStrip1.SuspendLayout();
      this.SuspendLayout();
      //
      // txtTerm
      //
      this.txtTerm.AcceptsReturn = true;
      this.txtTerm.AllowDrop = true;
      this.txtTerm.BackColor = System.Drawing.Color.WhiteSmoke;
      this.txtTerm.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.txtTerm.Enabled = false;
      this.txtTerm.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtTerm.HideSelection = false;
      this.txtTerm.Location = new System.Drawing.Point(12, 27);
      this.txtTerm.Multiline = true;
      this.txtTerm.Name = "txtTerm";
      this.txtTerm.ReadOnly = true;
      this.txtTerm.Size = new System.Drawing.Size(648, 391);
      this.txtTerm.TabIndex = 1;
      this.txtTerm.Text = resources.GetString("txtTerm.Text");
      this.txtTerm.WordWrap = false;
      this.txtTerm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTerm_KeyDown);
      this.txtTerm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTerm_KeyPress);
      //
      // toolStripMenu_Com
      //
      this.toolStripMenu_Com.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenu_Com_PortNo,
        this.toolStripMenu_Com_BaudRate,
        this.toolStripMenu_Com_Parity,
        this.toolStripMenu_Com_DataBits,
        this.toolStripMenu_Com_StopBits});
      this.toolStripMenu_Com.Name = "toolStripMenu_Com";
      this.toolStripMenu_Com.Size = new System.Drawing.Size(106, 20);
      this.toolStripMenu_Com.Text = "&Communication";
      this.toolStripMenu_Com.Click += new System.EventHandler(this.toolStripMenu_Com_Click);
      //
      // toolStripMenu_Com_PortNo
      //
      this.toolStripMenu_Com_PortNo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.ComPortList});
      this.toolStripMenu_Com_PortNo.Name = "toolStripMenu_Com_PortNo";
      this.toolStripMenu_Com_PortNo.Size = new System.Drawing.Size(152, 22);
      this.toolStripMenu_Com_PortNo.Text = "Co&m Port";
      //
      // ComPortList
      //
      this.ComPortList.Name = "ComPortList";
      this.ComPortList.Size = new System.Drawing.Size(121, 23);
      this.ComPortList.DropDownClosed += new System.EventHandler(this.ComPortList_Click);
      //
      // toolStripMenu_Com_BaudRate
      //
      this.toolStripMenu_Com_BaudRate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.baudRate_115200,
        this.baudRate_57600,
        this.baudRate_38400,
        this.baudRate_19200,
        this.baudRate_9600,
        this.baudRate_4800,
        this.baudRate_2400,
        this.baudRate_1200});
      this.toolStripMenu_Com_BaudRate.Name = "toolStripMenu_Com_BaudRate";
      this.toolStripMenu_Com_BaudRate.Size = new System.Drawing.Size(152, 22);
      this.toolStripMenu_Com_BaudRate.Text = "&Baud Rate";
      //
      // baudRate_115200
      //
      this.baudRate_115200.Name = "baudRate_115200";
      this.baudRate_115200.Size = new System.Drawing.Size(110, 22);
      this.baudRate_115200.Text = "115200";
      this.baudRate_115200.Click += new System.EventHandler(this.baudRate_115200_Click);
      //
      // baudRate_57600
      //
      this.baudRate_57600.Name = "baudRate_57600";
      this.baudRate_57600.Size = new System.Drawing.Size(110, 22);
      this.baudRate_57600.Text = "57600";
      this.baudRate_57600.Click += new System.EventHandler(this.baudRate_57600_Click);
      //
      // baudRate_38400
      //
      this.baudRate_38400.Name = "baudRate_38400";
      this.baudRate_38400.Size = new System.Drawing.Size(110, 22);
      this.baudRate_38400.Text = "38400";
      this.baudRate_38400.Click += new System.EventHandler(this.baudRate_38400_Click);
      //
      // baudRate_19200
      //
      this.baudRate_19200.Name = "baudRate_19200";
      this.baudRate_19200.Size = new System.Drawing.Size(110, 22);
      this.baudRate_19200.Text = "19200";
      this.baudRate_19200.Click += new System.EventHandler(this.baudRate_19200_Click);
      //
      // baudRate_9600
      //
      this.baudRate_9600.Name = "baudRate_9600";
      this.baudRate_9600.Size = new System.Drawing.Size(110, 22);
      this.baudRate_9600.Text = "9600";
      this.baudRate_9600.Click += new System.EventHandler(this.baudRate_9600_Click);
      //
      // baudRate_4800
      //
      this.baudRate_4800.Name = "baudRate_4800";
      this.baudRate_4800.Size = new System.Drawing.Size(110, 22);
      this.baudRate_4800.Text = "4800";
      this.baudRate_4800.Click += new System.EventHandler(this.baudRate_4800_Click);
      //
      // baudRate_2400
      //
      this.baudRate_2400.Name = "baudRate_2400";
      this.baudRate_2400.Size = new System.Drawing.Size(110, 22);
      this.baudRate_2400.Text = "2400";
      this.baudRate_2400.Click += new System.EventHandler(this.baudRate_2400_Click);
      //
      // baudRate_1200
      //
      this.baudRate_1200.Name = "baudRate_1200";
      this.baudRate_1200.Size = new System.Drawing.Size(110, 22);
      this.baudRate_1200.Text = "1200";
      this.baudRate_1200.Click += new System.EventHandler(this.baudRate_1200_Click);
      //
      // toolStripMenu_Com_Parity
      //
      this.toolStripMenu_Com_Parity.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.Parity_None,
        this.Parity_Even,
        this.Parity_Odd});
      this.toolStripMenu_Com_Parity.Name = "toolStripMenu_Com_Parity";
      this.toolStripMenu_Com_Parity.Size = new System.Drawing.Size(152, 22);
      this.toolStripMenu_Com_Parity.Text = "&Parity";
      //
      // Parity_None
      //
      this.Parity_None.Name = "Parity_None";
      this.Parity_None.Size = new System.Drawing.Size(103, 22);
      this.Parity_None.Text = "None";
      this.Parity_None.Click += new System.EventHandler(this.Parity_None_Click);
      //
      // Parity_Even
      //
      this.Parity_Even.Name = "Parity_Even";
      this.Parity_Even.Size = new System.Drawing.Size(103, 22);
      this.Parity_Even.Text = "Even";
      this.Parity_Even.Click += new System.EventHandler(this.Parity_Even_Click);
      //
      // Parity_Odd
      //
      this.Parity_Odd.Name = "Parity_Odd";
      this.Parity_Odd.Size = new System.Drawing.Size(103, 22);
      this.Parity_Odd.Text = "Odd";
      this.Parity_Odd.Click += new System.EventHandler(this.Parity_Odd_Click);
      //
      // toolStripMenu_Com_DataBits
      //
      this.toolStripMenu_Com_DataBits.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.DataBits_8,
        this.DataBits_7});
      this.toolStripMenu_Com_DataBits.Name = "toolStripMenu_Com_DataBits";
      this.toolStripMenu_Com_DataBits.Size = new System.Drawing.Size(152, 22);
      this.toolStripMenu_Com_DataBits.Text = "&Data bits";
      //
      // DataBits_8
      //
      this.DataBits_8.Name = "DataBits_8";
      this.DataBits_8.Size = new System.Drawing.Size(80, 22);
      this.DataBits_8.Text = "8";
      this.DataBits_8.Click += new System.EventHandler(this.DataBits_8_Click);
      //
      // DataBits_7
      //
      this.DataBits_7.Name = "DataBits_7";
      this.DataBits_7.Size = new System.Drawing.Size(80, 22);
      this.DataBits_7.Text = "7";
      this.DataBits_7.Click += new System.EventHandler(this.DataBits_7_Click);
      //
      // toolStripMenu_Com_StopBits
      //
      this.toolStripMenu_Com_StopBits.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.StopBits_1,
        this.StopBits_2});
      this.toolStripMenu_Com_StopBits.Name = "toolStripMenu_Com_StopBits";
      this.toolStripMenu_Com_StopBits.Size = new System.Drawing.Size(152, 22);
      this.toolStripMenu_Com_StopBits.Text = "&Stop bits";
      //
      // StopBits_1
      //
      this.StopBits_1.Name = "StopBits_1";
      this.StopBits_1.Size = new System.Drawing.Size(80, 22);
      this.StopBits_1.Text = "1";
      this.StopBits_1.Click += new System.EventHandler(this.StopBits_1_Click);
      //
      // StopBits_2
      //
      this.StopBits_2.Name = "StopBits_2";
      this.StopBits_2.Size = new System.Drawing.Size(80, 22);
      this.StopBits_2.Text = "2";
      this.StopBits_2.Click += new System.EventHandler(this.StopBits_2_Click);
      //
      // toolStripMenu_FontSize
      //
      this.toolStripMenu_FontSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenu_Font_10,
        this.toolStripMenu_Font_12,
        this.toolStripMenu_Font_14,
        this.toolStripMenu_Font_16,
        this.toolStripMenu_Font_18,
        this.toolStripMenu_Font_20});
      this.toolStripMenu_FontSize.Name = "toolStripMenu_FontSize";
      this.toolStripMenu_FontSize.Size = new System.Drawing.Size(65, 20);
      this.toolStripMenu_FontSize.Text = "Font si&ze";
      //
      // toolStripMenu_Font_10
      //
      this.toolStripMenu_Font_10.Name = "toolStripMenu_Font_10";
      this.toolStripMenu_Font_10.Size = new System.Drawing.Size(86, 22);
      this.toolStripMenu_Font_10.Text = "10";
      this.toolStripMenu_Font_10.Click += new System.EventHandler(this.toolStripMenu_Font_10_Click);
      //
      // toolStripMenu_Font_12
      //
      this.toolStripMenu_Font_12.Name = "toolStripMenu_Font_12";
      this.toolStripMenu_Font_12.Size = new System.Drawing.Size(86, 22);
      this.toolStripMenu_Font_12.Text = "12";
      this.toolStripMenu_Font_12.Click += new System.EventHandler(this.toolStripMenu_Font_12_Click);
      //
      // toolStripMenu_Font_14
      //
      this.toolStripMenu_Font_14.Name = "toolStripMenu_Font_14";
      this.toolStripMenu_Font_14.Size = new System.Drawing.Size(86, 22);
      this.toolStripMenu_Font_14.Text = "14";
      this.toolStripMenu_Font_14.Click += new System.EventHandler(this.toolStripMenu_Font_14_Click);
      //
      // toolStripMenu_Font_16
      //
      this.toolStripMenu_Font_16.Name = "toolStripMenu_Font_16";
      this.toolStripMenu_Font_16.Size = new System.Drawing.Size(86, 22);
      this.toolStripMenu_Font_16.Text = "16";
      this.toolStripMenu_Font_16.Click += new System.EventHandler(this.toolStripMenu_Font_16_Click);
      //
      // toolStripMenu_Font_18
      //
      this.toolStripMenu_Font_18.Name = "toolStripMenu_Font_18";
      this.toolStripMenu_Font_18.Size = new System.Drawing.Size(86, 22);
      this.toolStripMenu_Font_18.Text = "18";
      this.toolStripMenu_Font_18.Click += new System.EventHandler(this.toolStripMenu_Font_18_Click);
      //
      // toolStripMenu_Font_20
      //
      this.toolStripMenu_Font_20.Name = "toolStripMenu_Font_20";
      this.toolStripMenu_Font_20.Size = new System.Drawing.Size(86, 22);
      this.toolStripMenu_Font_20.Text = "20";
      this.toolStripMenu_Font_20.Click += new System.EventHandler(this.toolStripMenu_Font_20_Click);
      //
      // toolStripMenu_Transfer
      //
      this.toolStripMenu_Transfer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenu_Transfer_Send,
        this.toolStripMenu_Transfer_Recieve});
      this.toolStripMenu_Transfer.Name = "toolStripMenu_Transfer";
      this.toolStripMenu_Transfer.Size = new System.Drawing.Size(61, 20);
      this.toolStripMenu_Transfer.Text = "&Transfer";
      //
      // toolStripMenu_Transfer_Send
      //
      this.toolStripMenu_Transfer_Send.Name = "toolStripMenu_Transfer_Send";
      this.toolStripMenu_Transfer_Send.Size = new System.Drawing.Size(159, 22);
      this.toolStripMenu_Transfer_Send.Text = "&Send Text File";
      this.toolStripMenu_Transfer_Send.Click += new System.EventHandler(this.toolStripMenu_Transfer_Send_Click);
      //
      // toolStripMenu_Transfer_Recieve
      //
      this.toolStripMenu_Transfer_Recieve.Name = "toolStripMenu_Transfer_Recieve";
      this.toolStripMenu_Transfer_Recieve.Size = new System.Drawing.Size(159, 22);
      this.toolStripMenu_Transfer_Recieve.Text = "&Recieve Text File";
      this.toolStripMenu_Transfer_Recieve.Click += new System.EventHandler(this.toolStripMenu_Transfer_Recieve_Click);
      //
      // menuStrip1
      //
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenu_file,
        this.toolStripMenu_Com,
        this.toolStripMenu_FontSize,
        this.toolStripMenu_Transfer,
        this.toolStripMenu_About});
      this.menuStrip1.Location = new System.Drawing.Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new System.Drawing.Size(674, 24);
      this.menuStrip1.TabIndex = 12;
      this.menuStrip1.Text = "menuStrip1";
      //
      // toolStripMenu_file
      //
      this.toolStripMenu_file.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenu_Exit});
      this.toolStripMenu_file.Name = "toolStripMenu_file";
      this.toolStripMenu_file.Size = new System.Drawing.Size(37, 20);
      this.toolStripMenu_file.Text = "&File";
      //
      // toolStripMenu_Exit
      //
      this.toolStripMenu_Exit.Name = "toolStripMenu_Exit";
      this.toolStripMenu_Exit.Size = new System.Drawing.Size(92, 22);
      this.toolStripMenu_Exit.Text = "&Exit";
      this.toolStripMenu_Exit.Click += new System.EventHandler(this.toolStripMenu_Exit_Click);
      //
      // toolStripMenu_About
      //
      this.toolStripMenu_About.Name = "toolStripMenu_About";
      this.toolStripMenu_About.Size = new System.Drawing.Size(52, 20);
      this.toolStripMenu_About.Text = "&About";
      this.toolStripMenu_About.Click += new System.EventHandler(this.toolStripMenu_About_Click);
      //
      // choseRestoreFile
      //
      this.choseRestoreFile.InitialDirectory = "\\";
      //
      // timer1
      //
      this.timer1.Enabled = true;
      this.timer1.Interval = 500;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      //
      // Form_servoterm
      //
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(674, 427);
      this.Controls.Add(this.txtTerm);
      this.Controls.Add(this.menuStrip1);
      this.DoubleBuffered = true;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.menuStrip1;
      this.MaximizeBox = false;
      this.Name = "Form_servoterm";
      this.Text = "ServoTerm 4, Example Company";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormServoTerm_Closing);
      this.Load += new System.EventHandler(this.FormServoTerm_Load);
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.TextBox txtTerm;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Com;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Com_PortNo;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Com_BaudRate;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Com_Parity;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Com_DataBits;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Com_StopBits;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_FontSize;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Font_10;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Font_12;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Font_14;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Font_16;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Font_18;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Font_20;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Transfer;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Transfer_Send;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Transfer_Recieve;
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.OpenFileDialog choseRestoreFile;
    private System.Windows.Forms.SaveFileDialog choseBackupFile;
    private System.Windows.Forms.ToolStripComboBox ComPortList;
    private System.Windows.Forms.ToolStripMenuItem baudRate_115200;
    private System.Windows.Forms.ToolStripMenuItem baudRate_57600;
    private System.Windows.Forms.ToolStripMenuItem baudRate_38400;
    private System.Windows.Forms.ToolStripMenuItem baudRate_19200;
    private System.Windows.Forms.ToolStripMenuItem baudRate_9600;
    private System.Windows.Forms.ToolStripMenuItem baudRate_4800;
    private System.Windows.Forms.ToolStripMenuItem baudRate_2400;
    private System.Windows.Forms.ToolStripMenuItem baudRate_1200;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_file;
    private System.Windows.Forms.ToolStripMenuItem Parity_None;
    private System.Windows.Forms.ToolStripMenuItem Parity_Even;
    private System.Windows.Forms.ToolStripMenuItem Parity_Odd;
    private System.Windows.Forms.ToolStripMenuItem DataBits_8;
    private System.Windows.Forms.ToolStripMenuItem DataBits_7;
    private System.Windows.Forms.ToolStripMenuItem StopBits_1;
    private System.Windows.Forms.ToolStripMenuItem StopBits_2;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_About;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenu_Exit;
  }
}
