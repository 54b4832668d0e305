/*
 * Shows a modal dialog built from a Form, a Label and one Button per result, and returns the
 * result of the button the user pressed, or defaultResult if a Windows Forms timer fires first.
 * The timer ticks on the UI thread inside the dialog's own message loop, so its handler can close
 * the dialog directly. A flag set in that handler is what tells a timeout apart from an ordinary
 * Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoRecorder
{
    /// <summary>
    /// A modal message box that closes itself when no button is pressed within timeout ms and
    /// then returns defaultResult. It is a plain Form, so it needs no user32.
    /// </summary>
    static class AutoClosingMessageBox
    {
        // Button captions indexed by the DialogResult value: OK, Cancel, Abort, Retry, Ignore, Yes, No.
        static string[] captions = { "", "ОК", "Отмена", "Прервать", "Повторить", "Пропустить", "Да", "Нет" };

        public static DialogResult Show(string text, string caption, int timeout, MessageBoxButtons buttons, DialogResult defaultResult)
        {
            // Buttons are laid out left to right in this order. The first becomes the accept
            // button, so Enter picks it. OK and any value not listed get a single OK button.
            DialogResult[] results;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: results = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: results = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
                default: results = new[] { DialogResult.OK }; break;
            }
            using (var box = new Form())
            using (var tmr = new Timer())
            {
                var label = new Label();
                label.AutoSize = true;
                label.Location = new Point(12, 15);
                label.Text = text;
                box.Controls.Add(label);
                // The width must fit both the text and the button row. Example: three buttons need
                // 81 * 3 + 12 = 255 pixels, so any label narrower than 231 pixels leaves the box
                // 255 wide.
                int width = Math.Max(label.PreferredWidth + 24, 81 * results.Length + 12);
                for (int i = 0; i < results.Length; i++)
                {
                    var button = new Button();
                    // DialogResult values run from OK = 1 to No = 7, so the cast indexes captions
                    // directly. Entry 0 belongs to None, which no button gets.
                    button.Text = captions[(int)results[i]];
                    button.DialogResult = results[i];
                    button.Size = new Size(75, 23);
                    // Buttons are right-aligned 81 pixels apart, each 75 wide. At width 255 with
                    // three buttons they sit at x = 12, 93 and 174, and the last one ends at 249.
                    button.Location = new Point(width - 81 * (results.Length - i), 45);
                    box.Controls.Add(button);
                    if (i == 0) box.AcceptButton = button;
                }
                box.Text = caption;
                box.ClientSize = new Size(width, 80);
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.StartPosition = FormStartPosition.CenterScreen;
                box.MinimizeBox = false;
                box.MaximizeBox = false;
                box.ShowInTaskbar = false;
                box.TopMost = true;

                // Close() ends ShowDialog with Cancel, so the timeout is told apart by this flag.
                bool timedOut = false;
                // A Windows Forms Timer accepts only a positive Interval, so timeout must be above
                // zero.
                tmr.Interval = timeout;
                tmr.Tick += (sender, args) =>
                {
                    // The timer is stopped before closing so it cannot tick a second time.
                    tmr.Stop();
                    timedOut = true;
                    box.Close();
                };
                tmr.Start();
                DialogResult result = box.ShowDialog();
                // A button press, or closing the box from its title bar, returns result as it is.
                // The two using blocks then dispose the timer and the form.
                return timedOut ? defaultResult : result;
            }
        }
    }
}
