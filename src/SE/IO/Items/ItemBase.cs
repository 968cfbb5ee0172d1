/*
 * Base of every node of the item tree: its names, attributes, images, update state, children and
 * parent. Subclasses set the type and decide whether the node is a container, whether it still
 * exists and how Update reloads its children.
 */
using System;
using System.Drawing;

using SE.IO.Items.Info;

namespace SE.IO.Items
{
	public class ItemBase
	{
		protected ItemTypes			m_eItemType		= ItemTypes.Unknown;
		protected Items				m_oItems		= new Items();
		protected ItemBase			m_oParent		= null;

		private ItemNames			m_oNames		= new ItemNames();
		private ItemAttributes		m_oAttributes	= new ItemAttributes();
		private ItemImages			m_oImages		= new ItemImages();
		private ItemUpdates			m_oUpdates		= new ItemUpdates();

		public ItemBase()
		{
		}

		public ItemNames		Names		{ get { return m_oNames; } }
		public ItemAttributes	Attributes	{ get { return m_oAttributes; } }
		public ItemImages		Images		{ get { return m_oImages; } }
		public ItemUpdates		Updates		{ get { return m_oUpdates; } }
		public Items			Items		{ get { return m_oItems; } }
		public ItemTypes		ItemType	{ get { return m_eItemType; } }

		public ItemBase Parent
		{
			get { return m_oParent; }
			set { m_oParent = value; }
		}

		public virtual bool IsContainer	{ get { return false; } }
		public virtual bool IsValid		{ get { return true; } }

		public virtual string GetUri()
		{
			return Names.FullName;
		}

		/// <summary>
		/// Reloads the children; a node without children of its own has nothing to load.
		/// </summary>
		public virtual void Update()
		{
			Updates.End(UpdateTypes.None);
		}

		/// <summary>
		/// Takes the icons of the name's extension from the shared icon list, without reading the disk.
		/// </summary>
		public void UpdateIconFromFileName()
		{
			try
			{
				lock (SE.IO.Icons.List.Main)
				{
					int i = SE.IO.Icons.List.Main.FindByExtension(System.IO.Path.GetExtension(Names.Name));
					Image oSmall = null, oLarge = null;

					if (i >= 0 && SE.IO.Icons.List.Main.GetAt(i, ref oSmall, ref oLarge))
					{
						Images.SetImageSmall(oSmall);
						Images.SetImageLarge(oLarge);
					}
				}
			}
			catch { }
		}
	}
}
