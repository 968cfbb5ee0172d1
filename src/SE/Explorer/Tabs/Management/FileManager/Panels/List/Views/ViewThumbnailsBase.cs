/*
 * Owner-drawn thumbnail rendering for a ViewShellItems list view. DrawItem paints each item in
 * layers: background, highlight or focus frame, the large image scaled into the tile, the name at
 * the bottom, and then a translucent tint for marked items. The small and large variants differ
 * only in tile size and margin, which they set in Create.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.List.Views
{
	/// <summary>
	/// Standard thumbnails
	/// </summary>
	public class ViewThumbnailsBase : ViewUpdateImages
	{
		#region Member variables
		/// <summary>
		/// Inner padding around the image area. Create in the subclasses overrides this default.
		/// </summary>
		protected int m_nMarginSize = 6;
		#endregion

		#region Construction, initialization and disposing
		public ViewThumbnailsBase()
			: base()
		{
			m_bCheckImages16 = false;
			m_bCheckImages96 = true;
		}
		#endregion

		#region "Sub" methods
		/// <summary>
		/// Returns false without drawing when the item has no ItemBase tag or the view is not
		/// valid. The marked-item tint is painted last, so it lies over both the image and the
		/// text.
		/// </summary>
		public override bool DrawItem( DrawListViewItemEventArgs e )
		{
			if ( e.Item == null || null == e.Item.Tag )
				return false;
			IO.Items.ItemBase oItemInfo = e.Item.Tag as IO.Items.ItemBase;
			if ( null == oItemInfo )
				return false;
			if ( !IsValid )
				return false;
			// Draw background
			DrawItemBackground( e );

			// Draw hilighted background
			DrawItemHilight( e );

			// Draw icon
			DrawItemImage( e, oItemInfo );

			// Draw text
			DrawItemText( e, oItemInfo );

			// draw selection
			DrawItemSelection( e, oItemInfo );
			return true;
		}

		protected void DrawItemBackground( DrawListViewItemEventArgs e )
		{
			e.DrawBackground();
		}

		protected void DrawItemHilight( DrawListViewItemEventArgs e )
		{
			if ( e.Item.Selected )
			{
				// A selected item uses the active highlight brush only while the list view has
				// focus; otherwise it uses the inactive brush.
				if ( m_oBaseView.Focused )
					e.Graphics.FillRectangle( m_oPaintSettings.BrushItemHighlight, e.Bounds );
				else
					e.Graphics.FillRectangle( m_oPaintSettings.BrushItemInactive, e.Bounds );
			}
			if ( e.Item.Focused )
				e.Graphics.DrawRectangle( m_oPaintSettings.PenItemFocused, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height - 1 );
		}

		protected void DrawItemImage( DrawListViewItemEventArgs e, IO.Items.ItemBase oItem )
		{
			// The parent-folder entry gets no image.
			if ( e.Item.Text == ".." )
				return;
			Image oImage = oItem.Images.Large;
			if ( null == oImage )
				return;
			// The image area is the bounds minus the margin on each side, minus 17 pixels kept for
			// the text line. Example with a 96x96 tile and margin 6: the area is 84x67. A 128x64
			// image gives scale min(0.656, 1.047) = 0.656, so it is drawn at 84x42, offset 6 from
			// the left and 18 from the top.
			Size oSize = new Size( e.Bounds.Width - 2 * m_nMarginSize, e.Bounds.Height - 2 * m_nMarginSize - 17 );
			double nScale = Math.Min( (double)oSize.Width / (double)oImage.Width, (double)oSize.Height / (double)oImage.Height );
			// The scale is capped at 1, so images smaller than the area are centered at their
			// natural size and not enlarged.
			nScale = Math.Min( 1, nScale );
			int nWidth = (int)( nScale * oImage.Width );
			int nHeight = (int)( nScale * oImage.Height );
			int nLeft = e.Bounds.Left + m_nMarginSize + ( oSize.Width - nWidth ) / 2;
			int nTop = e.Bounds.Top + m_nMarginSize + ( oSize.Height - nHeight ) / 2;
			e.Graphics.DrawImage( oImage, nLeft, nTop, nWidth, nHeight );
		}

		protected void DrawItemText( DrawListViewItemEventArgs e, IO.Items.ItemBase oItem )
		{
			StringFormat fmt = new StringFormat();
			fmt.Alignment = StringAlignment.Center;
			fmt.LineAlignment = StringAlignment.Far;
			fmt.Trimming = StringTrimming.EllipsisCharacter;
			fmt.FormatFlags = StringFormatFlags.NoWrap;
			// Marked items take precedence. Unselected rows use the file or folder brush, and
			// selected rows in a focused view use the highlight text brush. Only a selected row in
			// an unfocused view is left null and falls back to BrushItemText.
			Brush oBrush = null;
			if ( oItem.ItemType == IO.ItemTypes.File )
			{
				if ( oItem.Attributes.Selected )
					oBrush = m_oPaintSettings.BrushFileSelected;
				else
					if ( !e.Item.Selected )
						oBrush = m_oPaintSettings.BrushFile;
					else
						if ( m_oBaseView.Focused )
							oBrush = m_oPaintSettings.BrushItemHighlightText;
			}
			else
			{
				if ( oItem.Attributes.Selected )
					oBrush = m_oPaintSettings.BrushFolderSelected;
				else
					if ( !e.Item.Selected )
						oBrush = m_oPaintSettings.BrushFolder;
					else
						if ( m_oBaseView.Focused )
							oBrush = m_oPaintSettings.BrushItemHighlightText;
			}
			if ( null == oBrush )
				oBrush = m_oPaintSettings.BrushItemText;
			e.Graphics.DrawString( e.Item.Text, e.Item.Font, oBrush, e.Bounds, fmt );
			fmt.Dispose();
		}

		protected void DrawItemSelection( DrawListViewItemEventArgs e, IO.Items.ItemBase oItem )
		{
			if ( oItem.Attributes.Selected )
			{
				if ( oItem.ItemType == IO.ItemTypes.File )
					e.Graphics.FillRectangle( m_oPaintSettings.BrushFileSelectedTransparent, e.Bounds );
				else
					e.Graphics.FillRectangle( m_oPaintSettings.BrushFolderSelectedTransparent, e.Bounds );
			}
		}
		#endregion
	}

	/// <summary>
	/// Standard thumbnails
	/// </summary>
	public class ViewThumbnailsSmall : ViewThumbnailsBase
	{
		#region "Sub" methods
		/// <summary>
		/// Returns false and leaves the view unchanged if base creation fails. Otherwise it sets a
		/// 64x64 tile with a 2-pixel margin, giving an image area of 60x43.
		/// </summary>
		public override bool Create( ViewShellItems oBaseView, PaintSettings oPaintSettings )
		{
			if ( !base.Create( oBaseView, oPaintSettings ) )
				return false;
			m_nMarginSize = 2;
			m_oBaseView.BeginUpdate();
			m_oBaseView.SuspendLayout();
			m_oBaseView.View = System.Windows.Forms.View.SmallIcon;
			m_oBaseView.TileSize = new Size( 64, 64 );
			m_oBaseView.View = System.Windows.Forms.View.Tile;
			m_oBaseView.ResumeLayout();
			m_oBaseView.EndUpdate();
			return true;
		}
		#endregion
	}

	/// <summary>
	/// Standard thumbnails
	/// </summary>
	public class ViewThumbnailsLarge : ViewThumbnailsBase
	{
		#region "Sub" methods
		/// <summary>
		/// Same as the small variant but with a 96x96 tile and a 6-pixel margin.
		/// </summary>
		public override bool Create( ViewShellItems oBaseView, PaintSettings oPaintSettings )
		{
			if ( !base.Create( oBaseView, oPaintSettings ) )
				return false;
			m_nMarginSize = 6;
			m_oBaseView.BeginUpdate();
			m_oBaseView.SuspendLayout();
			m_oBaseView.View = System.Windows.Forms.View.SmallIcon;
			m_oBaseView.TileSize = new Size( 96, 96 );
			m_oBaseView.View = System.Windows.Forms.View.Tile;
			m_oBaseView.ResumeLayout();
			m_oBaseView.EndUpdate();
			return true;
		}
		#endregion
	}
}
