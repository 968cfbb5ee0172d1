/*
 * The names of an item: its full path, its last segment and the text shown for it.
 */
namespace SE.IO.Items.Info
{
	public class ItemNames
	{
		private string m_strFullName	= "";
		private string m_strName		= "";
		private string m_strLabel		= "";

		public string FullName
		{
			get { return m_strFullName; }
			set { m_strFullName = (null == value ? "" : value); }
		}

		public string Name
		{
			get { return m_strName; }
			set { m_strName = (null == value ? "" : value); }
		}

		/// <summary>
		/// The shown text; an item without a label of its own shows its name.
		/// </summary>
		public string Label
		{
			get { return (m_strLabel.Length > 0 ? m_strLabel : m_strName); }
			set { m_strLabel = (null == value ? "" : value); }
		}
	}
}
