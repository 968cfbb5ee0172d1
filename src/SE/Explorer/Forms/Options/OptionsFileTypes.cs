/*
 * Shows the "KnownFileTypes" options as small-icon list items grouped by category, and lets the
 * user add a mask to a category, remove the selected mask or reload the built-in default XML.
 * Every change is first written back to the options, and the list is then rebuilt by reading those
 * options again, so the view shows what was saved. Each item's Tag is a Point whose X is the
 * category index and whose Y is the mask's position in that category's semicolon-separated mask
 * string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Explorer.Forms.Options
{
	/// <summary>Options for the file type listing (for searching, defining executables, etc.)</summary>
	public class OptionsFileTypes : UserControl
	{
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonRestore;
		private System.Windows.Forms.ListView listViewTypes;

		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>Required method for designer support.</summary>
		private void InitializeComponent()
		{
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonRestore = new System.Windows.Forms.Button();
			this.listViewTypes = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonAdd.Location = new System.Drawing.Point(0, 150);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(75, 23);
			this.buttonAdd.TabIndex = 22;
			this.buttonAdd.Text = "Add...";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonRemove.Location = new System.Drawing.Point(81, 150);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(75, 23);
			this.buttonRemove.TabIndex = 21;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonRestore
			// 
			this.buttonRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRestore.Location = new System.Drawing.Point(205, 150);
			this.buttonRestore.Name = "buttonRestore";
			this.buttonRestore.Size = new System.Drawing.Size(105, 23);
			this.buttonRestore.TabIndex = 20;
			this.buttonRestore.Text = "Restore Defaults";
			this.buttonRestore.UseVisualStyleBackColor = true;
			this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
			// 
			// listViewTypes
			// 
			this.listViewTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewTypes.HideSelection = false;
			this.listViewTypes.LabelWrap = false;
			this.listViewTypes.Location = new System.Drawing.Point(0, 0);
			this.listViewTypes.Margin = new System.Windows.Forms.Padding(1);
			this.listViewTypes.MultiSelect = false;
			this.listViewTypes.Name = "listViewTypes";
			this.listViewTypes.Size = new System.Drawing.Size(310, 142);
			this.listViewTypes.TabIndex = 19;
			this.listViewTypes.UseCompatibleStateImageBehavior = false;
			this.listViewTypes.View = System.Windows.Forms.View.SmallIcon;
			// 
			// OptionsFileTypes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.buttonRestore);
			this.Controls.Add(this.listViewTypes);
			this.Name = "OptionsFileTypes";
			this.Size = new System.Drawing.Size(310, 173);
			this.Load += new System.EventHandler(this.OptionsFileTypes_Load);
			this.ResumeLayout(false);
		}

		/// <summary>Constructor</summary>
		public OptionsFileTypes()
		{
			InitializeComponent();
		}

		/// <summary>Load the form when it is presented.</summary>
		private void OptionsFileTypes_Load(object sender, EventArgs e)
		{
			ViewFileTypesList();
		}

		/// <summary>File types list.</summary>
		/// <remarks>When not initialized, is assigned the default file type list.</remarks>
		private SE.Explorer.Tabs.Searching.FileSearch.SearchPatterns m_oFileTypes = new SE.Explorer.Tabs.Searching.FileSearch.SearchPatterns();

		/// <summary>When the user presses button, adds a file mask to the pattern of a selected category.</summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			using (SE.Explorer.Forms.Options.FormOptionsFileTypesAdd oF = new FormOptionsFileTypesAdd())
			{
				// The dialog gets the current list so it can offer its categories; cancelling it
				// leaves both the list and the options untouched.
				oF.FileTypes = m_oFileTypes;
				if (oF.ShowDialog() != DialogResult.OK) return;
				int iCategory = oF.SelectedPattern;
				// Any returned category index outside the list is ignored without saving.
				if (iCategory < 0 || iCategory >= m_oFileTypes.Count) return;
				m_oFileTypes[iCategory].MaskAdd(oF.SelectedMask);
			}
			SaveOptionsAndViewList();
		}

		/// <summary>When the user presses the button, removes a file mask from the pattern of the selected category.</summary>
		private void buttonRemove_Click(object sender, EventArgs e)
		{
			// Does nothing when no item is selected or the item carries no Tag.
			if (listViewTypes.SelectedItems == null || listViewTypes.SelectedItems.Count < 1 || null == listViewTypes.SelectedItems[0].Tag) return;
			// X of the Tag is the category index set by ViewFileTypesList.
			int iCategory = ((Point)listViewTypes.SelectedItems[0].Tag).X;
			if (iCategory < 0 || iCategory >= m_oFileTypes.Count) return;
			// The item text is the mask itself, so the mask is removed by its string.
			m_oFileTypes[iCategory].MaskRemove(listViewTypes.SelectedItems[0].Text);
			SaveOptionsAndViewList();
		}

		/// <summary>When the user presses the button, restores the default list of file types.</summary>
		private void buttonRestore_Click(object sender, EventArgs e)
		{
			// When the default XML cannot be read, the list is emptied and saved empty.
			// ViewFileTypesList then sees no categories and tries the defaults again.
			if (!m_oFileTypes.FromXmlString(SE.Controls.Properties.Resources.DefaultSearchPatternsXML, false)) m_oFileTypes.Clear();
			SaveOptionsAndViewList();
		}

		/// <summary>Saves the options and then views the list of file types.</summary>
		private void SaveOptionsAndViewList()
		{
			SE.Classes.Options oOptions = SE.Explorer.Classes.Options.Main.GetOptions("KnownFileTypes");
			// When writing fails, the list is not rebuilt, so the view keeps the old items while
			// m_oFileTypes already holds the change.
			if (!m_oFileTypes.ToOptions(oOptions)) return;
			ViewFileTypesList();
		}

		/// <summary>Views the list of file types.</summary>
		private void ViewFileTypesList()
		{
			//reading and establishing icons for known file types
			SE.Classes.Options oOptions = SE.Explorer.Classes.Options.Main.GetOptions("KnownFileTypes");
			// Always reloads from the saved options. On a failed read or zero categories it falls
			// back to the default XML, and a failed parse leaves the list empty.
			if (!m_oFileTypes.FromOptions(oOptions, false) || m_oFileTypes.Count < 1)
			{
				if (!m_oFileTypes.FromXmlString(SE.Controls.Properties.Resources.DefaultSearchPatternsXML, false)) m_oFileTypes.Clear();
			}

			//setting up view
			int selectIndex = -1;
			// Remembers the selected position so the same slot can be reselected after the
			// rebuild.
			if (listViewTypes.SelectedIndices != null && listViewTypes.SelectedIndices.Count > 0) selectIndex = listViewTypes.SelectedIndices[0];
			listViewTypes.SuspendLayout();
			listViewTypes.Items.Clear();
			listViewTypes.Groups.Clear();
			listViewTypes.SmallImageList = SE.IO.Icons.List.Main.List16;
			//setting up view items and groups
			for (int i = 0; i < m_oFileTypes.Count; i++)
			{
				// One group per category, with the category name as its header.
				ListViewGroup lG = new ListViewGroup(m_oFileTypes[i].Name);
				listViewTypes.Groups.Add(lG);
				string[] extensions = m_oFileTypes[i].Mask.Split(new char[] { ';' });
				for (int j = 0; j < extensions.Length; j++)
				{
					if (null == extensions[j] || extensions[j].Length < 1) continue; //empty
					ListViewItem lI = new ListViewItem(extensions[j]);
					// Drops the first character before the icon lookup, e.g. "*.txt" is looked up
					// as ".txt".
					lI.ImageIndex = SE.IO.Icons.List.Main.FindByExtension(extensions[j].Substring(1, extensions[j].Length - 1)); //every extension starts with a '*'
					lI.Tag = new System.Drawing.Point(i, j);
					lG.Items.Add(lI);
					// The item goes both into its group, for the header, and into Items, which is
					// what the ListView displays.
					listViewTypes.Items.Add(lI);
				}//for
			}//for
			listViewTypes.ResumeLayout();
			//setup colums
			listViewTypes.Columns.Clear();
			listViewTypes.Columns.Add(new ColumnHeader(""));
			listViewTypes.Columns[0].Width = 85;
			listViewTypes.Sorting = SortOrder.None;
			//select item in list

			if (selectIndex < 0) selectIndex = 0;
				if (selectIndex >= listViewTypes.Items.Count) selectIndex = listViewTypes.Items.Count - 1;
			if (selectIndex >= 0 && selectIndex < listViewTypes.Items.Count)
			{
				listViewTypes.Items[selectIndex].Selected = true;
				listViewTypes.Items[selectIndex].EnsureVisible();
				listViewTypes.Focus();
			}
		}
	}//OptionsFileTypes
}//namespace
