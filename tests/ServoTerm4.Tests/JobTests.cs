/*
 * Drives the whole program end to end through the Term helper: each test starts the form on the
 * ports it names, acts through menu items, keys or the device's end of a line, and checks the
 * screen, the menus, the saved settings and the bytes each device received. The constructor resets
 * the saved settings, so a test runs on the defaults unless it saves its own before making a Term.
 * The tests expect ESC H as the first bytes on each opened line, and Received keeps adding up, so
 * later expectations still begin with those bytes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SYRAVIO.Comm;
using Xunit;
using Settings = ServoTerm4.Properties.Settings;

namespace ServoTerm4.Tests
{
  public class JobTests
  {
    public JobTests()
    {
      // Reset puts the defaults back, so a value saved by an earlier test, such as J6's font size,
      // does not carry into this one.
      Settings.Default.Reset();
    }

    //---------------------------------------------------------------------
    [Fact]
    public void J1_StartOpensTheSavedPortWithTheSavedSettings()
    {
      // ComPortNo counts from zero, so 1 selects COM2; the test expects that port opened and COM1
      // left silent.
      Settings.Default.ComPortNo = 1;
      Settings.Default.BaudRate = 19200;
      Settings.Default.SleepTime = 8;
      Settings.Default.DataBits = 7;
      Settings.Default.Parity = "Even";
      Settings.Default.StopBits = "Two";
      // Saved before the Term is made, so the values are already stored when the form starts.
      Settings.Default.Save();
      using (Term term = new Term(1, 2))
      {
        Assert.Equal("ServoTerm 4, Example Company", term.Form.Text);
        // With COM1 and COM2 made, the list offers both, in that order.
        Assert.Equal(new[] { "COM1", "COM2" }, term.Ui(() => term.Get<ToolStripComboBox>("ComPortList").Items.Cast<string>().ToArray()));
        Assert.Equal("COM2", term.Ui(() => term.Get<ToolStripComboBox>("ComPortList").Text));
        // Each line setting shows as one checked item per group, named after the saved value.
        Assert.True(term.Checked("baudRate_19200") && term.Checked("DataBits_7") && term.Checked("Parity_Even") && term.Checked("StopBits_2"));
        Assert.False(term.Checked("baudRate_9600") || term.Checked("DataBits_8") || term.Checked("Parity_None") || term.Checked("StopBits_1"));
        // Only the chosen port gets the cursor-home ESC H; COM1 receives nothing.
        Assert.True(term.Devices[1].WaitFor("\x1bH"));
        Assert.Equal("", term.Devices[0].Received);
        // A pseudo-terminal keeps 8 data bits without parity, so those two are read from the port.
        Assert.Subset(term.Devices[1].Stty(), new HashSet<string> { "19200", "cstopb" });
        // SCom is the form's static port object; CommId 1 matches ComPortNo, and the other three
        // come from the saved strings.
        Assert.Equal(new object[] { 1, 7, Parity.Even, StopBits.Two }, new object[] { Form_servoterm.SCom.CommId, Form_servoterm.SCom.DataBits, Form_servoterm.SCom.Parity, Form_servoterm.SCom.StopBits });
        Assert.True(term.Ui(() => term.Get<TextBox>("txtTerm").Enabled));
      }
    }

    [Fact]
    public void J1_StartWithoutPortOpensTheWindowAndDropsKeys()
    {
      // With no ports made, the port list is empty and there is no port object, yet the window
      // must open and keys must be dropped without an exception.
      using (Term term = new Term())
      {
        Assert.Empty(term.Ui(() => term.Get<ToolStripComboBox>("ComPortList").Items));
        Assert.True(term.Ui(() => term.Get<TextBox>("txtTerm").Enabled));
        Assert.Null(Form_servoterm.SCom);
        term.Key(Keys.A, 'a');
        term.Key(Keys.F1);
        // True is expected for cursor home even with nothing open on port 1; J11 expects false
        // only for tcVT52NONE.
        Assert.True(term.Form.TranslateAndSendVT52Cmd(SuperCom.TVT52TERMCMD.tcVT52CURSORHOME, 1));
      }
    }

    //---------------------------------------------------------------------
    static string Goto(int row, int col)
    {
      // VT52 direct cursor address: ESC Y, then row and column each offset by 32, so Goto(5, 10)
      // is ESC Y followed by '%' and '*'.
      return "\x1bY" + (char)(32 + row) + (char)(32 + col);
    }

    [Fact]
    public void J2_DeviceTextShowsWhereTheCursorIsPlaced()
    {
      using (Term term = new Term(1))
      {
        // Trace: "hello" fills row 5 from column 10; the home then puts "AB" on row 0; CR LF
        // starts row 1 at column 0 with "CD"; X goes to column 2, backspace returns there and Y
        // overwrites it, giving "CDY".
        term.Device.Send(Goto(5, 10) + "hello" + Goto(0, 0) + "AB\r\nCD" + "X\bY");
        Assert.True(term.WaitScreen(s => s[5] == new string(' ', 10) + "hello" + new string(' ', 65)
          && s[0].StartsWith("AB ") && s[1].StartsWith("CDY ")));
        // 24 lines of 80 columns, joined by CR LF in the TextBox.
        Assert.Equal(24, term.Screen.Length);
        Assert.All(term.Screen, line => Assert.Equal(80, line.Length));

        // ESC K clears to the end of the line, ESC J to the end of the screen; an escape sequence
        // may come split over two reads.
        term.Device.Send(Goto(5, 12) + "\x1bK");
        // Column 12 is just after "he" (columns 10 and 11), so ESC K keeps "he" and blanks the
        // rest of row 5.
        Assert.True(term.WaitScreen(s => s[5].Trim() == "he"));
        term.Device.Send(Goto(1, 1) + "\x1b");
        // The pause makes the ESC and the J arrive in separate reads, so the pending escape must
        // be kept between them.
        Thread.Sleep(300);
        term.Device.Send("J");
        // ESC J at row 1, column 1 keeps the "C" of "CDY", clears every row below it, row 5
        // included, and leaves row 0 alone.
        Assert.True(term.WaitScreen(s => s[1].Trim() == "C" && s[5].Trim() == "" && s[0].StartsWith("AB ")));

        // A line feed on the bottom line scrolls the screen up.
        term.Device.Send(Goto(23, 0) + "end\n");
        // LF on row 23 scrolls: the old row 1 ("C") becomes row 0, "end" moves up to row 22, and a
        // blank row 23 comes in.
        Assert.True(term.WaitScreen(s => s[0].Trim() == "C" && s[22].Trim() == "end" && s[23].Trim() == ""));
      }
    }

    //---------------------------------------------------------------------
    [Fact]
    public void J3_KeysReachTheDevice()
    {
      using (Term term = new Term(1))
      {
        Assert.True(term.Device.WaitFor("\x1bH"));
        // Drops the opening ESC H, so WaitFor compares only the bytes of the keys.
        term.Device.Clear();
        term.Key(Keys.A, 'a');
        // Shift+5 is expected to reach the device as its typed character '%'.
        term.Key(Keys.D5 | Keys.Shift, '%');
        // Expected bytes: Enter sends CR LF, Backspace sends BS space BS, and Escape a single ESC.
        term.Key(Keys.Enter);
        term.Key(Keys.Back);
        term.Key(Keys.Escape);
        // F1 to F8 send ESC with P, Q, R, S, T, U, V and X, skipping W; Up, Down, Right and Left
        // send ESC A, B, C and D.
        foreach (Keys key in new[] { Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.F5, Keys.F6, Keys.F7, Keys.F8, Keys.Up, Keys.Down, Keys.Right, Keys.Left })
        {
          term.Key(key);
        }
        // The literals break before A, B, C and D because C# \x takes up to four hex digits and
        // would read \x1bA as one character.
        Assert.True(term.Device.WaitFor("a%\r\n\b \b\x1b" + "\x1bP\x1bQ\x1bR\x1bS\x1bT\x1bU\x1bV\x1bX" + "\x1b" + "A\x1b" + "B\x1b" + "C\x1b" + "D"));
      }
    }

    //---------------------------------------------------------------------
    [Fact]
    public void J4_ChoosingAComPortReopensTheLineThereAndSavesIt()
    {
      using (Term term = new Term(1, 2))
      {
        Assert.True(term.Devices[0].WaitFor("\x1bH"));
        term.Ui(() =>
        {
          ToolStripComboBox list = term.Get<ToolStripComboBox>("ComPortList");
          list.SelectedIndex = list.Items.IndexOf("COM2");
          // The protected OnDropDownClosed is invoked through reflection to raise the event a
          // user's choice in the list would raise.
          list.GetType().GetMethod("OnDropDownClosed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { System.EventArgs.Empty });
        });
        Assert.True(term.Devices[1].WaitFor("\x1bH"));
        term.Key(Keys.X, 'x');
        Assert.True(term.Devices[1].WaitFor("\x1bHx"));
        // COM1 got only its opening ESC H, so the "x" went to COM2 alone.
        Assert.Equal("\x1bH", term.Devices[0].Received);
        // 1 means COM1's device file exists and no port object holds id 0, so the old line was
        // closed.
        Assert.Equal(1, SuperCom.ComPortPresent(0));
        Settings.Default.Reload();
        // Reload reads back what the choice saved: index 1, which is COM2.
        Assert.Equal(1, Settings.Default.ComPortNo);
      }
    }

    //---------------------------------------------------------------------
    [Fact]
    public void J5_LineSettingsAreCheckedSavedAndApplied()
    {
      using (Term term = new Term(1))
      {
        foreach (string item in new[] { "baudRate_38400", "Parity_Odd", "DataBits_7", "StopBits_2" })
        {
          // Each click must check its item and uncheck the rest of its group.
          term.Click(item);
          Assert.True(term.Checked(item));
        }
        Assert.False(term.Checked("baudRate_9600") || term.Checked("DataBits_8") || term.Checked("Parity_None") || term.Checked("StopBits_1"));
        Settings.Default.Reload();
        // The test expects SleepTime 4 to be saved together with 38400.
        Assert.Equal(new object[] { 38400, 4, 7, "Odd", "Two" }, new object[] { Settings.Default.BaudRate, Settings.Default.SleepTime, Settings.Default.DataBits, Settings.Default.Parity, Settings.Default.StopBits });
        // As in J1, only speed and stop bits are visible on the pseudo-terminal; data bits and
        // parity are checked on SCom.
        Assert.Subset(term.Device.Stty(), new HashSet<string> { "38400", "cstopb" });
        Assert.Equal(new object[] { 7, Parity.Odd, StopBits.Two }, new object[] { Form_servoterm.SCom.DataBits, Form_servoterm.SCom.Parity, Form_servoterm.SCom.StopBits });
        // Each choice reopened the line, and the terminal works on it.
        term.Key(Keys.Q, 'q');
        // Five ESC H: one for the first open and one for each of the four choices.
        Assert.True(term.Device.WaitFor("\x1bH\x1bH\x1bH\x1bH\x1bHq"));

        term.Click("Parity_Even");
        term.Click("DataBits_8");
        term.Click("StopBits_1");
        Assert.False(term.Checked("Parity_Odd") || term.Checked("DataBits_7") || term.Checked("StopBits_2"));
        // One stop bit turns cstopb off, which stty shows as -cstopb.
        Assert.Subset(term.Device.Stty(), new HashSet<string> { "38400", "-cstopb" });
        Assert.Equal(new object[] { 8, Parity.Even, StopBits.One }, new object[] { Form_servoterm.SCom.DataBits, Form_servoterm.SCom.Parity, Form_servoterm.SCom.StopBits });
      }
    }

    //---------------------------------------------------------------------
    [Fact]
    public void J6_FontSizeChangesTheTerminalAndIsRestoredAtTheNextStart()
    {
      using (Term term = new Term())
      {
        // 10 is the default font size after Reset.
        Assert.True(term.Checked("toolStripMenu_Font_10"));
        term.Click("toolStripMenu_Font_16");
        Assert.Equal(16f, term.Ui(() => term.Get<TextBox>("txtTerm").Font.Size));
        Assert.Equal(new System.Drawing.Size(1090, 650), term.Ui(() => term.Form.Size));
        Assert.True(term.Checked("toolStripMenu_Font_16"));
        Assert.False(term.Checked("toolStripMenu_Font_10"));
      }
      // Disposing the first Term closes the form; Reload then finds 16 saved, and the second start
      // must restore it.
      Settings.Default.Reload();
      Assert.Equal(16, Settings.Default.FontSize);
      using (Term term = new Term())
      {
        Assert.True(term.Checked("toolStripMenu_Font_16"));
        Assert.Equal(16f, term.Ui(() => term.Get<TextBox>("txtTerm").Font.Size));
      }
    }

    //---------------------------------------------------------------------
    static bool MenusEnabled(Term term)
    {
      // The four top menus must be disabled while a transfer runs and enabled again after it.
      return term.Ui(() => new[] { "toolStripMenu_file", "toolStripMenu_Transfer", "toolStripMenu_FontSize", "toolStripMenu_Com" }
        .All(item => term.Get<ToolStripMenuItem>(item).Enabled));
    }

    [Fact]
    public void J7_SendTextFileDeliversEachLineWithCrLf()
    {
      string file = Path.GetTempFileName();
      // No newline after the last line, yet the device must get CR LF after it too.
      File.WriteAllText(file, "G1 X10\nG2 Y20");
      using (Term term = new Term(1))
      {
        Assert.True(term.Device.WaitFor("\x1bH"));
        term.ChooseFile("toolStripMenu_Transfer_Send", "choseRestoreFile", file);
        Assert.True(term.Device.WaitFor("\x1bH" + "G1 X10\r\nG2 Y20\r\n"));
        // While the message box shows, the transfer has not finished, so the menus stay disabled.
        Assert.False(MenusEnabled(term));
        Assert.Equal(" File transmitted ", term.Message());
        // Done waits for the menu click to return, which comes after the message box closes.
        Assert.True(term.Done() && MenusEnabled(term));

        // A file that cannot be read is reported, and the menus come back.
        using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
        {
          // The FileShare.None stream keeps the program from opening the file.
          term.ChooseFile("toolStripMenu_Transfer_Send", "choseRestoreFile", file);
          Assert.Equal("File Open ERROR! ", term.Message());
        }
        Assert.True(term.Done() && MenusEnabled(term));
      }
      File.Delete(file);
    }

    //---------------------------------------------------------------------
    [Fact]
    public void J8_ReceiveTextFileStoresWhatTheDeviceSendsAfterF1()
    {
      string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".txt");
      using (Term term = new Term(1))
      {
        Assert.True(term.Device.WaitFor("\x1bH"));
        term.ChooseFile("toolStripMenu_Transfer_Recieve", "choseBackupFile", file);
        Assert.True(term.Done());
        term.Key(Keys.F1);
        term.Key(Keys.F1);
        // Two F1 presses, but only one ESC P is expected on the line.
        Assert.True(term.Device.WaitFor("\x1bH\x1bP"));
        Assert.False(MenusEnabled(term));
        // Only the first 10000 bytes are kept.
        string backup = "P1 100\r\nP2 200\r\n" + new string('x', 10000);
        // 16 bytes of lines plus 10000 'x' make 10016 bytes; the file keeps the first 10000.
        term.Device.Send(backup);
        Assert.Equal("Backup ready", term.Message());
        Assert.Equal(backup.Substring(0, 10000), File.ReadAllText(file));
        Assert.True(Term.Wait(() => MenusEnabled(term)));
        // Backup data must not reach the screen.
        Assert.DoesNotContain(term.Screen, line => line.Contains("P1"));

        // Esc cancels: ESC goes to the device, and what it sends then shows on the screen.
        term.ChooseFile("toolStripMenu_Transfer_Recieve", "choseBackupFile", file + ".2");
        Assert.True(term.Done());
        term.Key(Keys.Escape);
        // Only the ESC reaches the device, and no .2 file is created.
        Assert.True(term.Device.WaitFor("\x1bH\x1bP\x1b"));
        term.Device.Send("shown");
        Assert.True(term.WaitScreen(s => s[0].StartsWith("shown")));
        Assert.False(File.Exists(file + ".2"));
      }
      File.Delete(file);
    }

    [Fact]
    public void J8_ReceiveWithoutStartIsAbortedAfterAbout40Seconds()
    {
      using (Term term = new Term(1))
      {
        string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".txt");
        term.ChooseFile("toolStripMenu_Transfer_Recieve", "choseBackupFile", file);
        System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
        // F1 locks the menus; the device does not answer, and the abort gives them back.
        Assert.True(term.Done());
        term.Key(Keys.F1);
        // Waits up to 45 seconds, longer than the 40-second limit.
        Assert.Equal("Backup aborted - missed start command (F1)", term.Message(45000));
        // The stopwatch started at the file choice, so the abort must come 38 to 42 seconds after
        // it.
        Assert.InRange(watch.Elapsed.TotalSeconds, 38, 42);
        Assert.True(Term.Wait(() => MenusEnabled(term)));

        // The next backup waits its own 40 seconds for F1.
        term.ChooseFile("toolStripMenu_Transfer_Recieve", "choseBackupFile", file);
        Assert.True(term.Done());
        term.Key(Keys.F1);
        // A second ESC P, for this backup's F1.
        Assert.True(term.Device.WaitFor("\x1bH\x1bP\x1bP"));
        term.Device.Send("P1 100\r\n");
        Assert.Equal("Backup ready", term.Message());
        File.Delete(file);
      }
    }

    //---------------------------------------------------------------------
    [Fact]
    public void J9_AboutNamesTheProgramAndClosesWithOk()
    {
      using (Term term = new Term())
      {
        // Modal returns once the about window shows; its OK button is the AcceptButton.
        Form about = term.Modal("toolStripMenu_About");
        Assert.IsType<Form_servoterm_About>(about);
        Assert.Contains(term.Ui(() => about.Controls.Cast<Control>().Select(c => c.Text).ToArray()), text => text == "ServoTerm 4, Example Company");
        term.Ui(() => about.AcceptButton.PerformClick());
        // The window must be disposed after OK.
        Assert.True(Term.Wait(() => about.IsDisposed));
      }
    }

    //---------------------------------------------------------------------
    [Fact]
    public void J10_ExitOrClosingStopsTheWorkerClosesThePortAndEnds()
    {
      Term term = new Term(1);
      Assert.True(term.Device.WaitFor("\x1bH"));
      term.Click("toolStripMenu_Exit");
      // Exit must end Application.Run on the UI thread within 10 seconds.
      Assert.True(term.UiThread.Join(10000));
      // 1 means present and free, so the port was closed on exit.
      Assert.Equal(1, SuperCom.ComPortPresent(0));
      // The form is already disposed, so Dispose skips Close and only removes the devices and
      // folder.
      term.Dispose();

      using (term = new Term(1))
      {
        Assert.True(term.Device.WaitFor("\x1bH"));
        // Taken before closing, to check afterwards that the worker stopped.
        Thread worker = term.Get<Thread>("m_WorkerThread");
        term.Ui(() => term.Form.Close());
        Assert.True(term.UiThread.Join(10000));
        Assert.False(worker.IsAlive);
        // 0 means no port object is registered for id 0 any more.
        Assert.Equal(0, SuperCom.ComValid(0));
      }
    }

    //---------------------------------------------------------------------
    [Fact]
    public void J11_TerminalCommandsAreWrittenToThePort()
    {
      using (Term term = new Term(1))
      {
        Assert.True(term.Device.WaitFor("\x1bH"));
        Assert.True(term.Form.TranslateAndSendVT52Cmd(SuperCom.TVT52TERMCMD.tcVT52CURSORHOME, 0));
        Assert.True(term.Form.TranslateAndSendANSICmd(SuperCom.TANSITERMCMD.tcANSICURSORHOME, 2));
        // tcVT52NONE has no translation, so false is expected and nothing is sent.
        Assert.False(term.Form.TranslateAndSendVT52Cmd(SuperCom.TVT52TERMCMD.tcVT52NONE, 1));
        term.Form.SendPacket(new byte[] { 0x41, 0x42, 0, 0x43 });
        term.Form.SendChar(0x07);
        // Expected: ESC H for the VT52 call, ESC [ H twice for the ANSI call given 2, the packet
        // only up to its zero byte ("AB"), then BEL.
        Assert.True(term.Device.WaitFor("\x1bH\x1bH\x1b[H\x1b[HAB\x07"));
      }
    }
  }
}
