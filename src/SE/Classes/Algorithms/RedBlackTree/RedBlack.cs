using System.Collections.Generic;

namespace SE.Classes.Algorithms.RedBlackTree
{
	/// <summary>
	/// An ordered store of data by long keys (a red-black tree); a key can hold several data.
	/// </summary>
	public class RedBlack
	{
		// Keys in descending order, so the first one is the largest
		private SortedDictionary<long, List<object>>	m_oTree		=	new SortedDictionary<long, List<object>>(Comparer<long>.Create(delegate(long nX, long nY) { return nY.CompareTo(nX); }));

		public void Clear()
		{
			m_oTree.Clear();
		}

		public void Add(long nKey, object oData)
		{
			List<object>	arrData;
			if(!m_oTree.TryGetValue(nKey, out arrData))
			{
				arrData		=	new List<object>();
				m_oTree.Add(nKey, arrData);
			}
			arrData.Add(oData);
		}

		// Number of keys held
		public int Size()
		{
			return m_oTree.Count;
		}

		// The largest key, null when empty
		public object GetMaxKey()
		{
			foreach(long nKey in m_oTree.Keys)
				return nKey;
			return null;
		}

		// The list of data at the key, null when the key isn't held
		public object GetData(long nKey)
		{
			List<object>	arrData;
			return m_oTree.TryGetValue(nKey, out arrData) ? arrData : null;
		}

		public void Remove(long nKey)
		{
			m_oTree.Remove(nKey);
		}
	}
}
