using System;
using System.Windows.Forms;

namespace SE.Explorer.Forms
{
    public partial class FormOptions : Form
    {
        /// <summary>
        /// Replacing this before the dialog is shown decides which options object the colour
        /// buttons are read from and written back to.
        /// </summary>
        public SE.Explorer.Classes.Options Options
        {
            get { return m_oOptions; }
            set { m_oOptions = value; }
        }

        private SE.Explorer.Classes.Options m_oOptions = new SE.Explorer.Classes.Options();
        
        public FormOptions()
        {
            this.InitializeComponent();
        }

        private void FormOptions_Load(object sender, EventArgs e)
        {
            this.colorFilesSelected.BackColor = m_oOptions.ColorFilesSelected;
            this.colorFoldersSelected.BackColor = m_oOptions.ColorFoldersSelected;
            // A colour picked here is written back at once, as the option pages write theirs, so
            // the last choice made in either place is kept.
            this.colorFilesSelected.BackColorChanged += delegate { m_oOptions.ColorFilesSelected = this.colorFilesSelected.BackColor; };
            this.colorFoldersSelected.BackColorChanged += delegate { m_oOptions.ColorFoldersSelected = this.colorFoldersSelected.BackColor; };
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Dispose();
        }
    }
}
