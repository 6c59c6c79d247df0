/*
 * Builds the about dialog, then labels it with the running assembly's version number.
 */
using System.Windows.Forms;

namespace ServoTerm4
{
  public partial class Form_servoterm_About : Form
  {
    public Form_servoterm_About()
    {
      InitializeComponent();
      lblVersion.Text = "Version " + GetType().Assembly.GetName().Version.ToString();
    }
  }
}
