/*
 * Builds and holds an ordered plan of FileOperation steps for copy, move, delete, recycle-bin
 * delete and FTP delete, and reports how far a run has got through it. Each Create method clears
 * the list, walks the source paths (recursing into local folders through the private Add*Item
 * helpers), appends operations in the order they must run, and then calls UpdateTotalSize so
 * SizeTotal matches the list. Folder creation is queued before a folder's contents and folder
 * deletion after them. The plan can be saved to and restored from Options or a text form, and
 * SizeDone turns an operation index into bytes done.
 */
namespace SE.Explorer.Classes.Tasks
{

	using System;
	using System.Collections.Generic;

	using SE.IO.Ftp;

	public class FileOperations : List<FileOperation>
	{
		/// <summary>
		/// Cached value, refreshed only by UpdateTotalSize at the end of the Create, FromOptions
		/// and FromString methods, so items added through the inherited List methods are not
		/// counted until one of those runs.
		/// </summary>
		public double SizeTotal
		{
			get { return m_dSizeTotal; }
		}
		/// <summary>
		/// Sums the full size of every operation before the given index plus the partial progress
		/// of that one. Example: sizes 10, 20, 30 with operation 1 half done (SizeDone 10) gives 10
		/// + 10 = 20. A negative index means nothing started (0), and an index at or past Count
		/// returns the cached total.
		/// </summary>
		public double SizeDone(int nOperation)
		{
			if (nOperation < 0) return 0;
			else if (nOperation >= Count) return m_dSizeTotal;
			else
			{
				double dResult = 0;
				for (int nItem = 0; nItem < nOperation; ++nItem) dResult += this[nItem].SizeTotal;
				dResult += this[nOperation].SizeDone;
				return dResult;
			}
		}


		/// <summary>
		/// Returns true with an empty plan when there are no sources, and false for an empty result
		/// root. If any source fails, it returns false at once and the operations added so far stay
		/// in the list.
		/// </summary>
		public bool CreateCopy(List<string> arrSourcePaths, string strResultRoot, bool bOverwrite)
		{
			this.Clear();
			if (arrSourcePaths.Count < 1) return true;
			if (strResultRoot.Length < 1) return false;
			// The trailing separator is removed because every later path is built as root +
			// separator + relative. Example: "D:\Out\" becomes "D:\Out".
			if (strResultRoot.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) strResultRoot = strResultRoot.Substring(0, strResultRoot.Length - 1);

			// The destination root is created first so it exists before any copied file or
			// subfolder needs it.
			this.Add(FileOperation.CreateFolderCreate(strResultRoot));

			for (int nItem = 0; nItem < arrSourcePaths.Count; ++nItem)
			{
				// An empty source root makes AddCopyItem split the source at its last separator,
				// so the source's own name is kept under the result root.
				if (!AddCopyItem("", arrSourcePaths[nItem], strResultRoot, bOverwrite)) return false;
			}

			UpdateTotalSize();
			return true;
		}
		/// <summary>
		/// Same flow as CreateCopy, but AddMoveItem also queues removal of each source folder once
		/// its contents have been moved.
		/// </summary>
		public bool CreateMove(List<string> arrSourcePaths, string strResultRoot, bool bOverwrite)
		{
			this.Clear();
			if (arrSourcePaths.Count < 1) return true;
			if (strResultRoot.Length < 1) return false;
			if (strResultRoot.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) strResultRoot = strResultRoot.Substring(0, strResultRoot.Length - 1);

			this.Add(FileOperation.CreateFolderCreate(strResultRoot));
			
			for (int nItem = 0; nItem < arrSourcePaths.Count; ++nItem)
			{
				if (!AddMoveItem("", arrSourcePaths[nItem], strResultRoot, bOverwrite)) return false;
			}

			UpdateTotalSize();
			return true;
		}
		/// <summary>
		/// Always returns true. Paths that are neither an existing file nor an existing folder add
		/// nothing.
		/// </summary>
		public bool CreateDelete(List<string> arrSourcePaths)
		{
			this.Clear();
			if (arrSourcePaths.Count < 1) return true;

			for (int nItem = 0; nItem < arrSourcePaths.Count; ++nItem) AddDeleteItem(arrSourcePaths[nItem]);

			UpdateTotalSize();
			return true;
		}
		public bool CreateDeleteToRecycleBin(List<string> arrSourcePaths)
		{
			this.Clear();
			if (arrSourcePaths.Count < 1) return true;

			for (int nItem = 0; nItem < arrSourcePaths.Count; ++nItem)
			{
				// The prepare steps for the whole tree come first, then one recycle-delete step
				// for the top-level path.
				AddRecycleItem(arrSourcePaths[nItem]);
				this.Add(FileOperation.CreateRecycleDelete(arrSourcePaths[nItem]));
			}

			UpdateTotalSize();
			return true;
		}
		/// <summary>
		/// Nothing is enumerated on the server. A trailing "\" or "/" marks a path as a folder, and
		/// null or empty entries are skipped.
		/// </summary>
		public bool CreateFtpDelete(List<string> arrSourcePaths, FtpClient oFtpClient)
		{
			this.Clear();
			if (arrSourcePaths.Count < 1) return true;

			for (int nItem = 0; nItem < arrSourcePaths.Count; ++nItem)
			{
				// Keeps the Windows Forms message loop running while the plan is built on the
				// calling thread.
				System.Windows.Forms.Application.DoEvents();

				if (arrSourcePaths[nItem] == null || arrSourcePaths[nItem].Length < 1) continue;
				if (arrSourcePaths[nItem].EndsWith("\\") || arrSourcePaths[nItem].EndsWith("/")) this.Add(FileOperation.CreateFtpFolderDelete(arrSourcePaths[nItem], oFtpClient));
				else this.Add(FileOperation.CreateFtpFileDelete(arrSourcePaths[nItem], oFtpClient));
			}

			UpdateTotalSize();
			return true;
		}


		/// <summary>
		/// Returns false without clearing the list when the Options or its "FileOperations" node is
		/// missing. Each child node is wrapped in its own Options, and children that
		/// CreateFromOptions cannot turn into an operation are dropped.
		/// </summary>
		public bool FromOptions(SE.Classes.Options oOptions)
		{
			if (null == oOptions) return false;

			System.Xml.XmlNode oPatchFileOperationsNode = oOptions.GetNode("FileOperations");
			if (null == oPatchFileOperationsNode) return false;

			Clear();
			for (int nNode = 0; nNode < oPatchFileOperationsNode.ChildNodes.Count; ++nNode)
			{
				SE.Classes.Options oPatchOptions = new SE.Classes.Options();
				if (null == oPatchOptions) continue;
				oPatchOptions.FromXmlNode(oOptions.XmlDocument, oPatchFileOperationsNode.ChildNodes[nNode]);

				FileOperation oPatchFileOperation = FileOperation.CreateFromOptions(oPatchOptions);
				if (null != oPatchFileOperation) this.Add(oPatchFileOperation);
			}

			UpdateTotalSize();
			return true;
		}
		/// <summary>
		/// Writes each operation into a child section named "Op0", "Op1" and so on, using invariant
		/// formatting so the digits do not depend on culture.
		/// </summary>
		public bool ToOptions(SE.Classes.Options oOptions)
		{
			if (null == oOptions) return false;

			SE.Classes.Options oPatchFileOperationsOptions = oOptions.GetOptions("FileOperations");
			if (null == oPatchFileOperationsOptions) return false;

			oPatchFileOperationsOptions.RemoveAllValues();
			for (int nOperation = 0; nOperation < Count; ++nOperation)
			{
				SE.Classes.Options oPatchFileOperationOptions = oPatchFileOperationsOptions.GetOptions("Op" + nOperation.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				if (null == oPatchFileOperationOptions) return false;

				this[nOperation].ToOptions(oPatchFileOperationOptions);
			}

			return true;
		}


		/// <summary>
		/// The list and total are reset first, so null or empty text gives an empty plan with
		/// SizeTotal 0.
		/// </summary>
		public bool FromString(string strText)
		{
			Clear();
			UpdateTotalSize();
			if (strText == null || strText.Length < 1) return true;

			// "\r\n==" is the separator ToString writes before every item, and RemoveEmptyEntries
			// drops the empty piece in front of the first one. Example: "\r\n==A\r\n==B" splits
			// into "A" and "B".
			string[] arrLines = strText.Split(new string[] { "\r\n==" }, StringSplitOptions.RemoveEmptyEntries);
			if (arrLines == null || arrLines.Length < 1) return true;

			for (int nItem = 0; nItem < arrLines.Length; ++nItem)
			{
				FileOperation oPatchFileOperation = FileOperation.CreateFromString(arrLines[nItem]);
				// Items that CreateFromString cannot parse are skipped rather than failing the
				// whole load.
				if (null == oPatchFileOperation) continue;

				this.Add(oPatchFileOperation);
			}

			UpdateTotalSize();
			return true;
		}
		public override string ToString()
		{
			string strResult = "";
			// Each item gets the separator as a prefix, so the text starts with "\r\n==" and an
			// empty list gives "".
			for (int nItem = 0; nItem < Count; ++nItem) strResult += "\r\n==" + this[nItem].ToString();
			return strResult;
		}


		/// <summary>
		/// Keeps the source split into a root and a relative part so the same relative path can be
		/// rebuilt under the result root. Example: "C:\Data\Docs" with an empty root becomes
		/// "C:\Data" and "Docs", and its file "a.txt" is copied to "D:\Out\Docs\a.txt".
		/// </summary>
		private bool AddCopyItem(string strSourceRoot, string strSourceRelative, string strResultRoot, bool bOverwrite)
		{
			System.Windows.Forms.Application.DoEvents();

			if (strSourceRoot.Length < 1 && strSourceRelative.Length < 1) return false;
			// When only one part is given, the joined string is split again at its last separator.
			if (strSourceRoot.Length < 1 || strSourceRelative.Length < 1) if (!this.GetRelativePaths(strSourceRoot + strSourceRelative, out strSourceRoot, out strSourceRelative)) return false;
			if (strResultRoot.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) strResultRoot = strResultRoot.Substring(0, strResultRoot.Length - 1);

			// Files are queued directly. For a folder, the two checks that follow compare paths in
			// lower case and return false when the result root equals the folder's parent or the
			// folder itself. A path that does not exist also ends in false.
			if (System.IO.File.Exists(strSourceRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative))
			{
				Add(FileOperation.CreateFileCopy(strSourceRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative, strResultRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative, bOverwrite));

				return true;
			}
			else if (strSourceRoot.ToLower() == strResultRoot.ToLower()) return false;
			else if ((strSourceRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative).ToLower() == strResultRoot.ToLower()) return false;
			else if (System.IO.Directory.Exists(strSourceRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative))
			{
				// The target folder is queued before its contents so it exists when they are
				// copied.
				Add(FileOperation.CreateFolderCreate(strResultRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative));

				string[] arrItems = null;
				try
				{
					arrItems = System.IO.Directory.GetFileSystemEntries(strSourceRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative);
					if (arrItems != null && arrItems.Length > 0)
					{
						// The root is lowered once because GetRelativePath searches for it in a
						// lower-cased copy of each entry.
						string strRootLow = strSourceRoot.ToLower();
						for (int nItem = 0; nItem < arrItems.Length; ++nItem)
						{
							string strRelativePath = "";
							if (!GetRelativePath(strRootLow, arrItems[nItem], out strRelativePath)) continue;
							// Any failure deeper in the tree makes the whole build return false.
							if (!AddCopyItem(strSourceRoot, strRelativePath, strResultRoot, bOverwrite)) return false;
						}
					}

					return true;
				}
				catch { }
			}

			// Also reached when enumerating the folder throws, since the empty catch falls through
			// to here.
			return false;
		}
		/// <summary>
		/// Same path handling as AddCopyItem, but files are handled before subfolders and each
		/// source folder gets a recursive delete step after all of its contents.
		/// </summary>
		private bool AddMoveItem(string strSourceRoot, string strSourceRelative, string strResultRoot, bool bOverwrite)
		{
			System.Windows.Forms.Application.DoEvents();

			if (strSourceRoot.Length < 1 && strSourceRelative.Length < 1) return false;
			if (strSourceRoot.Length < 1 || strSourceRelative.Length < 1) if (!this.GetRelativePaths(strSourceRoot + strSourceRelative, out strSourceRoot, out strSourceRelative)) return false;
			if (strResultRoot.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) strResultRoot = strResultRoot.Substring(0, strResultRoot.Length - 1);

			if (System.IO.File.Exists(strSourceRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative))
			{
				this.Add(FileOperation.CreateFileMove(strSourceRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative, strResultRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative, bOverwrite));
				return true;
			}
			else if (strSourceRoot.ToLower() == strResultRoot.ToLower()) return false;
			else if ((strSourceRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative).ToLower() == strResultRoot.ToLower()) return false;
			else if (System.IO.Directory.Exists(strSourceRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative))
			{
				Add(FileOperation.CreateFolderCreate(strResultRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative));

				string[] arrItems = null;
				try
				{
					arrItems = System.IO.Directory.GetFileSystemEntries(strSourceRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative);
					if (arrItems != null && arrItems.Length > 0)
					{
						string strRootLow = strSourceRoot.ToLower();

						for (int nItem = 0; nItem < arrItems.Length; ++nItem)
						{
							// The first pass takes only files, and the pass below takes only
							// subfolders.
							if (!System.IO.File.Exists(arrItems[nItem])) continue;

							string strRelativePath = "";
							if (!GetRelativePath(strRootLow, arrItems[nItem], out strRelativePath)) continue;

							if (!AddMoveItem(strSourceRoot, strRelativePath, strResultRoot, bOverwrite)) return false;
						}

						for (int nItem = 0; nItem < arrItems.Length; ++nItem)
						{
							if (!System.IO.Directory.Exists(arrItems[nItem])) continue;

							string strRelativePath = "";
							if (!GetRelativePath(strRootLow, arrItems[nItem], out strRelativePath)) continue;

							if (!AddMoveItem(strSourceRoot, strRelativePath, strResultRoot, bOverwrite)) return false;
						}
					}

					// Queued after every move inside the folder, so the folder is deleted only
					// once the plan has emptied it.
					Add(FileOperation.CreateFolderDelete(strSourceRoot + System.IO.Path.DirectorySeparatorChar + strSourceRelative, true));
					return true;
				}
				catch { }
			}

			return false;
		}
		/// <summary>
		/// Builds the plan bottom-up: every entry inside a folder is queued before that folder's
		/// own delete step.
		/// </summary>
		private void AddDeleteItem(string strSourcePath)
		{
			System.Windows.Forms.Application.DoEvents();

			if (strSourcePath.Length < 1) return;

			if (System.IO.File.Exists(strSourcePath))
			{
				this.Add(FileOperation.CreateFileDelete(strSourcePath));
			}
			else if (System.IO.Directory.Exists(strSourcePath))
			{
				string[] arrItems = null;
				try
				{
					arrItems = System.IO.Directory.GetFileSystemEntries(strSourcePath);
					if (arrItems != null && arrItems.Length > 0)
					{
						for (int nItem = 0; nItem < arrItems.Length; ++nItem) AddDeleteItem(arrItems[nItem]);
					}
				}
				catch { }

				// Queued even when enumeration threw, because the empty catch lets control
				// continue to this line.
				this.Add(FileOperation.CreateFolderDelete(strSourcePath, false));
			}
		}
		/// <summary>
		/// Same bottom-up order as AddDeleteItem, with the flag true for files and false for
		/// folders.
		/// </summary>
		private void AddRecycleItem(string strSourcePath)
		{
			System.Windows.Forms.Application.DoEvents();

			if (strSourcePath.Length < 1) return;

			if (System.IO.File.Exists(strSourcePath))
			{
				this.Add(FileOperation.CreateRecyclePrepare(strSourcePath, true));
			}
			else if (System.IO.Directory.Exists(strSourcePath))
			{
				string[] arrItems = null;
				try
				{
					arrItems = System.IO.Directory.GetFileSystemEntries(strSourcePath);
					if (arrItems != null && arrItems.Length > 0)
					{
						for (int nItem = 0; nItem < arrItems.Length; ++nItem) AddRecycleItem(arrItems[nItem]);
					}
				}
				catch { }

				this.Add(FileOperation.CreateRecyclePrepare(strSourcePath, false));
			}
		}


		/// <summary>
		/// Splits at the last directory separator. Example: "C:\Data\Docs" gives "C:\Data" and
		/// "Docs". It returns false when there is no separator or either side is empty, as with
		/// "C:\" or "\Docs".
		/// </summary>
		private bool GetRelativePaths(string strPathProcess, out string strPathRoot, out string strPathRelative)
		{
			strPathRoot = "";
			strPathRelative = "";
			if (strPathProcess == null || strPathProcess.Length < 1) return false;

			int nPos = strPathProcess.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			if (nPos < 0) return false;

			strPathRoot = strPathProcess.Substring(0, nPos);
			strPathRelative = strPathProcess.Substring(nPos + 1, strPathProcess.Length - nPos - 1);

			return (strPathRoot.Length > 0 && strPathRelative.Length > 0);
		}
		/// <summary>
		/// Finds the lower-cased root in the lower-cased path, then skips the root plus one
		/// separator character. The result is cut from the original string, so its case is kept.
		/// Example: root "c:\data" and "C:\Data\Docs\a.txt" give "Docs\a.txt". With an empty root,
		/// it falls back to splitting at the last separator.
		/// </summary>
		private bool GetRelativePath(string strPathRootLow, string strPathProcess, out string strPathRelative)
		{
			strPathRelative = "";
			if (strPathRootLow.Length > 0)
			{
				string strPathProcessLow = strPathProcess.ToLower();
				int nPos = strPathProcessLow.IndexOf(strPathRootLow);
				if (nPos < 0) return false;
				nPos += (strPathRootLow.Length + 1);
				strPathRelative = strPathProcess.Substring(nPos, strPathProcess.Length - nPos);

				return (strPathProcess.Length > 0);
			}
			else return GetRelativePaths(strPathProcess, out strPathRootLow, out strPathRelative);
		}


		/// <summary>
		/// Recomputes the cached total from scratch as the sum of every operation's SizeTotal.
		/// </summary>
		private void UpdateTotalSize()
		{
			m_dSizeTotal = 0;
			for (int nOperation = 0; nOperation < this.Count; ++nOperation) m_dSizeTotal += this[nOperation].SizeTotal;
		}


		protected double m_dSizeTotal = 0;
	}

}
