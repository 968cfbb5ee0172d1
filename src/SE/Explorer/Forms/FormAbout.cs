using System;
using System.Windows.Forms;

namespace SE.Explorer.Forms
{
    public partial class FormAbout : FormBase
    {
        public FormAbout()
        {
            InitializeComponent();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on Load and replaces the designer's placeholder texts, so the labels show the
        /// running assembly's values or the defaults.
        /// </summary>
        private void FormAbout_Load(object sender, EventArgs e)
        {
            labelProduct.Text = GetAppName();
            labelAbout.Text = "Version " + GetVersion()+"\r\n";
            labelAbout.Text += GetCopyright() + "\r\n";
            labelAbout.Text += "All rights reserved";
        }

        private string GetVersion()
        {
            string strValue = "0.0.1";

            try
            {
                // Any exception is swallowed, so the default string above is what is returned.
                strValue = Application.ProductVersion;
            }
            catch
            {
            }

            return strValue;
        }

        private string GetAppName()
        {
            string strValue = "MELSALIO-Explorer";

            try
            {
                strValue = Application.ProductName;
            }
            catch
            {
            }

            return strValue;
        }

        private string GetCopyright()
        {
            string strValue = "Copyright © 2008 MELSALIO-SOFT.example";

            try
            {
                Attribute atrValue = Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(),
                                                    typeof(System.Reflection.AssemblyCopyrightAttribute));
                System.Reflection.AssemblyCopyrightAttribute atrCopyright = atrValue as
                            System.Reflection.AssemblyCopyrightAttribute;
                strValue = atrCopyright.Copyright;
            }
            catch
            {
            }

            return strValue;
        }
    }
}
