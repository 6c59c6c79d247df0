using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace ServoTerm4
{
    /// <summary>
    /// Shows a borderless start-up notice on its own thread so the caller's thread stays free while
    /// COM ports are searched.
    /// </summary>
    public class SplashForm : Form
    {
        /// <summary>
        /// Matches CloseFormInternal so the close can be marshalled onto the splash thread.
        /// </summary>
        private delegate void CloseDelegate();
        private static SplashForm splashForm;
        private static Label tmpText;
        // Set by the splash form's Shown event; each new notice clears it.
        private static volatile bool shown;
        // A static method to show the Spash screen
        public static void ShowSplashScreen()
        {
            // A second call while a notice exists does nothing, so at most one splash thread runs.
            if (splashForm != null) return;

            shown = false;
            splashForm = new SplashForm();
            // The form is created here but its handle is made on the new thread by
            // Application.Run, and that thread owns it from then on.
            Thread thread = new Thread(new ThreadStart(ShowForm));
            // A background thread does not keep the process alive if the main form exits first.
            thread.IsBackground = true;
            // Windows Forms needs a single-threaded apartment on the thread that runs the message
            // loop.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }
        // Thread procedure
        private static void ShowForm()
        {
            splashForm.ControlBox = false;
            splashForm.MaximizeBox = false;
            splashForm.MinimizeBox = false;
            splashForm.ShowIcon = false;
            splashForm.StartPosition = FormStartPosition.CenterScreen;
            splashForm.FormBorderStyle = FormBorderStyle.None;
            // GrowAndShrink sizes the form to the label, so the window fits the text at any font
            // size.
            splashForm.AutoSize = true;
            splashForm.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            tmpText = new Label();
            tmpText.Font = new Font("Arial", 16, FontStyle.Bold);
            tmpText.Text = "Searching for available COM-ports...";
            tmpText.AutoSize = true;
            tmpText.Location = new Point(10, 10);
            splashForm.Controls.Add(tmpText);

            if (splashForm == null) return;
            splashForm.Shown += (sender, e) => shown = true;
            // Blocks this thread in a message loop until the form is closed.
            Application.Run(splashForm);
        }

        /// <summary>
        /// Call from any thread; Invoke runs the close on the splash thread and waits for it.
        /// </summary>
        public static void CloseForm()
        {
            // Invoke needs the form's handle, and the splash thread must have finished showing and
            // focusing its window, so this waits until the form's Shown event has been raised.
            while (splashForm != null && !shown)
                Thread.Sleep(10);
            if (splashForm != null)
                splashForm.Invoke(new CloseDelegate(CloseFormInternal));
        }

        /// <summary>
        /// Runs on the splash thread; clearing the field lets ShowSplashScreen start a new notice
        /// later.
        /// </summary>
        private static void CloseFormInternal()
        {
            if (splashForm != null)
            {
                // Closing the form ends Application.Run, which lets the splash thread finish.
                splashForm.Close();
                splashForm = null;
            }
        }
    }
}
