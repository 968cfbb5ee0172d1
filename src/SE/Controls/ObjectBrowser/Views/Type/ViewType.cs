using System.Windows.Forms;

namespace SE.Controls.ObjectBrowser.Views.Type
{
	/// <summary>
	/// The type pane of the object browser: the type's members above, the selected member's signature below.
	/// </summary>
	public class ViewType : UserControl
	{
		private SE.Controls.SplitContainer splitContainer1 = new SE.Controls.SplitContainer();
		private ViewTypeMethods viewTypeMethods1 = new ViewTypeMethods();
		private ViewMethodInfo viewMethodInfo1 = new ViewMethodInfo();

		public ViewType()
		{
			splitContainer1.Dock = DockStyle.Fill;
			splitContainer1.Orientation = Orientation.Horizontal;
			viewTypeMethods1.Dock = DockStyle.Fill;
			viewMethodInfo1.Dock = DockStyle.Fill;
			splitContainer1.Panel1.Controls.Add(viewTypeMethods1);
			splitContainer1.Panel2.Controls.Add(viewMethodInfo1);
			Controls.Add(splitContainer1);

			viewTypeMethods1.SelectedItemChanged += delegate(object sender, System.EventArgs e) { viewMethodInfo1.SetInfo(sender); };
		}

		public void SetImageList(ImageList oImageList)
		{
			viewTypeMethods1.SetImageList(oImageList);
		}

		public bool SetType(System.Type oType)
		{
			return viewTypeMethods1.SetType(oType);
		}
	}
}
