using System;
using System.Windows.Forms;

namespace Subtitles
{
    /// <summary>
    /// The language preferences dialog, shown once by the "preferences" command. Its OK button
    /// closes it.
    /// </summary>
    public class Preferences : Form
    {
        public Preferences()
        {
            Text = "Language preferences";

            // OK closes the dialog
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new System.Drawing.Point(100, 100);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
