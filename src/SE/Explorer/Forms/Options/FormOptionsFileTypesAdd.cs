/*
 * Dialog for adding a file mask to one of several search pattern groups. The caller sets FileTypes
 * before showing it and, after OK, reads SelectedPattern as the chosen group index and
 * SelectedMask as the typed text.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SE.Explorer.Forms.Options
{
    public partial class FormOptionsFileTypesAdd : FormBase
    {
        public SE.Explorer.Tabs.Searching.FileSearch.SearchPatterns FileTypes
        {
            get { return m_oFileTypes; }
            set { m_oFileTypes = value; }
        }
        public int SelectedPattern { get { return m_nSelectedPattern; } }
        public string SelectedMask { get { return m_strSelectedMask; } }

        private SE.Explorer.Tabs.Searching.FileSearch.SearchPatterns m_oFileTypes = new SE.Explorer.Tabs.Searching.FileSearch.SearchPatterns();
        /// <summary>
        /// These stay at -1 and empty unless OK is pressed.
        /// </summary>
        private int m_nSelectedPattern = -1;
        private string m_strSelectedMask = "";

        public FormOptionsFileTypesAdd()
        {
            InitializeComponent();
        }

        private void FormOptionsFileTypesAdd_Load(object sender, EventArgs e)
        {
            // With no groups to choose from, the dialog closes itself as cancelled while loading.
            if (null == m_oFileTypes || m_oFileTypes.Count < 1)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            comboBoxGroup.Items.Clear();
            for (int n = 0; n < m_oFileTypes.Count; n++)
                comboBoxGroup.Items.Add(m_oFileTypes[n]);
            
            // Count is at least 1 here, so index 0 exists and a group starts selected.
            comboBoxGroup.SelectedIndex = 0;
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            m_nSelectedPattern = comboBoxGroup.SelectedIndex;
            m_strSelectedMask = textBoxFileType.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
