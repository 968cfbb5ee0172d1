/*
 * A connection to an FTP server, on .NET's FtpWebRequest: each call is one request to
 * ftp://address/path with the login. Paths take '\' or '/'; a relative path starts in the
 * folder set by ChangeDir, at first the login folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace SE.IO.Ftp
{
	/// <summary>
	/// A connection to an FTP server, handed on by the FTP delete request.
	/// </summary>
	public class FtpClient
	{
		// A line of the server's unix style listing: "drwxr-xr-x 2 owner group 4096 Dec 18 12:00 name"
		private static readonly Regex c_oListLine = new Regex(@"^(.)\S*\s+\S+\s+\S+\s+\S+\s+(\d+)\s+\S+\s+\S+\s+\S+\s(.+)$");

		private string m_strAddress = "";
		private NetworkCredential m_oCredential = new NetworkCredential("anonymous", "");
		private string m_strCurrentDir = "";
		// The file sizes of the last listing, by path from the login folder
		private Dictionary<string, long> m_oSizes = new Dictionary<string, long>();

		public FtpClient()
		{
		}

		public FtpClient(string strAddress, string strLogin, string strPassword)
		{
			m_strAddress = strAddress;
			m_oCredential = new NetworkCredential(strLogin, strPassword);
		}

		/// <summary>
		/// Lists the current folder and all below it: a file as "a/b.txt" when its name fits the mask, a folder as "a/".
		/// </summary>
		public string[] GetFileList(string strMask)
		{
			List<string> arrResult = new List<string>();
			AddFileList("", new Regex("^" + Regex.Escape(strMask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase), arrResult, true);
			return arrResult.ToArray();
		}

		private void AddFileList(string strFolder, Regex oMask, List<string> arrResult, bool bRecurse)
		{
			foreach (string strLine in Read(strFolder, WebRequestMethods.Ftp.ListDirectoryDetails).Split('\n'))
			{
				Match oMatch = c_oListLine.Match(strLine.TrimEnd('\r'));
				if (oMatch.Success && oMatch.Groups[1].Value == "-")
					m_oSizes[FullPath(strFolder + oMatch.Groups[3].Value)] = long.Parse(oMatch.Groups[2].Value);
				if (!oMatch.Success || oMatch.Groups[3].Value == "." || oMatch.Groups[3].Value == "..")
					continue;

				string strPath = strFolder + oMatch.Groups[3].Value;
				if (oMatch.Groups[1].Value == "d")
				{
					arrResult.Add(strPath + "/");
					if (bRecurse)
						AddFileList(strPath + "/", oMask, arrResult, true);
				}
				else if (oMask.IsMatch(oMatch.Groups[3].Value))
					arrResult.Add(strPath);
			}
		}

		/// <summary>
		/// Each call opens and closes its own connection, so nothing stays open.
		/// </summary>
		public void Disconnect()
		{
		}

		public void ChangeDir(string strPath)
		{
			m_strCurrentDir = FullPath(strPath).TrimEnd('/');
		}

		public void DeleteFile(string strPath)
		{
			Send(strPath, WebRequestMethods.Ftp.DeleteFile);
		}

		/// <summary>
		/// Removes the folder with all it holds, the deepest first.
		/// </summary>
		public void RemoveDir(string strPath)
		{
			string strFolder = FullPath(strPath).TrimEnd('/') + "/";
			List<string> arrItems = new List<string>();
			AddFileList(strFolder, new Regex(""), arrItems, true);
			arrItems.Reverse();
			foreach (string strItem in arrItems)
				Send(strItem, strItem.EndsWith("/") ? WebRequestMethods.Ftp.RemoveDirectory : WebRequestMethods.Ftp.DeleteFile);
			Send(strFolder, WebRequestMethods.Ftp.RemoveDirectory);
		}

		public void RenameFile(string strPath, string strNewPath, bool bOverwrite)
		{
			if (bOverwrite)
				try { DeleteFile(strNewPath); } catch (WebException) { }

			FtpWebRequest oRequest = Create(strPath, WebRequestMethods.Ftp.Rename);
			oRequest.RenameTo = FullPath(strNewPath);
			oRequest.GetResponse().Close();
		}

		/// <summary>
		/// Sends the local file into the current folder; resume appends what the server lacks.
		/// </summary>
		public void Upload(string strLocalPath, bool bResume)
		{
			string strRemote = Path.GetFileName(strLocalPath);
			long nOffset = 0;
			m_oSizes.Remove(FullPath(strRemote));
			if (bResume)
				try { nOffset = Math.Max(0, GetFileSize(strRemote)); } catch (WebException) { }

			using (FileStream oLocal = System.IO.File.OpenRead(strLocalPath))
			{
				oLocal.Seek(nOffset, SeekOrigin.Begin);
				FtpWebRequest oRequest = Create(strRemote, nOffset > 0 ? WebRequestMethods.Ftp.AppendFile : WebRequestMethods.Ftp.UploadFile);
				using (Stream oStream = oRequest.GetRequestStream())
					oLocal.CopyTo(oStream);
				oRequest.GetResponse().Close();
			}
		}

		/// <summary>
		/// Fetches the remote file; resume keeps what the local file already holds and fetches the rest.
		/// </summary>
		public void Download(string strRemotePath, string strLocalPath, bool bResume)
		{
			long nOffset = (bResume && System.IO.File.Exists(strLocalPath)) ? new FileInfo(strLocalPath).Length : 0;
			FtpWebRequest oRequest = Create(strRemotePath, WebRequestMethods.Ftp.DownloadFile);
			oRequest.ContentOffset = nOffset;
			using (WebResponse oResponse = oRequest.GetResponse())
			using (Stream oStream = oResponse.GetResponseStream())
			using (FileStream oLocal = new FileStream(strLocalPath, nOffset > 0 ? FileMode.Append : FileMode.Create))
				oStream.CopyTo(oLocal);
		}

		/// <summary>
		/// Makes a folder of the local folder's name in the current folder and sends its files, its sub-folders too when asked.
		/// </summary>
		public void UploadDirectory(string strLocalPath, bool bRecurse)
		{
			string strParent = m_strCurrentDir;
			string strFolder = Path.GetFileName(strLocalPath.TrimEnd(Path.DirectorySeparatorChar));
			try { Send(strFolder, WebRequestMethods.Ftp.MakeDirectory); } catch (WebException) { }
			ChangeDir(strFolder);
			try
			{
				foreach (string strFile in Directory.GetFiles(strLocalPath))
					Upload(strFile, false);
				if (bRecurse)
					foreach (string strSub in Directory.GetDirectories(strLocalPath))
						UploadDirectory(strSub, true);
			}
			finally
			{
				m_strCurrentDir = strParent;
			}
		}

		/// <summary>
		/// Fetches the remote folder with all it holds into a folder of its name under the local folder.
		/// </summary>
		public void DownloadDirectory(string strRemotePath, string strLocalFolder)
		{
			string strFolder = FullPath(strRemotePath).TrimEnd('/') + "/";
			string strLocal = Path.Combine(strLocalFolder, Path.GetFileName(strFolder.TrimEnd('/')));
			List<string> arrItems = new List<string>();
			AddFileList(strFolder, new Regex(""), arrItems, true);

			Directory.CreateDirectory(strLocal);
			foreach (string strItem in arrItems)
			{
				string strTarget = Path.Combine(strLocal, strItem.Substring(strFolder.Length).TrimEnd('/').Replace('/', Path.DirectorySeparatorChar));
				if (strItem.EndsWith("/"))
					Directory.CreateDirectory(strTarget);
				else
					Download(strItem, strTarget, false);
			}
		}

		/// <summary>
		/// The size of a file, from the last listing that held it, else from a listing of its folder; -1 when it is not there.
		/// </summary>
		public long GetFileSize(string strPath)
		{
			string strFull = FullPath(strPath);
			if (!m_oSizes.ContainsKey(strFull))
				AddFileList(strFull.Substring(0, strFull.LastIndexOf('/') + 1), new Regex(""), new List<string>(), false);
			return m_oSizes.ContainsKey(strFull) ? m_oSizes[strFull] : -1;
		}

		// The path from the login folder, "/a/b", with '/' between the names
		private string FullPath(string strPath)
		{
			strPath = strPath.Replace('\\', '/');
			return strPath.StartsWith("/") ? strPath : m_strCurrentDir + "/" + strPath;
		}

		private FtpWebRequest Create(string strPath, string strMethod)
		{
			string strAddress = m_strAddress.StartsWith("ftp://", StringComparison.InvariantCultureIgnoreCase) ? m_strAddress : "ftp://" + m_strAddress;
			string strUri = strAddress.TrimEnd('/') + "/";
			foreach (string strName in FullPath(strPath).Split('/'))
				strUri += (strName.Length > 0) ? Uri.EscapeDataString(strName) + "/" : "";
			// a folder is listed with its closing '/', a file or a folder to remove is named without
			if (strMethod != WebRequestMethods.Ftp.ListDirectoryDetails)
				strUri = strUri.TrimEnd('/');

			FtpWebRequest oRequest = (FtpWebRequest)WebRequest.Create(strUri);
			oRequest.Method = strMethod;
			oRequest.Credentials = m_oCredential;
			oRequest.UseBinary = true;
			oRequest.KeepAlive = false;
			return oRequest;
		}

		private void Send(string strPath, string strMethod)
		{
			Create(strPath, strMethod).GetResponse().Close();
		}

		private string Read(string strPath, string strMethod)
		{
			using (WebResponse oResponse = Create(strPath, strMethod).GetResponse())
			using (StreamReader oReader = new StreamReader(oResponse.GetResponseStream()))
				return oReader.ReadToEnd();
		}
	}
}
