/*
 * A WebBrowser subclass whose handle-creation override only calls the base.
 */
using System;
using System.Windows.Forms;

namespace SE.Controls
{
	public class WebControlView : System.Windows.Forms.WebBrowser
	{
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
		}
	}
}
