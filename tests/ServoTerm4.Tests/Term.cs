// Test helpers: the program's form run on a UI thread of its own, as Main runs it, on ports that
// socat makes, with the test playing the device at the other end of each line.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServoTerm4.Tests
{
  //---------------------------------------------------------------------
  // The device's end of a pseudo-terminal pair whose other end is linked as COMn.
  class Device : IDisposable
  {
    public string PortPath;
    Process m_Socat;
    FileStream m_Out;
    List<byte> m_Received = new List<byte>();

    public Device(string dir, int n)
    {
      PortPath = Path.Combine(dir, "COM" + n);
      string end = Path.Combine(dir, "dev" + n);
      m_Socat = Process.Start(new ProcessStartInfo("socat",
        "pty,raw,echo=0,link=" + end + " pty,raw,echo=0,link=" + PortPath) { UseShellExecute = false });
      Assert.True(Term.Wait(() => File.Exists(PortPath) && File.Exists(end)));
      m_Out = new FileStream(end, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
      FileStream input = new FileStream(end, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
      Thread reader = new Thread(() =>
      {
        byte[] buf = new byte[4096];
        try
        {
          for (int len; (len = input.Read(buf, 0, buf.Length)) > 0; )
          {
            lock (m_Received) m_Received.AddRange(buf.Take(len));
          }
        }
        catch (IOException)
        {
        }
      });
      reader.IsBackground = true;
      reader.Start();
    }

    public string Received
    {
      get { lock (m_Received) return Encoding.ASCII.GetString(m_Received.ToArray()); }
    }

    public void Clear()
    {
      lock (m_Received) m_Received.Clear();
    }

    public bool WaitFor(string expected)
    {
      return Term.Wait(() => Received == expected);
    }

    public void Send(string text)
    {
      byte[] bytes = Encoding.ASCII.GetBytes(text);
      m_Out.Write(bytes, 0, bytes.Length);
      m_Out.Flush();
    }

    // The line settings of the program's end, as stty reads them.
    public HashSet<string> Stty()
    {
      Process p = Process.Start(new ProcessStartInfo("stty", "-a -F " + PortPath) { UseShellExecute = false, RedirectStandardOutput = true });
      string output = p.StandardOutput.ReadToEnd();
      p.WaitForExit();
      return new HashSet<string>(output.Split(' ', ';', '\n'));
    }

    public void Dispose()
    {
      m_Socat.Kill();
      m_Socat.WaitForExit();
    }
  }

  //---------------------------------------------------------------------
  class Term : IDisposable
  {
    public Form_servoterm Form;
    public List<Device> Devices = new List<Device>();
    public Thread UiThread;
    string m_Dir = Path.Combine(Path.GetTempPath(), "servoterm-" + Guid.NewGuid());

    public static bool Wait(Func<bool> done, int ms = 10000)
    {
      Stopwatch watch = Stopwatch.StartNew();
      while (!done())
      {
        if (watch.ElapsedMilliseconds > ms)
          return false;
        Thread.Sleep(20);
      }
      return true;
    }

    // Makes COMn for each n given, and starts the program on them.
    public Term(params int[] ports)
    {
      Directory.CreateDirectory(m_Dir);
      Environment.SetEnvironmentVariable("SCOMM_PORTS", m_Dir);
      foreach (int n in ports)
      {
        Devices.Add(new Device(m_Dir, n));
      }
      // The form keeps its port and worker state in statics, which a new process starts without.
      Form_servoterm.SCom = null;
      Form_servoterm.bPgmClosing = false;
      ManualResetEvent shown = new ManualResetEvent(false);
      UiThread = new Thread(() =>
      {
        Form = new Form_servoterm();
        Form.Shown += (s, e) => shown.Set();
        Application.Run(Form);
      });
      UiThread.SetApartmentState(ApartmentState.STA);
      UiThread.Start();
      Assert.True(shown.WaitOne(30000));
    }

    public Device Device
    {
      get { return Devices[0]; }
    }

    public T Get<T>(string field)
    {
      return (T)typeof(Form_servoterm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    public T Ui<T>(Func<T> f)
    {
      return (T)Form.Invoke(f);
    }

    public void Ui(Action a)
    {
      Form.Invoke(a);
    }

    public void Click(string item)
    {
      Ui(() => Get<ToolStripMenuItem>(item).PerformClick());
    }

    public bool Checked(string item)
    {
      return Ui(() => Get<ToolStripMenuItem>(item).Checked);
    }

    static void Raise(Control c, string handler, EventArgs e)
    {
      c.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
        .Invoke(c, new object[] { e });
    }

    // A key as the terminal gets it: KeyDown, and KeyPress for a character that KeyDown left unhandled.
    public void Key(Keys key, char ch = '\0')
    {
      Ui(() =>
      {
        TextBox txtTerm = Get<TextBox>("txtTerm");
        KeyEventArgs down = new KeyEventArgs(key);
        Raise(txtTerm, "OnKeyDown", down);
        if (!down.Handled)
          Raise(txtTerm, "OnKeyPress", new KeyPressEventArgs(ch));
      });
    }

    public string[] Screen
    {
      get { return Ui(() => Get<TextBox>("txtTerm").Text).Split(new[] { "\r\n" }, StringSplitOptions.None); }
    }

    public bool WaitScreen(Func<string[], bool> done)
    {
      return Wait(() => done(Screen));
    }

    IAsyncResult m_Click;

    // Starts a menu item that opens a modal window, and gives the window once it shows.
    public Form Modal(string item)
    {
      m_Click = Form.BeginInvoke(new Action(() => Get<ToolStripMenuItem>(item).PerformClick()));
      return NextModal();
    }

    // Whether the menu item that Modal started has finished.
    public bool Done()
    {
      return Wait(() => m_Click.IsCompleted);
    }

    public Form NextModal(int ms = 10000)
    {
      Form modal = null;
      Assert.True(Wait(() => (modal = Ui(() => Application.OpenForms.Cast<Form>()
        .LastOrDefault(f => f != Form && f.Visible && f.Modal))) != null, ms));
      return modal;
    }

    // Chooses a file in the open or save dialog that the menu item shows.
    public void ChooseFile(string item, string dialog, string path)
    {
      Ui(() => Get<FileDialog>(dialog).FileName = path);
      Form modal = Modal(item);
      Ui(() => modal.AcceptButton.PerformClick());
    }

    // The text of the next message box, which is then closed with OK.
    public string Message(int ms = 10000)
    {
      Form box = NextModal(ms);
      string text = Ui(() => (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
      Ui(() => box.AcceptButton.PerformClick());
      Assert.True(Wait(() => !Ui(() => box.Visible)));
      return text;
    }

    public void Dispose()
    {
      if (!Form.IsDisposed)
        Ui(() => Form.Close());
      UiThread.Join(10000);
      foreach (Device device in Devices)
      {
        device.Dispose();
      }
      Directory.Delete(m_Dir, true);
    }
  }
}
