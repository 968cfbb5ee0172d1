/*
 * UserControl that wraps a ViewImages view and forwards its selection, filter, key handling and
 * item queries. AddFile tries three loaders in turn (assembly resources, then icons, then a
 * thumbnail database) and stops at the first one the view accepts. Each loader swallows exceptions
 * and reports false. Loaded AssemblyResources objects stay in m_arCache until Clear releases them,
 * and ExportImagePng renders the selected item at its own size into a PNG file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using SE.Controls.ResourceBrowser.Classes.ResourcesNet;
using SE.Controls.ResourceBrowser.Classes.ResourcesExtractor;
using SE.Controls.ResourceBrowser.Classes.ResourcesThumbsDb.Structure;

namespace SE.Controls.ResourceBrowser
{
	// +------------------------------------------------------------------------
	// | ResourceBrowser
	// +------------------------------------------------------------------------

	public class ResourceBrowser : UserControl
	{
		// Events ---------------------------------------

		public event EventHandler SelectionChanged;

		// Components -----------------------------------

		private IContainer components = null;
		private SE.Controls.ResourceBrowser.Views.ViewImages viewImages1;

		// Members --------------------------------------

		private List<object>                m_arCache = new List<object>();

		// Constructor ----------------------------------

		public ResourceBrowser()
		{
			// Form initialization

			InitializeComponent();

			// Events

			viewImages1.SelectionChanged += new EventHandler( viewImages1_SelectionChanged );
		}

		// Dispose :
		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		// InitializeComponent :
		private void InitializeComponent()
		{
			this.viewImages1 = new SE.Controls.ResourceBrowser.Views.ViewImages();
			this.SuspendLayout();
			// 
			// viewImages1
			// 
			this.viewImages1.Anchor = ( (AnchorStyles)( AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right ) );
			this.viewImages1.AutoScroll = true;
			this.viewImages1.Font = new System.Drawing.Font( "Tahoma", 7F );
			this.viewImages1.Location = new System.Drawing.Point( 1, 1 );
			this.viewImages1.Name = "viewImages1";
			this.viewImages1.SelectedIndex = -1;
			this.viewImages1.Size = new System.Drawing.Size( 503, 450 );
			this.viewImages1.TabIndex = 0;
			this.viewImages1.ViewFilter = SE.Controls.ResourceBrowser.Views.ViewImages.Filter.ShowAll;
			// 
			// ResourceBrowser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.viewImages1 );
			this.Name = "ResourceBrowser";
			this.Size = new System.Drawing.Size( 505, 452 );
			this.ResumeLayout( false );
		}

		/// <summary>
		/// Forces the view to redo its layout whenever the control is resized.
		/// </summary>
		protected override void OnSizeChanged( EventArgs e )
		{
			// Call base class

			base.OnSizeChanged( e );

			// Update layout

			viewImages1.PerformLayout();
		}

		/// <summary>
		/// The event is re-raised with this control as sender and null arguments, and only if
		/// something subscribed.
		/// </summary>
		private void viewImages1_SelectionChanged( object sender, EventArgs e )
		{
			// Verify

			if( null == SelectionChanged ) return;

			// Send event

			SelectionChanged( this, null );
		}

		public SE.Controls.ResourceBrowser.Views.ViewImages.Filter ViewFilter
		{
			get { return viewImages1.ViewFilter; }
			set { viewImages1.ViewFilter = value; }
		}

		public SE.Controls.ResourceBrowser.Views.ViewImage SelectedItem
		{
			get { return viewImages1.SelectedItem; }
		}

		public int SelectedIndex
		{
			get { return viewImages1.SelectedIndex; }
		}

		public int ItemsCount
		{
			get { return viewImages1.ItemsCount; }
		}

		public bool IsFocused
		{
			// The getter is true when either this control or the view has focus; the setter
			// ignores the value and always focuses the view.
			get { return Focused || viewImages1.IsFocused; }
			set { viewImages1.Focus(); }
		}

		/// <summary>
		/// The order matters: the first loader that succeeds ends the chain, and false means no
		/// loader took the file.
		/// </summary>
		public bool AddFile( string sFilePath )
		{
			if( OpenResourcesNet( sFilePath ) == true ) return true;
			if( OpenIconExtractor( sFilePath ) == true ) return true;
			if( OpenThumbsDb( sFilePath ) == true ) return true;
			return false;
		}

		/// <summary>
		/// Each cached AssemblyResources object is cleared before the cache is emptied; the method
		/// always returns true.
		/// </summary>
		public bool Clear()
		{
			viewImages1.Clear();
			for( int iIndex = 0; iIndex < m_arCache.Count; iIndex++ )
			{
				if( m_arCache[ iIndex ] is AssemblyResources ) ( m_arCache[ iIndex ] as AssemblyResources ).Clear();
			}
			m_arCache.Clear();
			return true;
		}

		public bool ProcessKeyDown( KeyEventArgs oEventArgs )
		{
			return viewImages1.ProcessKeyDown( oEventArgs );
		}

		public List<string> GetAllItems()
		{
			return viewImages1.GetAllItems();
		}

		/// <summary>
		/// Resources are cached only if the view accepted them; otherwise they are dropped and
		/// false is returned.
		/// </summary>
		private bool OpenResourcesNet( string strFullName )
		{
			try
			{
				AssemblyResources oResources = new AssemblyResources();
				if( oResources.FromAssembly( strFullName, true ) == false ) return false;
				if( viewImages1.FromResourcesList( strFullName, oResources.Resources, false ) == true ) { m_arCache.Add( oResources ); return true; }
			}
			catch{}
			return false;
		}

		/// <summary>
		/// Files ending in ".ico" (any case) are loaded directly; other files go through
		/// IconExtractor. Each icon is split into its images and then disposed, and the view's
		/// answer decides the result, even when the list is empty.
		/// </summary>
		private bool OpenIconExtractor( string strFullName )
		{
			try
			{
				List<Icon> arIcons;
				arIcons = new List<Icon>();
				if( strFullName.ToLower().EndsWith( ".ico" ) )
				{
					arIcons.Add( new Icon( strFullName ) );
				}
				else
				{
					IconExtractor oIconExtractor = new IconExtractor( strFullName );
					for( int iIndex = 0; iIndex < oIconExtractor.IconCount; iIndex++ ) arIcons.Add( oIconExtractor.GetIcon( iIndex ) );
				}
					List<Icon> arSplitIcons = new List<Icon>();
					if( arIcons.Count > 0 )
					{
						for( int iIconIndex = 0; iIconIndex < arIcons.Count; iIconIndex++ )
						{
							arSplitIcons.AddRange( IconExtractor.SplitIcon( arIcons[iIconIndex] ) );
							arIcons[iIconIndex].Dispose();
							GC.SuppressFinalize( arIcons[iIconIndex] );
						}
					}
					arIcons.Clear();
					return viewImages1.FromIconsList( strFullName, arSplitIcons, false );
			}
			catch{}
			return false;
		}

		/// <summary>
		/// Returns false when the file yields no thumbnail names; otherwise each image is loaded in
		/// name order.
		/// </summary>
		private bool OpenThumbsDb( string strFullName )
		{
			try
			{
				ThumbDB oThumbDB = new ThumbDB( strFullName );
				string [] arThumbs = oThumbDB.GetThumbfiles();
				if( null == arThumbs || arThumbs.Length < 1 ) return false;
				List<Image> arImages = new List<Image>();
				for( int iIndex = 0; iIndex < arThumbs.Length; iIndex++ )
					arImages.Add( oThumbDB.GetThumbnailImage( arThumbs[iIndex] ) );
				return viewImages1.FromImagesList( strFullName, arImages, false );
			}
			catch{}
			return false;
		}

		/// <summary>
		/// Returns false when nothing is selected, when the item has zero size, or on any
		/// exception. The canvas is cleared to transparent so areas the item does not draw stay
		/// transparent in the PNG.
		/// </summary>
		public bool ExportImagePng( string strFilePath )
		{
			try
			{
				if( null == viewImages1.SelectedItem ) return false;

				Size oSize = viewImages1.SelectedItem.Item.GetSize();
				if( oSize.Width < 1 || oSize.Height < 1 ) return false;

				using( Bitmap oNewImage = new Bitmap( oSize.Width, oSize.Height ) )
				{
					using( Graphics oGraphics = Graphics.FromImage( oNewImage ) )
					{
						oGraphics.Clear( Color.Transparent );
						viewImages1.SelectedItem.Item.DrawImage( oGraphics, 0, 0, oSize.Width, oSize.Height );
					}

					oNewImage.Save( strFilePath, System.Drawing.Imaging.ImageFormat.Png );
					return true;
				}
			}
			catch{}
			return false;
		}
	}
}
