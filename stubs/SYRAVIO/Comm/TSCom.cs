// Stand-in for the commercial serial-comm library SYRAVIO.Comm, which no registry serves: the port
// object. It opens the port's device file, applies the line settings with stty, writes bytes to the
// line and reads what arrives. Only the members that ServoTerm 4 calls are here.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SYRAVIO.Comm
{
  //---------------------------------------------------------------------
  public class OnCommEventArgs : EventArgs
  {
    public OnCommEventCode EventCode;
    public int RetCode;
  }

  //---------------------------------------------------------------------
  public class OnTerminalEventArgs : EventArgs
  {
    public SuperCom.TVT52ACTION EventCode;
    public int ScrPos;
  }

  //---------------------------------------------------------------------
  public class TSCom
  {
    public class TEventHandler
    {
      public SuperCom.TVT52PROC UserEventProc;
    }
    public class TEvents
    {
      public TEventHandler m_eventOnTerminal = new TEventHandler();
    }

    public TEvents AllEvents = new TEvents();
    public int CommId { get; private set; }
    public int BaudRate { get; set; } = 9600;
    public int DataBits { get; set; } = 8;
    public Parity Parity { get; set; } = Parity.None;
    public StopBits StopBits { get; set; } = StopBits.One;
    public ComType ComType { get; set; }
    public Handshaking Handshaking { get; set; }
    public int OutTimeOut { get; set; }

    // Received bytes not yet read, and the state of the VT52 reader (SuperCom.RS_VT52Read).
    internal Queue<byte> RxQueue = new Queue<byte>();
    internal SuperCom.TVT52DATA VT52Data;
    internal bool VT52EscPending;
    internal int VT52RawLeft;

    FileStream m_In;
    FileStream m_Out;
    Thread m_Reader;
    volatile bool m_Open;

    public TSCom(int CommId, Form frm)
    {
      this.CommId = CommId;
      AllEvents.m_eventOnTerminal.UserEventProc = OnTerminal;
    }

    //---------------------------------------------------------------------
    // Port id n is COMn+1, the device file of that name in the folder that SCOMM_PORTS names.
    internal static string DevicePath(int CommId)
    {
      return Path.Combine(Environment.GetEnvironmentVariable("SCOMM_PORTS") ?? "", "COM" + (CommId + 1));
    }

    //---------------------------------------------------------------------
    public bool PortOpen
    {
      get { return m_Open; }
      set
      {
        if (value && !m_Open && SuperCom.ComPortPresent(CommId) == 1)
        {
          Open();
        }
        else if (!value && m_Open)
        {
          m_Open = false;
          m_Reader.Join();
          SuperCom.SetOpenPort(CommId, null);
          m_In.Dispose();
          try
          {
            m_Out.Dispose();
          }
          catch (IOException)
          {
          }
        }
      }
    }

    void Open()
    {
      string dev = DevicePath(CommId);
      m_In = new FileStream(dev, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
      m_Out = new FileStream(dev, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
      // The line settings, raw bytes without echo, and reads that return within a tenth of a second,
      // so the reader sees a close in time.
      string args = string.Format("-F {0} raw -echo {1} cs{2} {3}parenb {4}parodd {5}cstopb min 0 time 1",
        dev, BaudRate, DataBits, Parity == Parity.None ? "-" : "", Parity == Parity.Odd ? "" : "-",
        StopBits == StopBits.Two ? "" : "-");
      using (Process stty = Process.Start(new ProcessStartInfo("stty", args) { UseShellExecute = false }))
      {
        stty.WaitForExit();
      }
      m_Open = true;
      SuperCom.SetOpenPort(CommId, this);
      m_Reader = new Thread(ReadLoop);
      m_Reader.IsBackground = true;
      m_Reader.Start();
    }

    // Reads until the port is closed, or until the line is gone (the device closed its end).
    void ReadLoop()
    {
      byte[] buf = new byte[256];
      while (m_Open)
      {
        int n;
        try
        {
          n = m_In.Read(buf, 0, buf.Length);
        }
        catch (IOException)
        {
          return;
        }
        if (n > 0)
        {
          lock (RxQueue)
          {
            for (int i = 0; i < n; i++)
            {
              RxQueue.Enqueue(buf[i]);
            }
          }
          OnComm(new OnCommEventArgs { EventCode = OnCommEventCode.SCOMM_EV_RECEIVE });
        }
      }
    }

    //---------------------------------------------------------------------
    public byte[] Output
    {
      set
      {
        // Bytes for a line that is gone are dropped, as a serial port drops them with no device on it.
        try
        {
          if (m_Open)
          {
            m_Out.Write(value, 0, value.Length);
            m_Out.Flush();
          }
        }
        catch (IOException)
        {
        }
      }
    }

    public string OutputString
    {
      set { Output = Encoding.ASCII.GetBytes(value); }
    }

    //---------------------------------------------------------------------
    protected virtual void OnComm(OnCommEventArgs e)
    {
    }

    protected virtual void OnTerminal(OnTerminalEventArgs e)
    {
    }
  }
}
