/*
 * Hosts the file list and hands layout, owner drawing and extra key handling to a view object
 * chosen by Type. Each view is created on this control with one shared PaintSettings instance,
 * which OptionsLoad refreshes, so the settings survive view switches. Callers refresh through
 * EndUpdate(types) and ItemsClear so that the active view updates with the items. Items built by
 * CreateItem carry their ItemBase in Tag, which SetItemFont reads to show non-file items in bold.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SE.Imports;
using SE.IO.Items;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.List
{
	public class ListViewFiles : SE.Explorer.Tabs.Management.FileManager.Panels.List.Views.ViewShellItems
	{
		private Views.PaintSettings m_oPaintSettings = new Views.PaintSettings();
		private bool m_bShowFoldersBold = false;
		private Font m_oItemFontBase = null;
		private Font m_oRegularFont = null;
		private Font m_oBoldFont = null;

		private ViewTypes m_eType = ViewTypes.Unknown;
		private Views.ViewBase m_oListExtender = null;

		public ViewTypes Type
		{
			set
			{
				// Setting the current type again does nothing. Otherwise the old view is destroyed
				// before a new one is created, and Unknown stops right after that destroy.
				if(value != m_eType)
				{
					m_eType = value;

					if(null != m_oListExtender)
					{
						m_oListExtender.Destroy();
						m_oListExtender = null;
					}

					if(ViewTypes.Unknown == m_eType)
					{
						return;
					}

					if(ViewTypes.ListNoIcons == m_eType)
					{
						m_oListExtender = new Views.ViewListNoIcons();
					}
					else if(ViewTypes.ListWithIcons == m_eType)
					{
						m_oListExtender = new Views.ViewListWithIcons();
					}
					else if(ViewTypes.ThumbnailsSmall == m_eType)
					{
						m_oListExtender = new Views.ViewThumbnailsSmall();
					}
					else if(ViewTypes.ThumbnailsLarge == m_eType)
					{
						m_oListExtender = new Views.ViewThumbnailsLarge();
					}
					else if(ViewTypes.DetailsNameAndIconOnly == m_eType ||
							ViewTypes.DetailsSize == m_eType || 
							ViewTypes.DetailsSizeAndAttributes == m_eType ||
							ViewTypes.DetailsSizeAndAttributesAndModified == m_eType ||
							ViewTypes.DetailsFull == m_eType)
					{
						// Detail variants share ViewDetails and differ only in column flags; for
						// example, DetailsSizeAndAttributes gives Name | Size | Attributes.
						Views.ViewDetails oViewDetails = new Views.ViewDetails();

						if(ViewTypes.DetailsSize == m_eType)
						{
							oViewDetails.ViewType = Views.ViewDetails.DetailsTypes.Name | Views.ViewDetails.DetailsTypes.Size;
						}
						else if(ViewTypes.DetailsSizeAndAttributes == m_eType)
						{
							oViewDetails.ViewType = Views.ViewDetails.DetailsTypes.Name | Views.ViewDetails.DetailsTypes.Size | Views.ViewDetails.DetailsTypes.Attributes;
						}
						else if(ViewTypes.DetailsSizeAndAttributesAndModified == m_eType)
						{
							oViewDetails.ViewType = Views.ViewDetails.DetailsTypes.Name | Views.ViewDetails.DetailsTypes.Size | Views.ViewDetails.DetailsTypes.Attributes | Views.ViewDetails.DetailsTypes.DateModified;
						}
						else if(ViewTypes.DetailsFull == m_eType)
						{
							oViewDetails.ViewType = Views.ViewDetails.DetailsTypes.Name | Views.ViewDetails.DetailsTypes.Size | Views.ViewDetails.DetailsTypes.Attributes | Views.ViewDetails.DetailsTypes.DateModified | Views.ViewDetails.DetailsTypes.Folder;
						}
						else if(ViewTypes.DetailsNameAndIconOnly == m_eType)
						{
							oViewDetails.ViewType = Views.ViewDetails.DetailsTypes.Name;
						}
						
						m_oListExtender = oViewDetails;
					}
					else if(ViewTypes.TreeSimple == m_eType)
					{
						m_oListExtender = new Views.ViewTree();
					}
					else if(ViewTypes.Standard == m_eType)
					{
						m_oListExtender = new Views.ViewStandard();
					}

					// Images are reloaded only after Create has attached the view to this control
					// and to the shared paint settings.
					m_oListExtender.Create(this, m_oPaintSettings);
					m_oListExtender.Update(Views.ViewBase.UpdateTypes.ReloadImages);
				}
			}
			get
			{
				return m_eType;
			}
		}

		public ListViewFiles()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);//is default, but should be enabled to recalculate icon coordinats when changing view
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);//double buffer - to improve painting performance

			// Because m_eType starts as Unknown, this runs the full setter, so a view exists from
			// construction on.
			Type = ViewTypes.Standard;
		}

		protected override void OnDrawItem(System.Windows.Forms.DrawListViewItemEventArgs e)
		{
			base.OnDrawItem (e);

			bool bHandled = false;
			if(null != m_oListExtender)
			{
				bHandled = m_oListExtender.DrawItem(e);
			}

			// With no view, or when the view does not handle the item, the stock ListView painting
			// is used; sub-items and headers below follow the same rule.
			if(!bHandled)
			{
				e.DrawDefault = true;
			}
		}

		protected override void OnDrawSubItem(System.Windows.Forms.DrawListViewSubItemEventArgs e)
		{
			base.OnDrawSubItem (e);

			bool bHandled = false;
			if(null != m_oListExtender)
			{
				bHandled = m_oListExtender.DrawSubItem(e);
			}

			if(!bHandled)
			{
				e.DrawDefault = true;
			}
		}

		protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
		{
			base.OnDrawColumnHeader (e);

			bool bHandled = false;
			if(null != m_oListExtender)
			{
				bHandled = m_oListExtender.DrawColumnHeader(e);
			}

			if(!bHandled)
			{
				e.DrawDefault = true;
			}
		}

		public void EndUpdate(Views.ViewBase.UpdateTypes eUpdateTypes)//we have to use this for update calls
		{
			if(null != m_oListExtender)
			{
				// The view updates before base.EndUpdate resumes painting, so the list redraws
				// once with its changes.
				m_oListExtender.Update(eUpdateTypes);
			}

			base.EndUpdate();
		}

		public void ItemsClear()//we have to use this because of better performance, if items deleted we can execute clear imediate
		{
			this.Items.Clear();
			// After a clear the view gets a full update, sorting included, rather than a partial
			// one.
			if(null != m_oListExtender)
				m_oListExtender.Update(Views.ViewBase.UpdateTypes.All);//update also sorting
		}

		public void Destroy()
		{
			if(null != m_oListExtender)
			{
				m_oListExtender.Destroy();
			}
		}

		public ListViewItem CreateItem(ItemBase oItem)
		{
			ListViewItem oListItem = new ListViewItem(oItem.Names.Label);

			oListItem.Tag = oItem;

			this.SetItemFont(oListItem);

			return oListItem;
		}

		public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
		{
			// The base returns false, so the active view alone decides whether the key was
			// handled.
			if(base.ProcessKeyDown(oEventArgs)) return true;

			bool bHandeled = false;

			if(null != m_oListExtender)
			{
				bHandeled = m_oListExtender.ProcessKeyDown(oEventArgs);
			}

			return bHandeled;
		}

		public void OptionsLoad(SE.Explorer.Classes.Options oOptions)
		{
			m_oPaintSettings.OptionsLoad(this, oOptions);

			// The bold setting is read from the static Options.Main, not from oOptions. Fonts are
			// reapplied to every item only when that setting changed, while Invalidate always
			// repaints with the reloaded paint settings.
			if(m_bShowFoldersBold != Explorer.Classes.Options.Main.FileManagerFoldersBold)
			{
				m_bShowFoldersBold = Explorer.Classes.Options.Main.FileManagerFoldersBold;

				for(int nIndex = 0; nIndex < this.Items.Count; nIndex++)
				{
					this.SetItemFont(this.Items[nIndex]);
				}
			}

			this.Invalidate();
		}

		/// <summary>
		/// Changes the item font to normal or bold if it's a directory and options requests it.
		/// </summary>
		/// <param name="oListItem"></param>
		private void SetItemFont(ListViewItem oListItem)
		{
			// Items without a Tag keep their current font.
			if(oListItem == null || null == oListItem.Tag)
			{
				return;
			}
            
			if(!m_bShowFoldersBold)
			{
				oListItem.Font = this.Font;
			}
			else
			{
				try
				{
					// Every item type other than File turns bold. A Tag that is not an ItemBase
					// gives null here, and the exception is swallowed, leaving the font as it was.
					ItemBase oFileItem = oListItem.Tag as ItemBase;

					if(m_oItemFontBase != this.Font)
					{
						m_oItemFontBase = this.Font;
						m_oRegularFont = new Font(this.Font, FontStyle.Regular);
						m_oBoldFont = new Font(this.Font, FontStyle.Bold);
					}

					if(oFileItem.ItemType == SE.IO.ItemTypes.File)
					{
						oListItem.Font = m_oRegularFont;
					}
					else
					{
						oListItem.Font = m_oBoldFont;
					}
				}
				catch{}
			}
		}
	}
}
