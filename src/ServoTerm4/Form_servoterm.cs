/*
 * Runs a serial terminal window. Keystrokes in the text box become bytes or escape pairs written
 * to the open COM port, while a worker thread reads incoming bytes into a VT52 screen model that
 * repaints the text box on the UI thread. Receiving is event driven: the comm callback sets
 * signal_run, the worker wakes, drains every available character and waits again. Each port menu
 * choice stores a value in the application settings and calls RestartComPort, which stops the
 * worker, reopens the port and starts a fresh worker. A three-value state reroutes data during
 * file transfers: sending streams a text file line by line, and receiving collects raw bytes into
 * a fixed buffer that timer1 writes to disk once input goes quiet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using SYRAVIO.Comm;



namespace ServoTerm4
{
  public partial class Form_servoterm : System.Windows.Forms.Form
  {
    public Form_servoterm()
    {
      InitializeComponent();
      // Runs before Load sets frm1 or creates SCom, so this first scan lists only detected ports,
      // with no current port ahead of them; Load scans again.
      updateComPortList();
    }

    /// <summary>
    /// VT52 direct cursor addressing sends each coordinate as a byte offset by 32; for example a
    /// row byte of 37 gives row 37 - 32 = 5.
    /// </summary>
    static Int32 m_XPosOffset = 32;
    static Int32 m_YPosOffset = 32;
    /// <summary>
    /// Last row and column decoded from an addressing sequence; the row is stored first and applied
    /// together with the column.
    /// </summary>
    static Int32 m_XPos = 0;
    static Int32 m_YPos = 0;
    /// <summary>
    /// Both are set together by glOnTerminal on a go-to-XY action, then cleared one at a time as
    /// HandleTerminalInput consumes the next two bytes, row first.
    /// </summary>
    static bool m_ReadX;
    static bool m_ReadY;
    /// <summary>
    /// When true, Enter sends CR followed by LF instead of CR alone.
    /// </summary>
    private bool bANSI_SEND_LF_AFTER_CR = true;

    /// <summary>
    /// normalState draws received data on screen, backupState diverts it into m_backupBuf, and
    /// restoreState is held while a file is being sent.
    /// </summary>
    enum stateType {normalState, restoreState, backupState};
    static stateType m_stateType = stateType.normalState;
    /// <summary>
    /// Capacity of the receive-to-file buffer; bytes beyond 10000 are dropped and the index stops
    /// at this value.
    /// </summary>
    static Int32 m_maxBackupBufSize = 10000;
    static byte[] m_backupBuf = new byte[m_maxBackupBufSize];
    /// <summary>
    /// Count of bytes received in backup state; timer1 writes exactly this many bytes to the file.
    /// </summary>
    static Int32 m_backupInIndex = 0;
    static string m_fileNameString;
    /// <summary>
    /// Consecutive timer ticks with no new backup bytes, used to decide that the transfer has
    /// ended.
    /// </summary>
    static Int32 m_recTimeoutCounter = 0;
    /// <summary>
    /// Byte count seen at the previous tick, compared with m_backupInIndex to detect progress.
    /// </summary>
    static Int32 m_prevBackupIndex = 0;
    static Cursor m_oldCursor;
    /// <summary>
    /// Pause in milliseconds after each line of a sent file, chosen per baud rate in the baud menu
    /// handlers and saved with the settings.
    /// </summary>
    static Int32 m_baudRateDepSleepTime;
    /// <summary>
    /// Ticks spent in backup state with nothing received yet.
    /// </summary>
    static Int32 m_backupStartTimeout = 0;
    /// <summary>
    /// Set once F1 has sent the start sequence in backup state, so a second F1 sends nothing.
    /// </summary>
    static bool m_backupStarted = false;

    /// <summary>
    /// Terminal font size in points; ConfigureFontSize applies only 10, 12, 14, 16, 18 and 20.
    /// </summary>
    static int m_fontSize;


    //---------------------------------------------------------------------
    public static Form_servoterm frm1          = null;  // Static variable to access the Form (this form)
    /// <summary>
    /// Zero-based port index: 0 means COM1 and 2 means COM3, as the list labels are built from Com
    /// + 1.
    /// </summary>
    public static byte Com = 0;
    static AutoResetEvent StatusEvent          = new AutoResetEvent(true);
    /// <summary>
    /// The single port object; null until Load finds a ready port, and replaced each time
    /// RestartComPort runs.
    /// </summary>
    public static MYSCOM SCom = null;

    /// <summary>
    /// Screen model shared by the worker thread, which writes characters into it, and the terminal
    /// callback.
    /// </summary>
    public static CMyTermVideo MyVideo;

    /// <summary>
    /// Loop condition for the worker thread; StopThread sets it and RestartComPort clears it again
    /// before starting a new worker.
    /// </summary>
    public static bool bPgmClosing = false;
    /// <summary>
    /// Emulation setup passed by reference to RS_VT52Init, carrying a 20-byte message buffer and
    /// the port's terminal event procedure.
    /// </summary>
    static SuperCom.TVT52DATA VT52Data;


    // Event Signal
    // On receiving data from serial port, the event is triggered.
    static System.Threading.AutoResetEvent signal_run = new System.Threading.AutoResetEvent(false);


    /// <summary>
    /// Binds the terminal screen model to the form's text box and repaints the box whenever the
    /// model asks for a screen or cursor refresh.
    /// </summary>
    public class CMyTermVideo : CTermVideo
    {
      TextBox m_Term;

      /// <summary>
      /// Shared by both constructors, so the default-size and the Lines-by-Columns variants are
      /// configured alike: VT52 or other type, blank cells filled with spaces, screen cleared.
      /// </summary>
      void Init(SuperCom.TTERMTYPE nTermType, TextBox Term)
      {
        m_Term = Term;
        TermType = nTermType;
        VideoFillChar = ' ';
        ClrScr();
      }
      public CMyTermVideo(SuperCom.TTERMTYPE nTermType, TextBox Term)
      {
        Init(nTermType, Term); 
      }   
      /// <summary>
      /// Passes an explicit screen size to the base model; the other constructor leaves the size to
      /// the base.
      /// </summary>
      public CMyTermVideo(SuperCom.TTERMTYPE nTermType, TextBox Term, int Lines, int Columns)
        : base(Lines, Columns)
      {
        Init(nTermType, Term); 
      }   
      /// <summary>
      /// Full repaint request from the model: text and caret are both updated.
      /// </summary>
      public override void RefresScreen()
      {
        UpdateVideo(false);
      }
      /// <summary>
      /// Caret-only request: the text is left as it is.
      /// </summary>
      public override void RefresCursor()
      {
        UpdateVideo(true);
      }
      
      /// <summary>
      /// Reached from the worker thread while characters are written, so the call posts itself to
      /// the text box's UI thread with BeginInvoke and returns at once; the queued call then runs
      /// the body on that thread.
      /// </summary>
      public void UpdateVideo(bool bSetCursorOnly)
      {
        if (m_Term.InvokeRequired)
        {
          m_Term.BeginInvoke(new MethodInvoker(delegate
          {
          UpdateVideo(bSetCursorOnly);
          return;
          }));
          return;
        }
        // A full refresh replaces the whole text with the model's screen string; a cursor refresh
        // only moves the caret.
        if (bSetCursorOnly == false)
        {
          m_Term.Text = ScreenString;
        }
        // WherePos serves as a character offset into the text; a zero-length selection places the
        // caret there, and ScrollToCaret keeps it in view.
        m_Term.Select(WherePos, 0);
        m_Term.ScrollToCaret();
      }// UpdateVideo
            
    }// class CMyTermVideo


    //---------------------------------------------------------------------
    public class MYSCOM : TSCom
    {
      /// <summary>
      /// Port object whose comm and terminal events reach the form's static handlers after the base
      /// processing.
      /// </summary>
      public MYSCOM(int CommId, Form frm)
      :base(CommId, frm)
      {         
      }
      protected override void OnComm(OnCommEventArgs e)
      {
        // The base handler runs first, then glOnComm wakes the worker on receive events.
        base.OnComm(e);
        glOnComm(e);
      }
      protected override void OnTerminal(OnTerminalEventArgs e)
      {
        base.OnTerminal(e);
        glOnTerminal(e);
      }
    }// MYSCOM

//---------------------------------------------------------------------------
//
[STAThread]
    static void Main()
    {
      // Program entry point; the message loop runs until the form closes.
      Application.Run(new Form_servoterm());   
    }


    //---------------------------------------------------------------------------
    //
    private void MyWait()
    {
      // Waits about 2 seconds (40 passes of 50 ms) while still pumping window messages.
      for (int Cnt = 0; Cnt < 40; Cnt++)
      {
        Application.DoEvents();
        Thread.Sleep(50);
      }// for Cnt
    }// MyWait

    //---------------------------------------------------------------------------
    //
    private bool InitTermEmulation(int ComId)
    {
      // Prepares VT52 emulation on the port and, when RS_VT52Init returns 1, sends cursor home;
      // any other return leaves the result false and sends nothing.
      bool bRetOk = false;
      VT52Data = new SuperCom.TVT52DATA();
      VT52Data.Msg = new byte[20];
      // Routes emulation actions to the port's terminal event, which MYSCOM forwards to
      // glOnTerminal.
      VT52Data.VT52Proc = SCom.AllEvents.m_eventOnTerminal.UserEventProc;
      if (SYRAVIO.Comm.SuperCom.RS_VT52Init(ComId, ref VT52Data) == 1)
      {
        // Send VT52 cursor home
        bRetOk = true;
        TranslateAndSendVT52Cmd(SuperCom.TVT52TERMCMD.tcVT52CURSORHOME, 1);
      }
      return bRetOk;
    }


    //---------------------------------------------------------------------------
    // Handling terminal input in separate thread
    //
    private void HandleTerminalInput(int ComId)
    {

      // Runs on the worker thread and drains every character the emulation has ready, but only
      // when RS_JobProcessing returns 0.
      byte cch = 0;

      if (SYRAVIO.Comm.SuperCom.RS_JobProcessing(ComId) == 0)
      {
        // Read
        while (SuperCom.RS_VT52Read(ComId, ref cch) == 1)
        {
          // In backup state every byte goes to the buffer and nothing reaches the screen.
          if (m_stateType == stateType.backupState)
          {
            // save incoming char in backup buffer only ..

            if ((m_backupInIndex >= 0) && (m_backupInIndex < m_maxBackupBufSize))
            {
              m_backupBuf[m_backupInIndex] = cch;
            }
            // The index grows up to capacity and then stays there, so later bytes are dropped and
            // the write length never exceeds the buffer; the 10001st byte leaves the index at
            // 10000.
            if (m_backupInIndex < m_maxBackupBufSize)
            {
              m_backupInIndex++;
            }
          }
          else
          {
            bool bWriteCharacterOnTerminal = true;

            // After a go-to-XY action the next byte is the row and the one after it the column,
            // each minus 32; bytes 37 then 42 move the cursor to column 10, row 5. These bytes are
            // consumed and not drawn.
            if (m_ReadY == true)
            {
              m_YPos = cch - m_YPosOffset;
              m_ReadY = false;
              bWriteCharacterOnTerminal = false;
            }
            else if (m_ReadX == true)
            {
              m_XPos = cch - m_XPosOffset;
              // The cursor moves only when the column arrives, using the row stored from the
              // previous byte.
              MyVideo.GotoXY(m_XPos, m_YPos);
              m_ReadX = false;
              bWriteCharacterOnTerminal = false;
            }
            if (bWriteCharacterOnTerminal == true)
            {
              MyVideo.WriteChar((char)cch);
            }
          }
        }// while RS_VT52Read

      }
    }
 

    //---------------------------------------------------------------------------
    // glOnComm
    //
    //
    public static void glOnComm(OnCommEventArgs e)
    {
      // Returns code 0 to the library and wakes the worker only when the receive bit is set in the
      // event mask; other events do nothing.
      e.RetCode = 0;
      if ((e.EventCode & SYRAVIO.Comm.OnCommEventCode.SCOMM_EV_RECEIVE) ==
            SYRAVIO.Comm.OnCommEventCode.SCOMM_EV_RECEIVE)
      {
        signal_run.Set();
      }
    }//glOnComm
 

    //---------------------------------------------------------------------------
    // glOnTerminal
    //
    public static void glOnTerminal(OnTerminalEventArgs e)
    {

      // The screen model handles every action first; this switch adds handling only for go-to-XY.
      MyVideo.OnTerminal(e);

      SuperCom.TVT52ACTION Function = (SYRAVIO.Comm.SuperCom.TVT52ACTION)e.EventCode;

      switch (Function)
      {
        case SYRAVIO.Comm.SuperCom.TVT52ACTION.cfVT52GETXY:
          break;

        // Arms both flags so HandleTerminalInput treats the next two received bytes as row and
        // column.
        case SYRAVIO.Comm.SuperCom.TVT52ACTION.cfVT52GOTOXY:
          {
            m_ReadX = true;
            m_ReadY = true;
            break;
          };

        case SYRAVIO.Comm.SuperCom.TVT52ACTION.cfVT52CHECKXY:
          break;

        case SYRAVIO.Comm.SuperCom.TVT52ACTION.cfVT52CLEAREOS:
          break;

        case SYRAVIO.Comm.SuperCom.TVT52ACTION.cfVT52CLEAREOL:
          break;

        case SYRAVIO.Comm.SuperCom.TVT52ACTION.cfVT52USER:
          // User callback function
          break;

        default:
          break;
      }// switch(Function)
    }// glOnTerminal
    //---------------------------------------------------------------------------
    // TermThread
    //
    // Thread for handling VT52 char responses
    //
    private void TermThread(Object ObjParam)
    {    
      int ComId;
      // Worker body: sets up emulation, then alternates draining input and blocking on signal_run
      // until bPgmClosing is set or ComValid stops returning 1.
      ComId = ((MYSCOM)ObjParam).CommId;

        InitTermEmulation(ComId);
        
        while (bPgmClosing == false && SuperCom.ComValid(ComId) == 1)
      {
              // Input is drained before the first wait, so data already queued is shown without
              // waiting for another receive event.
              HandleTerminalInput(ComId);
              // Wait
              signal_run.WaitOne();
      }
    }// TermThread
    //---------------------------------------------------------------------------

    public void SendChar(byte cch)
    {
      // Bytes are dropped without notice when no port is open.
      if (SCom != null && SCom.PortOpen == true)
      {
                SCom.Output = new byte[] { cch };
      }
    }

    //-----------------------------
    public void SendPacket(byte[] CmdStr)
    {
      // Counts bytes up to the first zero in CmdStr and sends only those; a buffer holding A, B, 0
      // sends two bytes.
      Int32 ArrLen = 0;
      byte[] SendArr;
      
      for (int index = 0; CmdStr[index] != 0; index++)
      {
        ArrLen ++;
      }

      SendArr = new byte[ArrLen];

      for (int index = 0; index < ArrLen; index++)
      {
      SendArr[index] = CmdStr[index];
      }
      if (SCom != null && SCom.PortOpen == true)
      {
        SCom.Output = SendArr;
      }
    }

    //-----------------------------
    public bool TranslateAndSendVT52Cmd(SuperCom.TVT52TERMCMD Cmd, int nRepeat)
    {
      // The library fills a 20-byte buffer with the zero-terminated sequence. A repeat count of
      // zero or less is raised to 1, so nRepeat 3 sends the sequence three times and 0 sends it
      // once.
      byte[] CmdStr = new byte[20];
      if (1 == SuperCom.RS_TranslateToVT52(Cmd, IntPtr.Zero, CmdStr))
      {
        if (nRepeat <= 0)
        {
          nRepeat = 1;
        }
        for (Int32 index = 1; index <= nRepeat; index++)
        {
          SendPacket(CmdStr);
        }
        return true;
      }
      else
      {
        return false;
      }
    }

    //-----------------------------
    public bool TranslateAndSendANSICmd(SuperCom.TANSITERMCMD Cmd, int nRepeat)
    {
      // Same flow as the VT52 variant, but the command is translated to an ANSI sequence.
      byte[] CmdStr = new byte[20];
      if (1 == SuperCom.RS_TranslateToANSI(Cmd, IntPtr.Zero, CmdStr))
      {
        if (nRepeat <= 0)
        {
          nRepeat = 1;
        }
        for (Int32 index = 1; index <= nRepeat; index++)
        {
          SendPacket(CmdStr);
        }
        return true;
      }
      else
      {
        return false;
      }
    }

    private void StartThread(Object ObjParam)
    {
      // Thread for loop reading for VT52 emulation
      m_WorkerThread = new Thread(new ParameterizedThreadStart(TermThread));
      // The port object is the thread parameter; TermThread reads CommId from it.
      m_WorkerThread.Start(ObjParam);
    }

    private void FormServoTerm_Load(object sender, EventArgs e)
    {
      // Publishes this form in frm1 before anything that uses it, such as ConfigureFontSize and
      // the MYSCOM constructor.
      frm1 = this;

      /* Activate ComLibrarys Demo License Key */
      SYRAVIO.Comm.SuperCom.ComLicense(SuperCom.CopyStringToZeroTerminatedBuffer("YOUR-LICENSE-KEY"));

      updateComPortList();

      // Screen model with the default size and VT52 type, drawing into txtTerm.
      MyVideo = new CMyTermVideo(SuperCom.TTERMTYPE.TT_VT52, txtTerm);


      m_fontSize = global::ServoTerm4.Properties.Settings.Default.FontSize;
      // false applies the stored size without saving it back.
      ConfigureFontSize(false);

      Com = global::ServoTerm4.Properties.Settings.Default.ComPortNo;
      // The stored port number becomes its list label, e.g. 2 becomes COM3, and that entry is
      // selected if present; otherwise the selection set by updateComPortList stays.
      String ComString = "COM" + (Com + 1).ToString();
      for (Int32 index = 0; index < ComPortList.Items.Count; index++)
      {
        if (ComString == ComPortList.Items[index].ToString())
        {
          ComPortList.SelectedIndex = index;
          break;
        }
      }
      // Menu marks follow the settings whether or not the port opens below.
      markChoicesOnToolstrip();
      // Activate Terminal COM port

      if (SYRAVIO.Comm.SuperCom.ComPortPresent(Com) == (int)PortPresent.SCOMM_PORT_AVAILABLE_READY)
      {

        // The port opens only if the library reports it present and ready; otherwise the terminal
        // is still enabled, with no port, and SendChar drops keystrokes.
        if (SCom == null)
        {
          SCom = new MYSCOM(Com, frm1);
        }
        m_baudRateDepSleepTime = global::ServoTerm4.Properties.Settings.Default.SleepTime;
        SCom.BaudRate = global::ServoTerm4.Properties.Settings.Default.BaudRate;
        SCom.DataBits = global::ServoTerm4.Properties.Settings.Default.DataBits;

        // Parity and stop bits are stored as strings; a value matching none of the branches leaves
        // that property unset here.
        if (global::ServoTerm4.Properties.Settings.Default.Parity == "None")
        {
          SCom.Parity = SYRAVIO.Comm.Parity.None;
        }
        else if (global::ServoTerm4.Properties.Settings.Default.Parity == "Odd")
        {
          SCom.Parity = SYRAVIO.Comm.Parity.Odd;
        }
        else if (global::ServoTerm4.Properties.Settings.Default.Parity == "Even")
        {
          SCom.Parity = SYRAVIO.Comm.Parity.Even;
        }
        if (global::ServoTerm4.Properties.Settings.Default.StopBits == "One")
        {
          SCom.StopBits = SYRAVIO.Comm.StopBits.One;
        }
        else if (global::ServoTerm4.Properties.Settings.Default.StopBits == "Two")
        {
          SCom.StopBits = SYRAVIO.Comm.StopBits.Two;
        }

        SCom.ComType = SYRAVIO.Comm.ComType.COMTYPE_RS232;
        SCom.Handshaking = SYRAVIO.Comm.Handshaking.SCOMM_HANDSHAKE_NONE;
        // The port is opened before the worker starts, since the worker loop runs only while
        // ComValid returns 1.
        SCom.PortOpen = true;
        StartThread(SCom);               // WorkerThread

      }
      // Enabled only at the end of Load, so keys reach the handlers after setup.
      txtTerm.Enabled = true;
      txtTerm.Focus();
    }
    //-------
    Thread m_WorkerThread;

    //------
    private void StopThread()
    {
      // Sets the stop flag, then signals the event so a worker blocked in WaitOne wakes, sees the
      // flag and exits; messages are pumped while waiting so the window stays responsive.
      bPgmClosing = true;
      if (m_WorkerThread != null)
      {
        if (m_WorkerThread.IsAlive == true)
        {
          signal_run.Set();
          while (m_WorkerThread.IsAlive == true)
          {
            Application.DoEvents();
          }
        }
      }
    }

    private void FormServoTerm_Closing(object sender, FormClosingEventArgs e)
    {
      bPgmClosing = true;
      // The worker is stopped before the port is closed, so no read loop is left running on a
      // closed port.
      StopThread();
      Thread.Sleep(100);
      if (SCom != null)
      {
        SCom.PortOpen = false;
      }
    }

    //-------
    private void HandleSpecialKey_VT52(KeyEventArgs e)
    {
      // Every key starts as handled; the default branches mark printable keys unhandled, and
      // special keys become bytes sent straight to the port. In restoreState neither branch runs.
      SuperCom.TVT52TERMCMD VT52CmdId = SuperCom.TVT52TERMCMD.tcVT52NONE;
      e.Handled = true;
      
      if (m_stateType == stateType.backupState)
      {
        switch (e.KeyCode)
        {
          // Escape in backup state sends ESC and abandons the transfer, restoring menus, cursor
          // and timer and clearing the start flag and countdown.
          case Keys.Escape:  // cancel backup
            {
              SendChar(0x1b);

              toolStripMenu_file.Enabled = true;
              toolStripMenu_Transfer.Enabled = true;
              toolStripMenu_FontSize.Enabled = true;
              toolStripMenu_Com.Enabled = true;
              Cursor.Current = m_oldCursor;
              timer1.Enabled = true;

              m_stateType = stateType.normalState;
              m_backupStartTimeout = 0;
              m_backupStarted = false;
            }
            break;

          case Keys.F1:  // send "ESC P"
            {
             // The start sequence ESC 'P' goes out once per backup; menus are locked and the
             // cursor saved so the timer can restore them when the transfer ends.
             if (m_backupStarted == false)
             {
               m_oldCursor = Cursor.Current;
               Cursor.Current = Cursors.WaitCursor;
               toolStripMenu_file.Enabled = false;
               toolStripMenu_Transfer.Enabled = false;
               toolStripMenu_FontSize.Enabled = false;
               toolStripMenu_Com.Enabled = false;
               SendChar(0x1b);
               SendChar(0x50);   //'P'
               m_backupStarted = true;
              }
            }
            break;

          default:
            {
              // Keys from Space through Oemtilde are marked unhandled so the text box's own
              // processing still sees them.
              if ((e.KeyCode >= Keys.Space) && (e.KeyCode <= Keys.Oemtilde))
              {
                e.Handled = false;
              }
            }
            break;
        }
      }
      else if (m_stateType == stateType.normalState)
      {

        // Any key in normal state resets the backup start countdown.
        m_backupStartTimeout = 0;

        switch (e.KeyCode)
        {
            case Keys.Escape:
              SendChar(0x1b);
              break;

           // Each function key sends ESC followed by one byte; F1 sends 0x1b 0x50, the same pair
           // that starts a backup.
           case Keys.F1:
              SendChar(0x1b);
              SendChar(0x50);
             break;

           case Keys.F2:
              SendChar(0x1b);
              SendChar(0x51);
             break;
          
           case Keys.F3:
              SendChar(0x1b);
              SendChar(0x52);
             break;

           case Keys.F4:
              SendChar(0x1b);
              SendChar(0x53);
             break;

           case Keys.F5:
              SendChar(0x1b);
              SendChar(0x54);
             break;

           case Keys.F6:
              SendChar(0x1b);
              SendChar(0x55);
             break;

           case Keys.F7:
              SendChar(0x1b);
              SendChar(0x56);
             break;
          
           case Keys.F8:
              SendChar(0x1b);
              SendChar(0x58);
             break;
          
           // Backspace sends BS, space, BS: move back, overwrite with a blank, move back again.
           case Keys.Back:
              SendChar(0x8);
              SendChar(0x20);
              SendChar(0x8);
              break;

           // Arrow keys send ESC D, ESC C, ESC A and ESC B, the VT52 cursor left, right, up and
           // down sequences.
           case Keys.Left:
              SendChar(0x1b);
              SendChar(0x44);
              break;

            case Keys.Right:
              SendChar(0x1b);
              SendChar(0x43);
              break;

           case Keys.Up:
              SendChar(0x1b);
              SendChar(0x41);
              break;

            case Keys.Down:
              SendChar(0x1b);
              SendChar(0x42);
              break;

            // Enter sends CR, then LF as well when bANSI_SEND_LF_AFTER_CR is set.
            case Keys.Enter:
              SendChar(0x0d);
              if((bANSI_SEND_LF_AFTER_CR == true))
              {
                SendChar(0x0a);
              }
              break;

          default:
            if ((e.KeyCode >= Keys.Space) && (e.KeyCode <= Keys.Oemtilde))
              {
                e.Handled = false;  // Write Character
              }
            break;
        }//switch (e.KeyCode)
      }//if (m_stateType == stateType.normalState)
      if (VT52CmdId != SuperCom.TVT52TERMCMD.tcVT52NONE)
      {
        TranslateAndSendVT52Cmd(VT52CmdId, 1);
      }   
    } //HandleSpecialKey_VT52


    //---------------------------------------------------------
    private void txtTerm_KeyPress(object sender, KeyPressEventArgs e)
    {
      Char ch = e.KeyChar;
      // Only printable ASCII from space to tilde is sent, and the key is always marked handled, so
      // typed text never goes into the box directly; the box shows only what the screen model
      // renders.
      if (ch >= ' ' && ch <= '~')
      {
        SendChar((byte)e.KeyChar);
      }
      e.Handled = true;
    }

    //---------------------------------------------------------
    private void txtTerm_KeyDown(object sender, KeyEventArgs e)
    {
      // All key-down processing goes through the VT52 key handler.
      HandleSpecialKey_VT52(e);
    }

    //---------------------------------------------------------
    private void RestartComPort()
    {
      // Rebuilds the port from the settings: stop the worker, close the old port, create a new one
      // for Com, apply and save the settings, open it and start a new worker.
      bPgmClosing = true;
      StopThread();
      Thread.Sleep(100);
      if (SCom != null)
      {
        SCom.PortOpen = false;
      }
      SCom = new MYSCOM(Com, frm1);
      // Update settings items
      ServoTerm4.Properties.Settings.Default.ComPortNo = Com;
      SCom.BaudRate = global::ServoTerm4.Properties.Settings.Default.BaudRate;
      SCom.DataBits = global::ServoTerm4.Properties.Settings.Default.DataBits;
      m_baudRateDepSleepTime = global::ServoTerm4.Properties.Settings.Default.SleepTime; 

      if (global::ServoTerm4.Properties.Settings.Default.Parity == "None")
      {
        SCom.Parity = SYRAVIO.Comm.Parity.None;
      }
      else if (global::ServoTerm4.Properties.Settings.Default.Parity == "Odd")
      {
        SCom.Parity = SYRAVIO.Comm.Parity.Odd;
      }
      else if (global::ServoTerm4.Properties.Settings.Default.Parity == "Even")
      {
        SCom.Parity = SYRAVIO.Comm.Parity.Even;
      }
      if (global::ServoTerm4.Properties.Settings.Default.StopBits == "One")
      {
        SCom.StopBits = SYRAVIO.Comm.StopBits.One;
      }
      else if (global::ServoTerm4.Properties.Settings.Default.StopBits == "Two")
      {
        SCom.StopBits = SYRAVIO.Comm.StopBits.Two;
      }

      // Saving here makes every menu change persist, including the port number stored above.
      Properties.Settings.Default.Save();

      SCom.ComType = SYRAVIO.Comm.ComType.COMTYPE_RS232;
      SCom.Handshaking = SYRAVIO.Comm.Handshaking.SCOMM_HANDSHAKE_NONE;
    
      SCom.PortOpen = true;
      // Must be cleared before StartThread, or the new worker's loop would exit at once.
      bPgmClosing = false;
      StartThread(SCom);               // WorkerThread

      markChoicesOnToolstrip();
    }



    //*******************************************************************
    //
    //    MENU PROCESSING
    //
    //***************************************************
    private void markChoicesOnToolstrip()
    {
      // Clears all baud marks, then checks the one matching the stored rate; an unlisted rate
      // leaves none checked.
      baudRate_115200.Checked = false;
      baudRate_57600.Checked = false;
      baudRate_38400.Checked = false;
      baudRate_19200.Checked = false;
      baudRate_9600.Checked = false;
      baudRate_4800.Checked = false;
      baudRate_2400.Checked = false;
      baudRate_1200.Checked = false;

      if (global::ServoTerm4.Properties.Settings.Default.BaudRate == 115200)
      {
        baudRate_115200.Checked = true;
      }
      else if (global::ServoTerm4.Properties.Settings.Default.BaudRate == 57600)
      {
        baudRate_57600.Checked = true;
      }
      else if (global::ServoTerm4.Properties.Settings.Default.BaudRate == 38400)
      {
        baudRate_38400.Checked = true;
      }
      else if (global::ServoTerm4.Properties.Settings.Default.BaudRate == 19200)
      {
        baudRate_19200.Checked = true;
      }
      else if (global::ServoTerm4.Properties.Settings.Default.BaudRate == 9600)
      {
        baudRate_9600.Checked = true;
      }
      else if (global::ServoTerm4.Properties.Settings.Default.BaudRate == 4800)
      {
        baudRate_4800.Checked = true;
      }
      else if (global::ServoTerm4.Properties.Settings.Default.BaudRate == 2400)
      {
        baudRate_2400.Checked = true;
      }
      else if (global::ServoTerm4.Properties.Settings.Default.BaudRate == 1200)
      {
        baudRate_1200.Checked = true;
      }

      // Data-bit marks are only set here, never cleared; the data-bit handlers clear the other
      // item themselves.
      if (global::ServoTerm4.Properties.Settings.Default.DataBits == 7)
      {
        DataBits_7.Checked = true;
      }
      if (global::ServoTerm4.Properties.Settings.Default.DataBits == 8)
      {
        DataBits_8.Checked = true;
      }

      Parity_None.Checked = false;
      Parity_Even.Checked = false;
      Parity_Odd.Checked = false;

      if (global::ServoTerm4.Properties.Settings.Default.Parity == "None")
      {
        Parity_None.Checked = true;
      }
      else if (global::ServoTerm4.Properties.Settings.Default.Parity == "Odd")
      {
        Parity_Odd.Checked = true;
      }
      else if (global::ServoTerm4.Properties.Settings.Default.Parity == "Even")
      {
        Parity_Even.Checked = true;
      }

      if (global::ServoTerm4.Properties.Settings.Default.StopBits == "One")
      {
        StopBits_1.Checked = true;
      }
      else if (global::ServoTerm4.Properties.Settings.Default.StopBits == "Two")
      {
        StopBits_2.Checked = true;
      }
    }

    private void toolStripMenu_Exit_Click(object sender, EventArgs e)
    {
      // Stops the worker and closes the port before disposing the form.
      StopThread();
      Thread.Sleep(100);
      if (SCom != null)
      {
        SCom.PortOpen = false;
      }
      Dispose(true);
    }

    private void toolStripMenu_Com_Click(object sender, EventArgs e)
    {

    }

    //--------------------
    private void ComPortList_Click(object sender, EventArgs e)
    {
      // Runs when the list drop-down closes. The digits after COM become the zero-based index,
      // e.g. COM12 gives 12 - 1 = 11, then the port is rebuilt.
      if (ComPortList.SelectedIndex != -1)
      {
        Com = (byte)(Convert.ToInt16(ComPortList.Items[ComPortList.SelectedIndex].ToString().Substring(3)) - 1);
        RestartComPort();
      }
    }

    private void baudRate_115200_Click(object sender, EventArgs e)
    {
      // Each baud handler stores the rate and its per-line send delay, then restarts the port; the
      // delay doubles as the rate halves, from 2 ms at 115200 to 125 ms at 1200.
      global::ServoTerm4.Properties.Settings.Default.BaudRate = 115200;
      m_baudRateDepSleepTime = 2;
      global::ServoTerm4.Properties.Settings.Default.SleepTime = m_baudRateDepSleepTime;
      baudRate_115200.Checked = true;
      RestartComPort();
    }

    private void baudRate_57600_Click(object sender, EventArgs e)
    {
      global::ServoTerm4.Properties.Settings.Default.BaudRate = 57600;
      m_baudRateDepSleepTime = 3;
      global::ServoTerm4.Properties.Settings.Default.SleepTime = m_baudRateDepSleepTime;
      baudRate_57600.Checked = true;
      RestartComPort();
    }

    private void baudRate_38400_Click(object sender, EventArgs e)
   {
      global::ServoTerm4.Properties.Settings.Default.BaudRate = 38400;
      m_baudRateDepSleepTime = 4;
      global::ServoTerm4.Properties.Settings.Default.SleepTime = m_baudRateDepSleepTime;
      baudRate_38400.Checked = true;
      RestartComPort();
    }

    private void baudRate_19200_Click(object sender, EventArgs e)
    {
      global::ServoTerm4.Properties.Settings.Default.BaudRate = 19200;
      m_baudRateDepSleepTime = 8;
      global::ServoTerm4.Properties.Settings.Default.SleepTime = m_baudRateDepSleepTime;
      baudRate_19200.Checked = true;
      RestartComPort();
    }

    private void baudRate_9600_Click(object sender, EventArgs e)
    {
      global::ServoTerm4.Properties.Settings.Default.BaudRate = 9600;
      m_baudRateDepSleepTime = 16;
      global::ServoTerm4.Properties.Settings.Default.SleepTime = m_baudRateDepSleepTime;
      baudRate_9600.Checked = true;
      RestartComPort();
    }

    private void baudRate_4800_Click(object sender, EventArgs e)
    {
      global::ServoTerm4.Properties.Settings.Default.BaudRate = 4800;
      m_baudRateDepSleepTime = 32;
      global::ServoTerm4.Properties.Settings.Default.SleepTime = m_baudRateDepSleepTime;
      baudRate_4800.Checked = true;
      RestartComPort();
    }

    private void baudRate_2400_Click(object sender, EventArgs e)
    {
      global::ServoTerm4.Properties.Settings.Default.BaudRate = 2400;
      m_baudRateDepSleepTime = 63;
      global::ServoTerm4.Properties.Settings.Default.SleepTime = m_baudRateDepSleepTime;
      baudRate_2400.Checked = true;
      RestartComPort();
    }

    private void baudRate_1200_Click(object sender, EventArgs e)
    {
      global::ServoTerm4.Properties.Settings.Default.BaudRate = 1200;
      m_baudRateDepSleepTime = 125;
      global::ServoTerm4.Properties.Settings.Default.SleepTime = m_baudRateDepSleepTime;
      baudRate_1200.Checked = true;
      RestartComPort();
    }

    private void Parity_None_Click(object sender, EventArgs e)
    {
      // Parity is stored as a string that Load and RestartComPort map back to the port's enum.
      global::ServoTerm4.Properties.Settings.Default.Parity = "None";
      Parity_None.Checked = true;
      RestartComPort();
    }

    private void Parity_Even_Click(object sender, EventArgs e)
    {
      global::ServoTerm4.Properties.Settings.Default.Parity = "Even";
      Parity_Even.Checked = true;
      RestartComPort();
    }

    private void Parity_Odd_Click(object sender, EventArgs e)
    {
      global::ServoTerm4.Properties.Settings.Default.Parity = "Odd";
      Parity_Odd.Checked = true;
      RestartComPort();
    }

    private void DataBits_8_Click(object sender, EventArgs e)
    {
      global::ServoTerm4.Properties.Settings.Default.DataBits = 8;
      DataBits_7.Checked = false;
      DataBits_8.Checked = true;
      RestartComPort();
    }

    private void DataBits_7_Click(object sender, EventArgs e)
    {
      global::ServoTerm4.Properties.Settings.Default.DataBits = 7;
      DataBits_7.Checked = true;
      DataBits_8.Checked = false;
      RestartComPort();
    }

    private void StopBits_1_Click(object sender, EventArgs e)
    {
      global::ServoTerm4.Properties.Settings.Default.StopBits = "One";
      StopBits_1.Checked = true;
      StopBits_2.Checked = false;
      RestartComPort();
    }

    private void StopBits_2_Click(object sender, EventArgs e)
    {
      global::ServoTerm4.Properties.Settings.Default.StopBits = "Two";
      StopBits_1.Checked = false;
      StopBits_2.Checked = true;
      RestartComPort();
    }

    //---------------------------------------------------------
    // Font size menu items
    private void ResetFontSizeMarks()
    {
      toolStripMenu_Font_10.Checked = false;
      toolStripMenu_Font_12.Checked = false;
      toolStripMenu_Font_14.Checked = false;
      toolStripMenu_Font_16.Checked = false;
      toolStripMenu_Font_18.Checked = false;
      toolStripMenu_Font_20.Checked = false;
    }

    //---------------------------------------------------------
    private void ConfigureFontSize(bool changefontSize)
    {
      // true saves the new size to the settings first; false only applies it.
      if (changefontSize)
      {
        global::ServoTerm4.Properties.Settings.Default.FontSize = m_fontSize;
        Properties.Settings.Default.Save();
      }

      // Each size sets a matching font, fixed text box and window sizes, then checks its menu
      // item; any other value changes nothing.
      if(m_fontSize == 10)
      {
        // Fontsize = 10
        txtTerm.Font= new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        txtTerm.Size = new System.Drawing.Size(648, 391);
        frm1.Size = new System.Drawing.Size(690, 465);  
        toolStripMenu_Font_10.Checked = true;
      }
      else if(m_fontSize == 12)
      {
        // Fontsize = 12;
        txtTerm.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        txtTerm.Size = new System.Drawing.Size(821, 444); 
        frm1.Size = new System.Drawing.Size(860, 520);
        toolStripMenu_Font_12.Checked = true;
      }
      else if(m_fontSize == 14)
      {
        // Fontsize = 14;
        txtTerm.Font = new System.Drawing.Font("Courier New", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        txtTerm.Size = new System.Drawing.Size(891, 521); 
        frm1.Size = new System.Drawing.Size(931, 600);
        toolStripMenu_Font_14.Checked = true;
      }
      else if(m_fontSize == 16)
      {
        // Fontsize = 16;
        txtTerm.Font = new System.Drawing.Font("Courier New", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        txtTerm.Size = new System.Drawing.Size(1050, 570); 
        frm1.Size = new System.Drawing.Size(1090, 650);
        toolStripMenu_Font_16.Checked = true;
      }
      else if (m_fontSize == 18)
      {
        // Fontsize = 18;
        txtTerm.Font = new System.Drawing.Font("Courier New", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        txtTerm.Size = new System.Drawing.Size(1146, 661);
        frm1.Size = new System.Drawing.Size(1190, 740);
        toolStripMenu_Font_18.Checked = true;
      }
      else if (m_fontSize == 20)
      {
        // Fontsize = 20;
        txtTerm.Font = new System.Drawing.Font("Courier New", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        txtTerm.Size = new System.Drawing.Size(1300, 741);
        frm1.Size = new System.Drawing.Size(1345, 820);
        toolStripMenu_Font_20.Checked = true;
      }
    }

    //---------------------------------------------------------
    private void toolStripMenu_Font_10_Click(object sender, EventArgs e)
    {
      m_fontSize = 10;
      // Marks are cleared before ConfigureFontSize checks the new item, leaving exactly one
      // checked.
      ResetFontSizeMarks();
      ConfigureFontSize(true);
    }

    //---------------------------------------------------------
    private void toolStripMenu_Font_12_Click(object sender, EventArgs e)
    {
      m_fontSize = 12;
      ResetFontSizeMarks();
      ConfigureFontSize(true);
    }

    //---------------------------------------------------------
    private void toolStripMenu_Font_14_Click(object sender, EventArgs e)
    {
      m_fontSize = 14;
      ResetFontSizeMarks();
      ConfigureFontSize(true);
    }

    //---------------------------------------------------------
    private void toolStripMenu_Font_16_Click(object sender, EventArgs e)
    {
      m_fontSize = 16;
      ResetFontSizeMarks();
      ConfigureFontSize(true);
    }

    //---------------------------------------------------------
    private void toolStripMenu_Font_18_Click(object sender, EventArgs e)
    {
      m_fontSize = 18;
      ResetFontSizeMarks();
      ConfigureFontSize(true);
    }

    //---------------------------------------------------------
    private void toolStripMenu_Font_20_Click(object sender, EventArgs e)
    {
      m_fontSize = 20;
      ResetFontSizeMarks();
      ConfigureFontSize(true);
    }

    //---------------------------------------------------------
    // server backup / restore functions
    //---------------------------------------------------------
    private void toolStripMenu_Transfer_Send_Click(object sender, EventArgs e)
    {     
      // Sends a chosen text file line by line; while this runs the state is restoreState and the
      // menus are disabled.
      FileStream fin = null;
      StreamReader sr = null; 
      string instr;

    
       //--------------------------------------------
      // Select input file name
      choseRestoreFile.Title = "Select a file to restore..";
      choseRestoreFile.Filter = "txt files (*.txt)|*.txt";

      if (choseRestoreFile.ShowDialog() == DialogResult.OK)
      {

        m_stateType = stateType.restoreState;
        toolStripMenu_file.Enabled = false;
        toolStripMenu_Transfer.Enabled = false;
        toolStripMenu_FontSize.Enabled = false;
        toolStripMenu_Com.Enabled = false;

        m_oldCursor = Cursor.Current;
        Cursor.Current = Cursors.WaitCursor;

        if (choseRestoreFile.Title.Length > 0)
        {
          try
          {

            SCom.OutTimeOut = 1000;  
            fin = new FileStream(choseRestoreFile.FileName, FileMode.Open, FileAccess.Read);
            sr = new StreamReader(fin);
            instr = sr.ReadLine();
            while (instr != null)
            {
              // ReadLine strips line endings, so CR LF is added to each line; the sleep after each
              // line is m_baudRateDepSleepTime, e.g. 16 ms at 9600 baud.
              instr = instr + "\r\n";
              SCom.OutputString = instr;
              // Pumps messages between lines so the window repaints during a long send, then
              // reasserts the wait cursor.
              Application.DoEvents();
              Cursor.Current = Cursors.WaitCursor;
              Thread.Sleep(m_baudRateDepSleepTime);
              instr = sr.ReadLine();            
            }
            MessageBox.Show(" File transmitted ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
          catch
          {
            // Any exception in the open or send loop lands here with the same message.
            MessageBox.Show("File Open ERROR! ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

          }
          finally
          {
            if (sr != null)
              sr.Close();
            if (fin != null)
              fin.Close();
          }
            Cursor.Current = m_oldCursor;
        }


        // Menus, cursor and state are restored whether sending succeeded or failed.
        toolStripMenu_file.Enabled = true;
        toolStripMenu_Transfer.Enabled = true;
        toolStripMenu_FontSize.Enabled = true;
        toolStripMenu_Com.Enabled = true;
        Cursor.Current = m_oldCursor;

        m_stateType = stateType.normalState;
      }

    }// toolStripMenu_Transfer_Send_Click

    //------------------------------------------------
    private void toolStripMenu_Transfer_Recieve_Click(object sender, EventArgs e)
    {
      // Select ourput file name
      choseBackupFile.Title = "Select backup file..";
      choseBackupFile.Filter = "txt files (*.txt)|*.txt";

      // Only records the file name and enters backup state; nothing is sent until the user presses
      // F1, and timer1 writes the file.
      if (choseBackupFile.ShowDialog() == DialogResult.OK)
      {

        // store chose file name in global for use in receiver state
        m_fileNameString = choseBackupFile.FileName;

        // rest local backup buffer for incoming data
        m_stateType = stateType.backupState;
        m_backupInIndex = 0;
        m_backupStartTimeout = 0;
       }
    }//toolStripMenu_Transfer_Recieve_Click

    //---------------------------------------------------------
    // Backup state is trigged by timer while reading incoming data from MCU
    //
    private void timer1_Tick(object sender, EventArgs e)
    {
      // Runs every 500 ms and acts only in backup state.
      if (m_stateType == stateType.backupState)
      {
        Cursor.Current = Cursors.WaitCursor;
        // Once data has arrived, a tick with no growth raises the idle count and any growth resets
        // it; the file is written when the count exceeds 4, on the fifth quiet tick, about 2.5
        // seconds after the last byte.
        if (m_backupInIndex > 0)
        {
          if (m_prevBackupIndex != m_backupInIndex)
          {
            m_prevBackupIndex = m_backupInIndex;
            m_recTimeoutCounter = 0;
          }
          else
          {
            m_recTimeoutCounter++;
          }
          if(m_recTimeoutCounter > 4)
          {
            // No more incoming data ... and something is in backup buffer .. time to quit and store file
            timer1.Enabled = false;

            FileStream fout = null;     
            try
            {
              // Any existing file is deleted first, so the file holds only this transfer's
              // m_backupInIndex bytes.
              File.Delete(m_fileNameString);
              fout = new FileStream(m_fileNameString, FileMode.OpenOrCreate, FileAccess.Write);
              fout.Write(m_backupBuf, 0, m_backupInIndex);
              fout.Close();
              MessageBox.Show("Backup ready", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
              MessageBox.Show("File Open ERROR! ", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
              if (fout != null)
                fout.Close();
            }

            // State is reset and the timer re-enabled whether the write succeeded or failed.
            toolStripMenu_file.Enabled = true;
            toolStripMenu_Transfer.Enabled = true;
            toolStripMenu_FontSize.Enabled = true;
            toolStripMenu_Com.Enabled = true;
            Cursor.Current = m_oldCursor;

            m_stateType = stateType.normalState;
            timer1.Enabled = true;
            m_backupStarted = false;

          }
        }
        else   // m_backupInIndex <= 0
        {
          // While nothing has arrived the idle counters stay at zero, so the quiet-period count
          // starts fresh with the first byte.
          m_backupStartTimeout++;
          m_recTimeoutCounter = 0;
          m_prevBackupIndex = 0;
          // 80 ticks of 500 ms give the 40 seconds. The count grows only while nothing has been
          // received, and each new backup and any key pressed in normal state reset it to zero.
          if (m_backupStartTimeout >= 80)  // Approx. 40 seconds timeout
          {
            // Backup timeout
            timer1.Enabled = false;
            MessageBox.Show("Backup aborted - missed start command (F1)", " ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            toolStripMenu_file.Enabled = true;
            toolStripMenu_Transfer.Enabled = true;
            toolStripMenu_FontSize.Enabled = true;
            toolStripMenu_Com.Enabled = true;
            Cursor.Current = m_oldCursor;

            m_stateType = stateType.normalState;
            timer1.Enabled = true;
            m_backupStarted = false;
          }
        }
      }
    }//timer1_Tick
    //---------------------------------------------------------
    // Help / About -> Text
    //
    private void toolStripMenu_About_Click(object sender, EventArgs e)
    {
      // Shows the about box modally and disposes it after it closes.
      Form_servoterm_About frm = new Form_servoterm_About();
      frm.ShowDialog();
      frm.Dispose();
    }
    private void updateComPortList()
    {
      // Scans ports 0 to 30 (COM1 to COM31) and lists each one the library reports ready; while
      // SCom exists the current port is listed first. The first entry is selected when a ready
      // port is found and nothing is selected yet.
      SplashForm.ShowSplashScreen();
      ComPortList.Items.Clear();
      if(SCom != null)
        ComPortList.Items.Add("COM" + (Com + 1).ToString());
      Int32 Cnt;
      for (Cnt = 0; Cnt < 31; Cnt++)
      {
        if (SYRAVIO.Comm.SuperCom.ComPortPresent(Cnt) == (int)PortPresent.SCOMM_PORT_AVAILABLE_READY)
        {

          ComPortList.Items.Add("COM" + (Cnt + 1).ToString());

          if (ComPortList.SelectedIndex == -1)
          {
            ComPortList.SelectedIndex = 0;
          }
        }
      }
      SplashForm.CloseForm();
    }

  }// class

}// namespace
