using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SE.IO.Icons
{
	/// <summary>
	/// The shared lists of file type icons (small and large), one entry per extension.
	/// </summary>
	public class List
	{
		private static List				m_oMain			=	new List();

		private ImageList				m_oList16		=	new ImageList();
		private ImageList				m_oList32		=	new ImageList();
		// The index of each extension's icon, -1 when the shell has none
		private Dictionary<string, int>	m_oExtensions	=	new Dictionary<string, int>();

		public static List Main
		{
			get { return m_oMain; }
		}

		public ImageList List16
		{
			get { return m_oList16; }
		}

		public List()
		{
			m_oList16.ColorDepth	=	ColorDepth.Depth32Bit;
			m_oList16.ImageSize		=	new Size(16, 16);
			m_oList32.ColorDepth	=	ColorDepth.Depth32Bit;
			m_oList32.ImageSize		=	new Size(32, 32);
		}

		// Gets the index of the icon for an extension (".txt"), -1 if there is none
		public int FindByExtension(string strExtension)
		{
			string	strKey	=	strExtension.ToLowerInvariant();
			int		nIndex	=	-1;
			if(m_oExtensions.TryGetValue(strKey, out nIndex))
				return nIndex;

			Bitmap	oSmall	=	IconReader.GetBitmap("file" + strKey, Shell32.FILE_ATTRIBUTE_NORMAL, IconReader.IconSize.Small);
			Bitmap	oLarge	=	IconReader.GetBitmap("file" + strKey, Shell32.FILE_ATTRIBUTE_NORMAL, IconReader.IconSize.Large);
			nIndex	=	-1;
			if(oSmall != null && oLarge != null)
			{
				m_oList16.Images.Add(oSmall);
				m_oList32.Images.Add(oLarge);
				nIndex	=	m_oList16.Images.Count - 1;
			}
			m_oExtensions[strKey]	=	nIndex;
			return nIndex;
		}

		// Gets the index of the icon for a file's type
		public int FindByPath(string strPath)
		{
			return FindByExtension(Path.GetExtension(strPath));
		}

		public Image GetAt(int nIndex, bool bSmall)
		{
			ImageList	oList	=	bSmall ? m_oList16 : m_oList32;
			if(nIndex < 0 || nIndex >= oList.Images.Count)
				return null;
			return oList.Images[nIndex];
		}

		public bool GetAt(int nIndex, ref Image oSmall, ref Image oLarge)
		{
			oSmall	=	GetAt(nIndex, true);
			oLarge	=	GetAt(nIndex, false);
			return oSmall != null && oLarge != null;
		}
	}
}
