/*
 * Wraps the Windows Forms message box in instance methods: one asks a yes/no question and returns
 * true only for Yes, the other shows a plain message.
 */
namespace Infragistics.UltraChart.Design {
    using System;
    using System.Windows.Forms;

    public class MessageBox {
        public bool MessageBoxYesNo(String message, String caption) {
            return System.Windows.Forms.MessageBox.Show(
                message,
                SR.GetString("SR_2039"),
                MessageBoxButtons.YesNo) == DialogResult.Yes;
        }
        public void MessageBoxShow(String message, String caption) {
            System.Windows.Forms.MessageBox.Show(message, caption);
        }
    }
}
