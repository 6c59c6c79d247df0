// Stand-in for the commercial serial-comm library SYRAVIO.Comm, which no registry serves: the
// terminal's screen buffer. Only the members that ServoTerm 4 calls are here.
using System;

namespace SYRAVIO.Comm
{
  public abstract class CTermVideo
  {
    char[][] m_Lines;
    int m_Columns;
    int m_X;
    int m_Y;

    public SuperCom.TTERMTYPE TermType { get; set; }
    public char VideoFillChar { get; set; } = ' ';

    // A 24 x 80 VT52 screen.
    public CTermVideo()
      : this(24, 80)
    {
    }

    public CTermVideo(int Lines, int Columns)
    {
      m_Columns = Columns;
      m_Lines = new char[Lines][];
      for (int y = 0; y < Lines; y++)
      {
        m_Lines[y] = new char[Columns];
        Fill(m_Lines[y], 0);
      }
    }

    // Called after the screen changed, or only the cursor moved.
    public abstract void RefresScreen();
    public abstract void RefresCursor();

    void Fill(char[] line, int from)
    {
      for (int x = from; x < line.Length; x++)
      {
        line[x] = VideoFillChar;
      }
    }

    //---------------------------------------------------------------------
    public void ClrScr()
    {
      foreach (char[] line in m_Lines)
      {
        Fill(line, 0);
      }
      m_X = 0;
      m_Y = 0;
      RefresScreen();
    }

    public void GotoXY(int x, int y)
    {
      m_X = Math.Max(0, Math.Min(x, m_Columns - 1));
      m_Y = Math.Max(0, Math.Min(y, m_Lines.Length - 1));
      RefresCursor();
    }

    //---------------------------------------------------------------------
    public void WriteChar(char ch)
    {
      if (ch == '\r')
        m_X = 0;
      else if (ch == '\b')
        m_X = Math.Max(0, m_X - 1);
      else if (ch == '\n')
      {
        LineFeed();
        RefresScreen();
        return;
      }
      else if (ch >= ' ' && ch <= '~')
      {
        m_Lines[m_Y][m_X] = ch;
        if (++m_X == m_Columns)
        {
          m_X = 0;
          LineFeed();
        }
        RefresScreen();
        return;
      }
      RefresCursor();
    }

    // The cursor goes one line down; on the bottom line the screen scrolls up instead.
    void LineFeed()
    {
      if (m_Y < m_Lines.Length - 1)
      {
        m_Y++;
        return;
      }
      char[] top = m_Lines[0];
      Array.Copy(m_Lines, 1, m_Lines, 0, m_Lines.Length - 1);
      Fill(top, 0);
      m_Lines[m_Lines.Length - 1] = top;
    }

    //---------------------------------------------------------------------
    // The lines joined by CR LF, as the TextBox shows them, and the cursor's index in that string.
    public string ScreenString
    {
      get { return string.Join("\r\n", Array.ConvertAll(m_Lines, line => new string(line))); }
    }

    public int WherePos
    {
      get { return m_Y * (m_Columns + 2) + m_X; }
    }

    //---------------------------------------------------------------------
    public void OnTerminal(OnTerminalEventArgs e)
    {
      if (e.EventCode == SuperCom.TVT52ACTION.cfVT52CLEAREOS || e.EventCode == SuperCom.TVT52ACTION.cfVT52CLEAREOL)
      {
        Fill(m_Lines[m_Y], m_X);
        for (int y = m_Y + 1; e.EventCode == SuperCom.TVT52ACTION.cfVT52CLEAREOS && y < m_Lines.Length; y++)
        {
          Fill(m_Lines[y], 0);
        }
        RefresScreen();
      }
      e.ScrPos = WherePos;
    }
  }
}
