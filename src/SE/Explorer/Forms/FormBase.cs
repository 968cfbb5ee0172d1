/*
 * Base window for the explorer's dialogs. It builds an empty form and copies the main-form
 * always-on-top option into TopMost, so derived forms stay above other windows exactly when the
 * main form does.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace SE.Explorer.Forms
{
    public class FormBase : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //--------------------------------------------------------------------

        /// <summary>
        /// Constructor
        /// </summary>
        public FormBase()
        {
            this.InitializeComponent();

            // The option is read only once, here. If it changes later, forms that already exist
            // keep their old TopMost value.
            this.TopMost = SE.Explorer.Classes.Options.Main.FormMainAlwaysOnTop;
        }

        //--------------------------------------------------------------------

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is the container created in InitializeComponent. It is disposed only on
            // the managed path, before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //--------------------------------------------------------------------

        #region Generated Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FormBase";
        }
        
        #endregion

        //--------------------------------------------------------------------
    }
}
