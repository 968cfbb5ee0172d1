/*
 * An HTML viewer tab that wraps a WebControl. Open accepts an empty string for a built-in HTML
 * page, a local file path, or an absolute URI, and sets the view name and full name that the base
 * class uses for the title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.View.Html
{
	public partial class ViewHtml : ExplorerWindowFileViewBase
	{
		#region Construction
		public ViewHtml()
		{
			InitializeComponent();
		}
		#endregion

		#region Properties
		public override System.Drawing.Image TitleImage
		{
			get
			{
				// The icon is returned only for the built-in page, whose name is set to exactly
				// "Web Browser" by Open.
				if ( String.Compare( m_strViewName, "Web Browser" ) == 0 )
					return m_oTitleBitmap;
				else
					return null;
			}
		}
		#endregion

		#region Operating
		public override bool Open( string strFullName )
		{
			try
			{
				// An empty input shows an inline HTML list of links instead of navigating.
				if ( strFullName.Length < 1 )
				{
					m_strViewName = "Web Browser";
					m_strViewFullName = "Web Browser";

					string strHtml = "";
					strHtml += "<font face=\"Tahoma\" style=\"font-size: 12px;\">";
					strHtml += "VENDOR.EXAMPLE products:<ul>";
					strHtml += "<li><a href=\"http://www.vendor.example/Explorer.aspx\">MELSALIO-Explorer</a> - Free portable file manager for Windows</li>";
					strHtml += "<li><a href=\"http://www.vendor.example/ScreenSavers.aspx\">MELSALIO-ScreenSavers</a> - Free screensavers collection: kaleidoscope, fractals, trees, snowfall, clock, etc.</li>";
					strHtml += "<li><a href=\"http://www.vendor.example/RssTools.aspx\">MELSALIO-RssTools</a> - Free and handy RSS reader and editor</li>";
					strHtml += "</ul>";
					strHtml += "</font>";

					webControl1.ExecuteSetHtml( strHtml );
					return true;
				}
				if ( System.IO.File.Exists( strFullName ) )
				{
					m_strViewName = System.IO.Path.GetFileName( strFullName );
					m_strViewFullName = strFullName;
					return webControl1.ExecuteNavigate( strFullName );
				}
				if ( strFullName.StartsWith( "www.", StringComparison.InvariantCultureIgnoreCase ) )
					strFullName = "http://" + strFullName;
				Uri oUri = new Uri( strFullName, UriKind.Absolute );
				m_strViewFullName = oUri.AbsoluteUri;
				// The name is the host when there is one, otherwise the last path segment. If the
				// name is still empty after that, the raw input is used.
				if ( oUri.Host.Length > 0 )
					m_strViewName = oUri.Host;
				else
				{
					if ( oUri.Segments != null && oUri.Segments.Length > 0 )
						m_strViewName = oUri.Segments[ oUri.Segments.Length - 1 ];
					if ( m_strViewName.Length < 1 )
						m_strViewName = strFullName;
				}
				return webControl1.ExecuteNavigate( strFullName );
			}
			catch
			{
			}
			return false;
		}
		#endregion

		#region Overrided methods
		protected override void Dispose( bool disposing )
		{
			if (disposing && ( components != null ))
			{
				components.Dispose();
			}
			// The title bitmap is disposed together with the control.
			if ( disposing && m_oTitleBitmap != null )
				m_oTitleBitmap.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Members variables
		Bitmap m_oTitleBitmap = SE.Controls.Properties.Resources.Internet;
		#endregion
	}
}
