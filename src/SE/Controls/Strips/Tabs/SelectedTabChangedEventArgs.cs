using System;
using System.Windows.Forms;
using SE.Explorer.Classes;
using SE.Controls.Strips.Tabs;

namespace SE.Controls.Strips.Tabs
{
	/// <summary>
	/// Provides data for SelectedTabChanged event.
	/// </summary>
	public class SelectedTabChangedEventArgs : EventArgs
	{
		#region Public data

		/// <summary>
		/// Provides access to the <see cref="TabStripButton"/> which
		/// represents the newly selected tab.
		/// </summary>
		public readonly TabStripButton SelectedTab;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="tab"><see cref="TabStripButton"/> which
		/// represents the newly selected tab.</param>
		public SelectedTabChangedEventArgs( TabStripButton tab )
		{
			this.SelectedTab = tab;
		}

		#endregion
	}
}
