/*
 * The console of the Command Prompt window: a text box that runs the system's command interpreter
 * (ComSpec, else SHELL, else /bin/sh) with redirected input and output. The text after the last
 * prompt is the command line; Enter sends it to the interpreter, whose output is appended as it
 * arrives, and a new prompt "<folder>>" follows once the output has been quiet for a moment. The
 * interpreter is started on the first command and ended by Close(); the folder of the prompt
 * follows "cd <folder>" commands and is kept in the window's options.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Management.CommandPrompt
{
    public class ViewCommandPrompt : TextBox
    {
        private Process m_oProcess = null;
        private string m_sDirectory = Environment.CurrentDirectory;
        private int m_nInputStart = 0;
        private bool m_bPrompted = false;
        private bool m_bRunning = false;
        private Timer m_oTimerPrompt = new Timer();

        public ViewCommandPrompt()
        {
            m_oTimerPrompt.Interval = 300;
            m_oTimerPrompt.Tick += new EventHandler(TimerPrompt_Tick);
        }

        /// <summary>
        /// Appends text at the end; the command line starts after it.
        /// </summary>
        public void WriteText(string sText)
        {
            AppendText(sText);
            m_nInputStart = TextLength;
        }

        public void PrintPrompt()
        {
            string sPrompt = m_sDirectory + ">";
            if (TextLength > 0 && !Text.EndsWith("\n") && !Text.EndsWith(sPrompt))
                AppendText("\r\n");
            WriteText(Text.EndsWith(sPrompt) ? "" : sPrompt);
            m_bPrompted = true;
            MoveCaretToEndOfText();
        }

        public void MoveCaretToEndOfText()
        {
            SelectionStart = TextLength;
            SelectionLength = 0;
            ScrollToCaret();
        }

        public void OptionsLoad(SE.Classes.Options oOptions)
        {
            string sDirectory = oOptions.GetValue("Directory", "");
            if (sDirectory.Length < 1 || !Directory.Exists(sDirectory))
                return;
            // a prompt already printed for the former folder is printed again for the restored one
            string sPrompt = m_sDirectory + ">";
            m_sDirectory = sDirectory;
            if (Text.EndsWith(sPrompt))
            {
                Text = Text.Remove(TextLength - sPrompt.Length);
                PrintPrompt();
            }
        }

        public void OptionsSave(SE.Classes.Options oOptions)
        {
            oOptions.SetValue("Directory", m_sDirectory);
        }

        /// <summary>
        /// Ends the command interpreter; the next command starts a new one in the prompt's folder.
        /// </summary>
        public void Close()
        {
            m_oTimerPrompt.Stop();
            Process oProcess = m_oProcess;
            m_oProcess = null;
            if (null == oProcess)
                return;
            try
            {
                if (!oProcess.HasExited)
                    oProcess.Kill();
                oProcess.Dispose();
            }
            catch
            {
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!m_bPrompted)
            {
                Clear();
                PrintPrompt();
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Mono sets the box back to its designed height on a font change; dock it again
            if (null != Parent)
                Parent.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                ExecuteCommand();
                return true;
            }
            bool bAtStart = SelectionStart <= m_nInputStart && SelectionLength == 0;
            if ((keyData == Keys.Back || keyData == Keys.Left) && bAtStart)
                return true;
            if ((keyData == Keys.Back || keyData == Keys.Delete) && SelectionStart < m_nInputStart)
                return true;
            if (keyData == Keys.Home)
            {
                SelectionStart = m_nInputStart;
                SelectionLength = 0;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Typing outside the command line goes to its end
            if (SelectionStart < m_nInputStart && !char.IsControl(e.KeyChar))
                MoveCaretToEndOfText();
            base.OnKeyPress(e);
        }

        private void ExecuteCommand()
        {
            string sCommand = TextLength > m_nInputStart ? Text.Substring(m_nInputStart).Trim() : "";
            WriteText("\r\n");
            if (sCommand.Length < 1)
            {
                PrintPrompt();
                return;
            }
            FollowDirectory(sCommand);
            try
            {
                if (null == m_oProcess || m_oProcess.HasExited)
                    StartProcess();
                m_bRunning = true;
                m_oProcess.StandardInput.WriteLine(sCommand);
                m_oProcess.StandardInput.Flush();
                m_oTimerPrompt.Stop();
                m_oTimerPrompt.Start();
            }
            catch (Exception ex)
            {
                WriteText(ex.Message + "\r\n");
                PrintPrompt();
            }
        }

        private void StartProcess()
        {
            string sShell = Environment.GetEnvironmentVariable("ComSpec");
            if (string.IsNullOrEmpty(sShell))
                sShell = Environment.GetEnvironmentVariable("SHELL");
            if (string.IsNullOrEmpty(sShell))
                sShell = "/bin/sh";
            ProcessStartInfo oInfo = new ProcessStartInfo(sShell);
            oInfo.UseShellExecute = false;
            oInfo.CreateNoWindow = true;
            oInfo.RedirectStandardInput = true;
            oInfo.RedirectStandardOutput = true;
            oInfo.RedirectStandardError = true;
            oInfo.WorkingDirectory = m_sDirectory;
            Process oProcess = new Process();
            oProcess.StartInfo = oInfo;
            oProcess.OutputDataReceived += new DataReceivedEventHandler(Process_DataReceived);
            oProcess.ErrorDataReceived += new DataReceivedEventHandler(Process_DataReceived);
            oProcess.Start();
            oProcess.BeginOutputReadLine();
            oProcess.BeginErrorReadLine();
            m_oProcess = oProcess;
        }

        /// <summary>
        /// Keeps the prompt's folder where a "cd" command takes the interpreter.
        /// </summary>
        private void FollowDirectory(string sCommand)
        {
            if (!sCommand.StartsWith("cd ", StringComparison.OrdinalIgnoreCase))
                return;
            try
            {
                string sPath = Path.GetFullPath(Path.Combine(m_sDirectory, sCommand.Substring(3).Trim().Trim('"')));
                if (Directory.Exists(sPath))
                    m_sDirectory = sPath;
            }
            catch
            {
            }
        }

        private void Process_DataReceived(object sender, DataReceivedEventArgs e)
        {
            if (null == e.Data || !IsHandleCreated || sender != m_oProcess)
                return;
            try
            {
                BeginInvoke(new MethodInvoker(delegate()
                {
                    if (!m_bRunning)
                    {
                        // Output that comes after the prompt starts a new line and gets a new prompt
                        WriteText("\r\n");
                        m_bRunning = true;
                    }
                    WriteText(e.Data + "\r\n");
                    MoveCaretToEndOfText();
                    m_oTimerPrompt.Stop();
                    m_oTimerPrompt.Start();
                }));
            }
            catch
            {
            }
        }

        private void TimerPrompt_Tick(object sender, EventArgs e)
        {
            m_oTimerPrompt.Stop();
            if (!m_bRunning)
                return;
            m_bRunning = false;
            PrintPrompt();
        }
    }
}
