using System;
using System.IO;

namespace SE.Classes.Strings
{
	/// <summary>
	/// String helpers.
	/// </summary>
	public class Utils
	{
		// Shortens a path to at most nMaxChars characters: its first nFirstParts parts, "...", and as many
		// of its last parts as fit; "" when not even the last part fits
		public static string PathToShortPath(string strPath, int nMaxChars, int nFirstParts)
		{
			if(null == strPath || strPath.Length <= nMaxChars)
				return strPath;

			string[]	arrParts	=	strPath.Split(new char[] { '\\', '/' });
			string		strSep		=	(strPath.IndexOf('\\') >= 0) ? "\\" : "/";
			if(nFirstParts >= arrParts.Length - 1)
				return "";

			string		strHead		=	string.Join(strSep, arrParts, 0, nFirstParts) + strSep + "...";
			string		strTail		=	"";
			for(int n = arrParts.Length - 1; n >= nFirstParts; n--)
			{
				string	strNext		=	strSep + arrParts[n] + strTail;
				if(strHead.Length + strNext.Length > nMaxChars)
					break;
				strTail		=	strNext;
			}
			return (strTail.Length > 0) ? strHead + strTail : "";
		}
	}
}
