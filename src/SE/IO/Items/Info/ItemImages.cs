/*
 * The images of an item: 16x16 and 32x32 icons and a thumbnail; null means not loaded yet.
 * Images handed in may be shared with the icon cache, so they are kept as given.
 */
using System.Drawing;

namespace SE.IO.Items.Info
{
	public class ItemImages
	{
		private Image m_oImage16 = null;
		private Image m_oImage32 = null;
		private Image m_oImage96 = null;

		public Image Image16 { get { return m_oImage16; } set { m_oImage16 = value; } }
		public Image Image32 { get { return m_oImage32; } set { m_oImage32 = value; } }
		public Image Image96 { get { return m_oImage96; } set { m_oImage96 = value; } }

		/// <summary>
		/// What a row draws: the small icon, else the large one.
		/// </summary>
		public Image Small { get { return (null != m_oImage16 ? m_oImage16 : m_oImage32); } }

		/// <summary>
		/// What a tile draws: the thumbnail, else the large icon.
		/// </summary>
		public Image Large { get { return (null != m_oImage96 ? m_oImage96 : m_oImage32); } }

		public void SetImageSmall(Image oImage)
		{
			m_oImage16 = oImage;
		}

		public void SetImageLarge(Image oImage)
		{
			m_oImage32 = oImage;
		}
	}
}
