/*
 * Modal chooser that the caller fills with entries through AddItem and AddSeparator, then
 * optionally titles with SetTitle and sizes and centres with SetPosition before showing it. When
 * the dialog closes, SelectedObject holds the picked entry's Tag (an ItemBase or a ToolStripItem),
 * an empty string if Open was pressed with nothing selected, or null if the dialog was cancelled.
 * Enter, Escape and double-click all go through the two button handlers, so every way of closing
 * sets the result in the same place. A persisted option decides whether folder paths are shown
 * short, and the context menu toggles it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SE.Controls.Lists;
using SE.Explorer.Classes;
using SE.IO;
using SE.IO.Items;

// +----------------------------------------------------------------------------
// | FormNavigate
// +----------------------------------------------------------------------------

namespace SE.Explorer.Forms
{
	// +------------------------------------------------------------------------
	// | Class
	// +------------------------------------------------------------------------

	public class FormNavigate : FormBase
	{
		// Components -----------------------------------

		private IContainer components = null;

		// Members --------------------------------------

		object                         m_oSelectedObject = null;
		private System.Windows.Forms.Button                             buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private ListBoxCustom listBoxItems;
        private SE.Controls.Strips.ContextMenuStripCustom contextMenuSettings;
        private ToolStripMenuItem contextMenuSettingsShowFullPaths;

		// Constructor ----------------------------------

		public FormNavigate()
		{
			InitializeComponent();

			// The same stored option sets both the list display and the menu check, and the check
			// is its inverse: "Show full paths" is checked when short paths are off.
			listBoxItems.ShowShortFolderPaths = SE.Explorer.Classes.Options.Main.FileManagerNavigationShortPaths;
            contextMenuSettingsShowFullPaths.Checked = !SE.Explorer.Classes.Options.Main.FileManagerNavigationShortPaths;
		}

        // Dispose :
        // Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // InitializeComponent :
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.listBoxItems = new SE.Controls.Lists.ListBoxCustom();
            this.contextMenuSettings = new SE.Controls.Strips.ContextMenuStripCustom( this.components );
            this.contextMenuSettingsShowFullPaths = new ToolStripMenuItem();
            this.contextMenuSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ( (AnchorStyles)( AnchorStyles.Bottom | AnchorStyles.Right ) );
            
            this.buttonCancel.Location = new System.Drawing.Point(196, 139);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Right ) ) );

            this.buttonOK.Location = new System.Drawing.Point(115, 139);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "Open";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // listBoxItems
            // 
            this.listBoxItems.Anchor = ( (AnchorStyles)( AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right ) );
            
            this.listBoxItems.ContextMenuStrip = this.contextMenuSettings;
            this.listBoxItems.DrawMode = DrawMode.OwnerDrawFixed;
            this.listBoxItems.FormattingEnabled = true;
            this.listBoxItems.IntegralHeight = false;
            this.listBoxItems.ItemHeight = 16;
            this.listBoxItems.Location = new System.Drawing.Point(7, 10);
            this.listBoxItems.Name = "listBoxItems";
            this.listBoxItems.ShowShortFolderPaths = false;
            this.listBoxItems.Size = new System.Drawing.Size(264, 119);
            this.listBoxItems.TabIndex = 3;
            this.listBoxItems.MouseDoubleClick += new MouseEventHandler( this.listBoxItems_MouseDoubleClick );
            this.listBoxItems.KeyDown += new KeyEventHandler( this.listBoxItems_KeyDown );
            // 
            // contextMenuSettings
            // 
            this.contextMenuSettings.Items.AddRange( new ToolStripItem [] {
            this.contextMenuSettingsShowFullPaths} );
            this.contextMenuSettings.Name = "contextMenuSettings";
            this.contextMenuSettings.Size = new System.Drawing.Size(159, 48);
            // 
            // contextMenuSettingsShowFullPaths
            // 
            this.contextMenuSettingsShowFullPaths.CheckOnClick = true;
            this.contextMenuSettingsShowFullPaths.Name = "contextMenuSettingsShowFullPaths";
            this.contextMenuSettingsShowFullPaths.Size = new System.Drawing.Size(158, 22);
            this.contextMenuSettingsShowFullPaths.Text = "Show full paths";
            this.contextMenuSettingsShowFullPaths.Click += new System.EventHandler(this.contextMenuSettingsShowFullPaths_Click);
            // 
            // FormNavigate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(278, 169);
            this.Controls.Add(this.listBoxItems);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(180, 120);
            this.Name = "FormNavigate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Open";
            this.contextMenuSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        // Methods --------------------------------------

		public object SelectedObject
		{
			get { return m_oSelectedObject; }
		}

		/// <summary>
		/// An empty list closes the dialog at once as cancelled; otherwise the first entry is
		/// selected and focused so that Enter confirms it straight away.
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			// Call base class

			base.OnLoad( e );

			// Update

			if( listBoxItems.Items.Count < 1 ) buttonCancel_Click( this, null );
			else
			{
				listBoxItems.SelectedIndex = 0;
				listBoxItems.Select();
			}
		}

		/// <summary>
		/// Both keys are marked handled so the list box does not process them further; Return only
		/// confirms when an entry is selected.
		/// </summary>
		private void listBoxItems_KeyDown( object sender, KeyEventArgs e )
		{
			if( e.KeyCode == Keys.Escape )
			{
				e.Handled = true;
				buttonCancel_Click( sender, null );
			}
			else if( e.KeyCode == Keys.Return )
			{
				e.Handled = true;
				if( null != listBoxItems.SelectedItem ) buttonOK_Click( sender, null );
			}
		}

		private void listBoxItems_MouseDoubleClick( object sender, MouseEventArgs e )
		{
			if( null != listBoxItems.SelectedItem ) buttonOK_Click( sender, null );
		}

		/// <summary>
		/// Every entry is added as a ListBoxCustom.Item, so the selected entry's Tag becomes the
		/// result.
		/// </summary>
		private void buttonOK_Click( object sender, EventArgs e )
		{
			if( null != listBoxItems.SelectedItem ) m_oSelectedObject = ( listBoxItems.SelectedItem as ListBoxCustom.Item ).Tag;
			else m_oSelectedObject = "";
			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click( object sender, EventArgs e )
		{
			// Clearing the result lets the caller tell a cancel apart from an OK on an empty
			// selection, which leaves an empty string.
			m_oSelectedObject = null;
			DialogResult = DialogResult.Cancel;
			Close();
		}

        private void contextMenuSettingsShowFullPaths_Click( object sender, EventArgs e )
        {
            // The menu item uses CheckOnClick, so Checked already holds the new state when Click
            // fires; its inverse is applied to the list and saved so that the next dialog opens
            // the same way.
            listBoxItems.ShowShortFolderPaths = !contextMenuSettingsShowFullPaths.Checked;
            SE.Explorer.Classes.Options.Main.FileManagerNavigationShortPaths = !contextMenuSettingsShowFullPaths.Checked;
        }

		/// <summary>
		/// Label text priority: a drive uses its label when the label is non-empty; every other
		/// item uses its full name; an empty result falls back to the short name; a non-empty
		/// strText overrides all of these. For example, a drive with an empty label and full name
		/// "C:\" shows "C:\". strText must not be null.
		/// </summary>
		public void AddItem( ItemBase oItem, string strText )
		{
			ListBoxCustom.Item oLBItem = new ListBoxCustom.Item();
			oLBItem.Text = oItem.Names.Label;
			if( oItem.ItemType != ItemTypes.Drive || oLBItem.Text.Length < 1 ) oLBItem.Text = oItem.Names.FullName;
			if( oLBItem.Text.Length < 1 ) oLBItem.Text = oItem.Names.Name;
			if( strText.Length > 0 ) oLBItem.Text = strText;
			oLBItem.Image = oItem.Images.Image16;
			oLBItem.Tag = oItem;
			listBoxItems.Items.Add( oLBItem );
		}

		/// <summary>
		/// The Tag keeps the ToolStripItem itself, so the caller gets the menu entry back as
		/// SelectedObject.
		/// </summary>
		public void AddItem( ToolStripItem oItem )
		{
			ListBoxCustom.Item oLBItem = new ListBoxCustom.Item();
			oLBItem.Text = oItem.Text;
			oLBItem.Image = oItem.Image;
			oLBItem.Tag = oItem;
			listBoxItems.Items.Add( oLBItem );
		}

		/// <summary>
		/// A text-less entry that cannot be selected serves as a visual separator.
		/// </summary>
		public void AddSeparator()
		{
			ListBoxCustom.Item oLBItem = new ListBoxCustom.Item();
			oLBItem.CanSelect = false;
			listBoxItems.Items.Add( oLBItem );
		}

		/// <summary>
		/// Only ever grows the form, never shrinks it; any growth is capped at the parent size
		/// minus 48 and floored at MinimumSize. After that the form is centred over oParentBounds.
		/// Call this before the dialog is shown.
		/// </summary>
		public void SetPosition( Rectangle oParentBounds, bool bResize )
		{
			// Update layout info

			SuspendLayout();

			// Resize

			if( bResize == true )
			{
				int iWidth, iHeight, iPreferredWidth, iPreferredHeight;
				iWidth = Width;
				iHeight = Height;
				// The scroll bar width is added so the widest text still fits once a vertical bar
				// appears.
				iPreferredWidth = ComputePreferredWidth() + SystemInformation.VerticalScrollBarWidth;
				iPreferredHeight = listBoxItems.Items.Count * listBoxItems.ItemHeight;
				// Example: form 278 wide, list 264 wide, preferred 300 gives 278 + 36 + 8 = 322,
				// then min(322, parent width − 48), then at least 180.
				if( iPreferredWidth > listBoxItems.Width ) { iWidth = Math.Min( iWidth + ( iPreferredWidth - listBoxItems.Width ) + 8, oParentBounds.Width - 48 ); iWidth = Math.Max( MinimumSize.Width, iWidth ); }
				if( iPreferredHeight > listBoxItems.Height ) { iHeight = Math.Min( iHeight + ( iPreferredHeight - listBoxItems.Height ) + 8, oParentBounds.Height - 48 ); iHeight = Math.Max( MinimumSize.Height, iHeight ); }
				if( Width != iWidth || Height != iHeight ) Size = new Size( iWidth, iHeight );
			}

			// Move

			int iLeft, iTop;
			// Example: a parent with Left 100 and width 800 and a form 322 wide gives 100 + 400 −
			// 161 = 339.
			iLeft = ( oParentBounds.Left + oParentBounds.Width / 2 ) - ( Width / 2 );
			iTop = ( oParentBounds.Top + oParentBounds.Height / 2 ) - ( Height / 2 );
			if( Location.X != iLeft || Location.Y != iTop )
			{
				// Switching to Manual stops the CenterParent start position set in
				// InitializeComponent from replacing this location when the form is shown.
				StartPosition = FormStartPosition.Manual;
				Location = new Point( iLeft, iTop );
			}

			// Update layout info

			ResumeLayout();
		}

		public void SetTitle( string sTitle )
		{
			Text = sTitle;
		}

		/// <summary>
		/// Picks the entry with the most characters, not the widest when drawn, and measures only
		/// that string in the list font, adding 2 pixels; an empty list measures an empty string.
		/// </summary>
		private int ComputePreferredWidth()
		{
			int iLength = 0;
			string sBiggest = "";
			for( int iIndex = 0; iIndex < listBoxItems.Items.Count; iIndex++ )
			{
				string sContent = ( listBoxItems.Items[ iIndex ] as ListBoxCustom.Item ).Text;

				if( sContent != null && sContent.Length > 0 )
				{
					if( iLength < sContent.Length )
					{
						iLength = sContent.Length;
						sBiggest = sContent;
					}
				}
			}

			using( Graphics oGraphics = CreateGraphics() )
			{
				SizeF oSizeText = oGraphics.MeasureString( sBiggest, listBoxItems.Font );
				return 2 + ( int )oSizeText.Width;
			}
		}
	}
}
