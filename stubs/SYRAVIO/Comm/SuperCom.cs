// Stand-in for the commercial serial-comm library SYRAVIO.Comm, which no registry serves: the port
// functions, the VT52 reader and the terminal command translation. Only the members that
// ServoTerm 4 calls are here.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SYRAVIO.Comm
{
  public static class SuperCom
  {
    public enum TTERMTYPE { TT_VT52 }
    public enum TVT52TERMCMD { tcVT52NONE = 0, tcVT52CURSORHOME }
    public enum TANSITERMCMD { tcANSINONE = 0, tcANSICURSORHOME }
    public enum TVT52ACTION { cfVT52GETXY, cfVT52GOTOXY, cfVT52CHECKXY, cfVT52CLEAREOS, cfVT52CLEAREOL, cfVT52USER }

    public delegate void TVT52PROC(OnTerminalEventArgs e);

    public struct TVT52DATA
    {
      public byte[] Msg;
      public TVT52PROC VT52Proc;
    }

    static Dictionary<int, TSCom> m_OpenPorts = new Dictionary<int, TSCom>();

    internal static void SetOpenPort(int id, TSCom port)
    {
      lock (m_OpenPorts)
      {
        if (port == null)
          m_OpenPorts.Remove(id);
        else
          m_OpenPorts[id] = port;
      }
    }

    static TSCom OpenPort(int id)
    {
      TSCom port;
      lock (m_OpenPorts)
      {
        m_OpenPorts.TryGetValue(id, out port);
      }
      return port;
    }

    //---------------------------------------------------------------------
    // 1: present and free, 2: present and open, 0: absent.
    public static int ComPortPresent(int id)
    {
      if (OpenPort(id) != null)
        return 2;
      return File.Exists(TSCom.DevicePath(id)) ? 1 : 0;
    }

    // The library's licence activation: the stand-in accepts no key.
    public static int ComLicense(byte[] key)
    {
      return 0;
    }

    public static byte[] CopyStringToZeroTerminatedBuffer(string s)
    {
      return Encoding.ASCII.GetBytes(s + "\0");
    }

    public static int ComValid(int id)
    {
      return OpenPort(id) != null ? 1 : 0;
    }

    // No file-transfer protocol job runs in the stand-in.
    public static int RS_JobProcessing(int id)
    {
      return 0;
    }

    //---------------------------------------------------------------------
    public static int RS_VT52Init(int id, ref TVT52DATA data)
    {
      TSCom port = OpenPort(id);
      if (port == null)
        return 0;
      port.VT52Data = data;
      return 1;
    }

    //---------------------------------------------------------------------
    // Hands the next byte for the screen. ESC Y, ESC J and ESC K go to the terminal callback instead;
    // the row and column bytes after ESC Y are handed through as they are.
    public static int RS_VT52Read(int id, ref byte ch)
    {
      TSCom port = OpenPort(id);
      if (port == null)
        return 0;
      lock (port.RxQueue)
      {
        while (port.RxQueue.Count > 0)
        {
          byte b = port.RxQueue.Peek();
          if (port.VT52EscPending)
          {
            port.VT52EscPending = false;
            TVT52ACTION action;
            if (b == 'Y')
              action = TVT52ACTION.cfVT52GOTOXY;
            else if (b == 'J')
              action = TVT52ACTION.cfVT52CLEAREOS;
            else if (b == 'K')
              action = TVT52ACTION.cfVT52CLEAREOL;
            else
            {
              // Not a sequence of the reader: the ESC passes, and the byte after it at the next read.
              ch = 0x1b;
              return 1;
            }
            port.RxQueue.Dequeue();
            port.VT52RawLeft = (b == 'Y') ? 2 : 0;
            if (port.VT52Data.VT52Proc != null)
              port.VT52Data.VT52Proc(new OnTerminalEventArgs { EventCode = action });
            continue;
          }
          port.RxQueue.Dequeue();
          if (port.VT52RawLeft > 0)
            port.VT52RawLeft--;
          else if (b == 0x1b)
          {
            port.VT52EscPending = true;
            continue;
          }
          ch = b;
          return 1;
        }
      }
      return 0;
    }

    //---------------------------------------------------------------------
    public static int RS_TranslateToVT52(TVT52TERMCMD Cmd, System.IntPtr param, byte[] buf)
    {
      return Cmd == TVT52TERMCMD.tcVT52CURSORHOME ? PutSequence(buf, "\x1bH") : 0;
    }

    public static int RS_TranslateToANSI(TANSITERMCMD Cmd, System.IntPtr param, byte[] buf)
    {
      return Cmd == TANSITERMCMD.tcANSICURSORHOME ? PutSequence(buf, "\x1b[H") : 0;
    }

    static int PutSequence(byte[] buf, string seq)
    {
      byte[] bytes = CopyStringToZeroTerminatedBuffer(seq);
      bytes.CopyTo(buf, 0);
      return 1;
    }
  }
}
