/*
 * Merges a file's version details and extended properties into one FileInformation, sorts each
 * name/value entry into a category by keywords in its name, and shows the result as a grouped
 * two-column list. Open is the only entry point: it recolours the child controls, merges both
 * readers' results through AddInformation, which uses GetGroupName to sort entries and to drop
 * basic details, then builds the list in InitializeList. The list is filled only by Open, and any
 * failure makes Open return false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using SE.IO.Info;


namespace SE.Explorer.Tabs.View.Properties.Views
{
	/// <summary>
	/// Represents class InfoAdvanced.
	/// </summary>
	public class InfoAdvanced : System.Windows.Forms.UserControl
	{
		#region Variables

		private System.Windows.Forms.Timer	timerRefresh;
		private System.ComponentModel.IContainer	components = null;
		/// <summary>
		/// Holds all shown entries: it fills the control, has no visible headers and uses Details
		/// view, so each row shows the name in column 0 and the value in column 1.
		/// </summary>
		private ListView listViewInfo;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		#endregion

		#region Constructors

		/// <summary>
		/// Create new instance.
		/// </summary>
		public InfoAdvanced()
		{
			InitializeComponent();
			// Turns on group display so the ListViewGroup headings built in InitializeList show as
			// section titles.
			listViewInfo.ShowGroups = true;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Load the advanced information of a file.
		/// </summary>
		/// <param name="strFullName">File Name</param>
		/// <returns>true if any information is shown</returns>
		public bool Open(string strFullName)
		{
			// Every exception from reading or building the list is caught here, so callers only
			// ever see a false result.
			try
			{
				// Gives the child controls the panel's own background colour before the list is
				// filled.
				InitializeControls(this.BackColor);
				listViewInfo.Items.Clear();
				listViewInfo.Groups.Clear();
				FileInformation oInfo = new FileInformation();
				// Version details are merged first and extended properties second, so within each
				// group the version entries come first.
				AddInformation(oInfo, SE.IO.Info.FileVersionInfo.FileInfoReader.GetFileInfo(strFullName));
				AddInformation(oInfo, SE.IO.Info.Extended.ExtenderInfoReader.GetFileInfo(strFullName));
				InitializeList(oInfo);
				// If every entry was empty or filtered out, the columns are left as they are and
				// the caller is told nothing was shown.
				if (listViewInfo.Items.Count < 1) return false;

				// The headers are hidden, so each column is sized to its widest cell instead.
				listViewInfo.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
				listViewInfo.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);
				return true;
			}
			catch { }

			return false;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Each child is set in its own try block, so a control that rejects the colour does not
		/// stop the rest.
		/// </summary>
		private void InitializeControls(Color oBackColor)
		{
			for (int i = 0; i < Controls.Count; ++i)
			{
				try { Controls[i].BackColor = oBackColor; }
				catch { }
			}
		}

		private void AddInformation(FileInformation oInfoBase, FileInformation oInfoAdd)
		{
			try
			{
				if (null == oInfoBase || null == oInfoAdd) return;

				// The outer loop walks the groups of the source information and the inner loop
				// walks the entries in each group; the source grouping is ignored, because each
				// entry gets a new group from its name.
				for (int i = 0, cnt = oInfoAdd.Count; i < cnt; ++i)
				{
                    for (int j = 0, jcnt = oInfoAdd[i].Count; j < jcnt; ++j)
                    {
                        string strName = oInfoAdd[i][j].Name;
                        string strValue = oInfoAdd[i][j].Value;

                        // An entry is kept only if it has both a name and a value. A null name or
                        // value throws here, and the catch below then ends the merge for all later
                        // entries.
                        if (strName.Length < 1 || strValue.Length < 1) continue;
                        else
                        {
                            string strGroup = GetGroupName(strName);
                            // An empty group name marks a basic detail such as name, size or
                            // dates, which this panel leaves out.
                            if (strGroup.Length < 1) continue;

                            oInfoBase.Add(strName, strValue, strGroup, true);
                        }
                    }
				}
			}
			catch { }
		}

		private void InitializeList(FileInformation oInfo)
		{
			try
			{
				if (null == oInfo) return;
				// Empty groups are removed first.
				oInfo.RemoveEmptyGroups();

				for( int i = 0, cnt = oInfo.Count; i < cnt; ++i)
				{
					// Builds one list group for each information group, titled with that group's
					// name.
					ListViewGroup oGroup = new ListViewGroup(oInfo[i].Name);
					for (int j = 0, jcnt = oInfo[i].Count; j < jcnt; ++j)
					{
						string strName = oInfo[i][j].Name;
						string strValue = oInfo[i][j].Value;

						if (strName.Length < 1 || strValue.Length < 1) continue;
						else
						{
							ListViewItem oItem = new ListViewItem(strName);
							oItem.SubItems.Add(strValue);
							// The item joins its group before it is added to the list, so it shows
							// under that heading.
							oItem.Group = oGroup;

							listViewInfo.Items.Add(oItem);
						}
					}
					// A group is added only if at least one entry passed the filter, so the list
					// never shows an empty heading.
					if (oGroup.Items.Count > 0) listViewInfo.Groups.Add(oGroup);
				}
			}
			catch { }
		}

		/// <summary>
		/// Picks a group from keywords in the name, compared without regard to case. Checks run in
		/// order and the first match wins, so "File type" becomes File even though "Type" is
		/// excluded further down. Most keywords match anywhere in the name, but "Name" and "Size"
		/// match only at the start: "Size" is excluded, while "Total size" falls through to
		/// Advanced. Null or empty names return an empty string.
		/// </summary>
		private string GetGroupName(string sName)
		{
			if (null == sName || sName.Length < 1)
				return "";
			else if	(
				(sName.IndexOf("Video", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Audio", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Duration", System.StringComparison.InvariantCultureIgnoreCase) >= 0) ||
				(sName.IndexOf("Artist", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Album", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Track", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Year", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Genre", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Duration", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Rate", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Play", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Frame", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Camera", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Picture", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Dimensions", System.StringComparison.InvariantCultureIgnoreCase) >= 0) ||
				(sName.IndexOf("Channels", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Bit depth", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("resolution", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Width", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Height", System.StringComparison.InvariantCultureIgnoreCase) >= 0)
				)
				return "Media";
			else if
				(
				(sName.IndexOf("Author", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Title", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Subject", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Category", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Pages", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Sender", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Recipient", System.StringComparison.InvariantCultureIgnoreCase) >= 0)
				)
				return "Document";
			else if
				(
				(sName.IndexOf("Product", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Language", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Company", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Copyright", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Trademark", System.StringComparison.InvariantCultureIgnoreCase) >= 0)
				)
				return "Product";
			else if
				(
				(sName.IndexOf("File", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Internal Name", System.StringComparison.InvariantCultureIgnoreCase) >= 0) ||
				(sName.IndexOf("Original Filename", System.StringComparison.InvariantCultureIgnoreCase) >= 0)
				)
				return "File";
			else if
				(
				(sName.IndexOf("Name", System.StringComparison.InvariantCultureIgnoreCase) == 0) ||
				(sName.IndexOf("Size", System.StringComparison.InvariantCultureIgnoreCase) == 0) || 
				(sName.IndexOf("Type", System.StringComparison.InvariantCultureIgnoreCase) >= 0) ||
				(sName.IndexOf("Date Modified", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Date Created", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Date Accessed", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Attributes", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Status", System.StringComparison.InvariantCultureIgnoreCase) >= 0) || 
				(sName.IndexOf("Owner", System.StringComparison.InvariantCultureIgnoreCase) >= 0)
				)
				return "";
			else
				return "Advanced";
		}

		#endregion

		#region Dispose & Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The components container owns the timer, so disposing it releases the timer along
			// with the control.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.listViewInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.SuspendLayout();
            // 
            // timerRefresh
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Interval = 250;
            // 
            // listViewInfo
            // 
            this.listViewInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewInfo.FullRowSelect = true;
            this.listViewInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewInfo.HideSelection = false;
            this.listViewInfo.Location = new System.Drawing.Point(0, 0);
            this.listViewInfo.Name = "listViewInfo";
            this.listViewInfo.Size = new System.Drawing.Size(436, 453);
            this.listViewInfo.TabIndex = 0;
            this.listViewInfo.UseCompatibleStateImageBehavior = false;
            this.listViewInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            // 
            // InfoAdvanced
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewInfo);
            this.Name = "InfoAdvanced";
            this.Size = new System.Drawing.Size(436, 453);
            this.ResumeLayout(false);

        }
        #endregion
	}
}
