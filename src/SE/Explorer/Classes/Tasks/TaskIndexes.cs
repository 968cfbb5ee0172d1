/*
 * Holds a list of integer indexes, such as the failed operations of a task, and stores them in
 * Options as a single "TaskIndexes" value joined with "|". Example: 2 and 5 are written as "2|5".
 * Invariant formatting keeps the text independent of culture.
 */
namespace SE.Explorer.Classes.Tasks
{

	using System;
	using System.Globalization;
	using System.Collections.Generic;

	using SE.Classes;

	public class TaskIndexes : List<int>
	{
		public bool FromOptions(SE.Classes.Options oOptions)
		{
			if (null == oOptions) return false;

			Clear();
			string strIndexes = oOptions.GetValue("TaskIndexes", "");
			if (strIndexes == null || strIndexes.Length < 1) return true;

			string[] arrIndexes = strIndexes.Split('|');
			if (arrIndexes == null || arrIndexes.Length < 1) return true;
			for (int nItem = 0; nItem < arrIndexes.Length; ++nItem)
			{
				int nIndex = 0;
				// Pieces that are not integers, including empty ones, are skipped instead of
				// failing the load.
				if (System.Int32.TryParse(arrIndexes[nItem], NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out nIndex)) this.Add(nIndex);
			}

			return true;
		}
		public bool ToOptions(SE.Classes.Options oOptions)
		{
			if (null == oOptions) return false;

			string strIndexes = "";
			for (int nIndex = 0; nIndex < Count; ++nIndex)
			{
				if (nIndex > 0) strIndexes += "|";
				strIndexes += this[nIndex].ToString(NumberFormatInfo.InvariantInfo);
			}

			oOptions.SetValue("TaskIndexes", strIndexes);
			return true;
		}


	}
}
