/*
 * Progress dialog of a folder compare. ShowDialog runs the comparer on a worker thread, shows the
 * folder being compared and closes itself when the comparer is done; Cancel stops it.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SE.Explorer.Tabs.Advanced.FolderCompare.Classes;

namespace SE.Explorer.Tabs.Advanced.FolderCompare.Forms
{
    public class FormCompare : Form
    {
        private CompareFolders m_oComparer = null;
        private string m_sProgressPath = "";
        private volatile bool m_bRunning = false;
        private Label labelPath;
        private Button buttonCancel;
        private System.Windows.Forms.Timer timerProgress;

        public FormCompare()
        {
            labelPath = new Label();
            buttonCancel = new Button();
            timerProgress = new System.Windows.Forms.Timer();
            SuspendLayout();
            labelPath.AutoEllipsis = true;
            labelPath.Location = new Point(12, 12);
            labelPath.Size = new Size(396, 36);
            buttonCancel.Location = new Point(333, 56);
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.Text = "Cancel";
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            timerProgress.Interval = 100;
            timerProgress.Tick += delegate(object sender, EventArgs e) { labelPath.Text = m_sProgressPath; };
            CancelButton = buttonCancel;
            ClientSize = new Size(420, 91);
            Controls.Add(labelPath);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Comparing folders...";
            ResumeLayout(false);
        }

        public CompareFolders Comparer
        {
            get { return m_oComparer; }
            set { m_oComparer = value; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_oComparer.Cancel = false;
            m_oComparer.Progress += Comparer_Progress;
            timerProgress.Start();
            m_bRunning = true;
            Thread oThread = new Thread(delegate()
            {
                try
                {
                    m_oComparer.Compare();
                }
                finally
                {
                    m_oComparer.Progress -= Comparer_Progress;
                    m_bRunning = false;
                    BeginInvoke(new MethodInvoker(Close));
                }
            });
            oThread.IsBackground = true;
            oThread.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The worker closes the dialog when it ends; until then closing only cancels it.
            m_oComparer.Cancel |= m_bRunning;
            e.Cancel = m_bRunning;
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timerProgress.Stop();
            base.OnFormClosed(e);
        }

        private void Comparer_Progress(object sender, EventArgs e)
        {
            m_sProgressPath = sender as string;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            m_oComparer.Cancel = true;
        }
    }
}
