/*
 * Hosts a file list whose row drawing and extra key handling are handed to a view extender chosen
 * by the Type property. Each extender is created against this list and one shared PaintSettings
 * instance. It is refreshed right after creation and on every EndUpdate, and destroyed when Type
 * changes again. Rows are built by CreateItem, which tags each row with its source item and gives
 * files a regular font and other items a bold one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SE.IO;
using SE.IO.Items;
using SE.Explorer.Classes;
using SE.Explorer.Tabs.FileManager.Panels.List.Views;

namespace SE.Explorer.Tabs.FileManager.Panels.List
{
	public class ListViewFiles : ViewShellItems
	{
		#region Types

		private ViewTypes m_eType = ViewTypes.Unknown;

		private ViewBase m_oListExtender = null;

		/// <summary>
		/// The same instance is passed to every extender this list creates, and OptionsLoad updates
		/// it rather than replacing the field, so a later view switch still gets the loaded
		/// settings.
		/// </summary>
		private PaintSettings m_oPaintSettings = new PaintSettings();

		/// <summary>
		/// The font that the cached regular and bold fonts were built from; CreateItem compares it
		/// with Font to decide when to rebuild them.
		/// </summary>
		private Font m_oItemFontBase = null;
		private Font m_oRegularFont = null;
		private Font m_oBoldFont = null;

		/// <summary>
		/// Setting a new type destroys the old extender and then creates the one for that type.
		/// Unknown returns early and leaves no extender.
		/// </summary>
		public ViewTypes Type
		{
			set
			{
				if (value == m_eType)
					return;

				m_eType = value;

				if (m_oListExtender != null)
				{
					m_oListExtender.Destroy();
					m_oListExtender = null;
				}

				if (ViewTypes.Unknown == m_eType)
					return;
				else if (ViewTypes.ListNoIcons == m_eType)
					m_oListExtender = new ViewListNoIcons();
				else if (ViewTypes.ListWithIcons == m_eType)
					m_oListExtender = new ViewListWithIcons();
				else if (ViewTypes.ThumbnailsSmall == m_eType)
					m_oListExtender = new ViewThumbnailsSmall();
				else if (ViewTypes.ThumbnailsLarge == m_eType)
					m_oListExtender = new ViewThumbnailsLarge();
				else if(ViewTypes.DetailsSize == m_eType
					|| ViewTypes.DetailsSizeAndAttributes == m_eType)
				{
					ViewDetails oDetails = new ViewDetails();

					if(ViewTypes.DetailsSize == m_eType)
						oDetails.ViewType = ViewDetails.DetailsTypes.SizeOnly;
					else
						oDetails.ViewType = ViewDetails.DetailsTypes.SizeAndAttributes;

					m_oListExtender = oDetails;
				}
				else if(ViewTypes.TreeSimple == m_eType)
					m_oListExtender = new ViewTree();

				// Create is called before Update so the extender is attached to this list and its
				// paint settings when it first refreshes.
				m_oListExtender.Create(this, m_oPaintSettings);
				m_oListExtender.Update();
			}
			get { return m_eType; }
		}

		#endregion

		#region Constructor

		public ListViewFiles()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw 
				| ControlStyles.OptimizedDoubleBuffer, true);

			// The field starts as Unknown, so this assignment creates the extender for the
			// default view.
			Type = ViewTypes.ListWithIcons;
		}

		#endregion

		#region Events

		/// <summary>
		/// The extender's DrawItem reports whether it drew the row; when it did not, or there is no
		/// extender, DrawDefault makes the list draw it.
		/// </summary>
		protected override void OnDrawItem(DrawListViewItemEventArgs e)
		{
			base.OnDrawItem(e);

			bool bDoIt = false;

			if (m_oListExtender != null)
				bDoIt = m_oListExtender.DrawItem(e);

			if (!bDoIt)
				e.DrawDefault = true;
		}

		#endregion

		#region Update Count Settings

		public new void BeginUpdate()
		{
			base.BeginUpdate();
		}

		/// <summary>
		/// The extender is refreshed before the base EndUpdate, so its changes are made while
		/// redrawing is still held back.
		/// </summary>
		public new void EndUpdate()
		{
			if (m_oListExtender != null)
				m_oListExtender.Update();

			base.EndUpdate();
		}

		#endregion

		#region Create Item

		public ListViewItem CreateItem(ItemBase oItem)
		{
			ListViewItem lvi = new ListViewItem(oItem.Names.Label);

			// A reference comparison: the fonts are built on the first call and rebuilt only after
			// Font is set to another object.
			if (m_oItemFontBase != Font)
			{
				m_oItemFontBase = Font;
				m_oRegularFont = new Font(Font, System.Drawing.FontStyle.Regular);
				m_oBoldFont = new Font(Font, System.Drawing.FontStyle.Bold);
			}

			if (oItem.ItemType == ItemTypes.File)
				lvi.Font = m_oRegularFont;
			else
				lvi.Font = m_oBoldFont;

			lvi.Tag = oItem;

			return lvi;
		}
		
		#endregion

		#region KeyProcessing

		/// <summary>
		/// Type-to-select in the base class gets the first chance; only keys it leaves unhandled
		/// reach the extender, and with no extender they return false.
		/// </summary>
		public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
		{
			if (base.ProcessKeyDown(oEventArgs))
				return true;

			bool bSuccess = false;

			if (m_oListExtender != null)
				bSuccess = m_oListExtender.ProcessKeyDown(oEventArgs);

			return bSuccess;
		}

		#endregion

		#region Settings

		public void OptionsLoad(Options oOptions)
		{
			m_oPaintSettings.OptionsLoad(this, oOptions);
			// Repaints so the reloaded settings show at once.
			Invalidate();
		}

		#endregion
	}
}
