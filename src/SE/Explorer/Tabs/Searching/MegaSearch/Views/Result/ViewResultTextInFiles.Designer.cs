using System.ComponentModel;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Result
{
    public partial class ViewResultTextInFiles : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView1 = new SE.Controls.Lists.ListViewCustom();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuAction = new SE.Controls.Strips.ContextMenuStripCustom( this.components );
            this.contextMenuActionOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuActionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuActionView = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuActionSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuFileCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileMove = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView1.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4} );
            this.listView1.ContextMenuStrip = this.contextMenuAction;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point( 0, 0 );
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size( 765, 628 );
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 160;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Path";
            this.columnHeader2.Width = 240;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Line";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 40;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Text";
            this.columnHeader4.Width = 300;
            // 
            // contextMenuAction
            // 
            this.contextMenuAction.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuActionOpen,
            this.contextMenuActionSeparator1,
            this.contextMenuActionView,
            this.contextMenuActionSeparator2,
            this.contextMenuFileCopy,
            this.contextMenuFileMove,
            this.contextMenuFileDelete} );
            this.contextMenuAction.Name = "contextMenuAction";
            this.contextMenuAction.Size = new System.Drawing.Size( 179, 126 );
            // 
            // contextMenuActionOpen
            // 
            this.contextMenuActionOpen.Name = "contextMenuActionOpen";
            this.contextMenuActionOpen.Size = new System.Drawing.Size( 178, 22 );
            this.contextMenuActionOpen.Text = "Open in File Manager";
            // 
            // contextMenuActionSeparator1
            // 
            this.contextMenuActionSeparator1.Name = "contextMenuActionSeparator1";
            this.contextMenuActionSeparator1.Size = new System.Drawing.Size( 175, 6 );
            // 
            // contextMenuActionView
            // 
            this.contextMenuActionView.Name = "contextMenuActionView";
            this.contextMenuActionView.Size = new System.Drawing.Size( 178, 22 );
            this.contextMenuActionView.Text = "View";
            // 
            // contextMenuActionSeparator2
            // 
            this.contextMenuActionSeparator2.Name = "contextMenuActionSeparator2";
            this.contextMenuActionSeparator2.Size = new System.Drawing.Size( 175, 6 );
            // 
            // contextMenuFileCopy
            // 
            this.contextMenuFileCopy.Name = "contextMenuFileCopy";
            this.contextMenuFileCopy.Size = new System.Drawing.Size( 178, 22 );
            this.contextMenuFileCopy.Text = "Copy";
            // 
            // contextMenuFileMove
            // 
            this.contextMenuFileMove.Name = "contextMenuFileMove";
            this.contextMenuFileMove.Size = new System.Drawing.Size( 178, 22 );
            this.contextMenuFileMove.Text = "Move";
            // 
            // contextMenuFileDelete
            // 
            this.contextMenuFileDelete.Name = "contextMenuFileDelete";
            this.contextMenuFileDelete.Size = new System.Drawing.Size( 178, 22 );
            this.contextMenuFileDelete.Text = "Delete";
            // 
            // ViewResultTextInFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.listView1 );
            this.Name = "ViewResultTextInFiles";
            this.Size = new System.Drawing.Size( 765, 628 );
            this.contextMenuAction.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        #endregion

        private SE.Controls.Lists.ListViewCustom listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private SE.Controls.Strips.ContextMenuStripCustom contextMenuAction;
        private System.Windows.Forms.ToolStripMenuItem contextMenuActionOpen;
        private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator1;
        private System.Windows.Forms.ToolStripMenuItem contextMenuActionView;
        private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator2;
        private System.Windows.Forms.ToolStripMenuItem contextMenuFileCopy;
        private System.Windows.Forms.ToolStripMenuItem contextMenuFileMove;
        private System.Windows.Forms.ToolStripMenuItem contextMenuFileDelete;
        private System.Windows.Forms.ColumnHeader columnHeader4;
    }
}
