/*
 * Tallies the files under a root folder by extension. For each lowercased extension it counts the
 * files and adds up their lengths. Process clears the previous tally, then walks the folders depth
 * first from m_sFolderRoot. At each folder it pumps UI messages and checks m_bCancel, so a running
 * scan can stop early. ScanInfos pairs a hashtable for lookup with a key list that keeps
 * first-seen order for index access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Collections;

namespace SE.Explorer.Tabs.Searching.SizeScanner.Forms
{
	public class FormSearchTypes : FormSearchBase
	{
		public class ScanInfo
		{
			public int Files = 0;
			public double Size = 0;
		}

		public class ScanInfos
		{
			private Hashtable m_oHash = new Hashtable();
			private List<string> m_arrKeys = new List<string>();

			public int Count { get { return m_oHash.Count; } }
			/// <summary>
			/// Returns null for an out-of-range index instead of throwing; indexes follow the order
			/// in which extensions were first added.
			/// </summary>
			public ScanInfo this[int nIndex]
			{
				get
				{
					if (nIndex < 0 || nIndex >= m_arrKeys.Count) return null;

					string sKey = m_arrKeys[nIndex];
					return (ScanInfo)m_oHash[sKey];
				}
			}
			public bool HasKey(string strKey)
			{
				return m_oHash.ContainsKey(strKey);
			}
			/// <summary>
			/// Lowercasing merges case variants: adding ".JPG" with 100 and then ".jpg" with 50
			/// gives one entry with Files 2 and Size 150.
			/// </summary>
			public void Add(string strKey, double dSize)
			{
				// Make sure the key is lowercase
				string sKeyLower = strKey.ToLower();

				ScanInfo oScanInfo = null;
				if (!m_oHash.ContainsKey(sKeyLower))
				{
					// Create new settings for specified key
					oScanInfo = new ScanInfo();
					// The key list and the hashtable are filled together, so Count and the index
					// stay in step.
					m_arrKeys.Add(sKeyLower);
					m_oHash.Add(sKeyLower, oScanInfo);
				}
				else
					oScanInfo = m_oHash[sKeyLower] as ScanInfo;

				oScanInfo.Files++;
				oScanInfo.Size += dSize;
			}
			public void Clear()
			{
				m_oHash.Clear();
				m_arrKeys.Clear();
			}
			public string GetKeyAt(int nIndex)
			{
				if (nIndex < 0 || nIndex >= m_arrKeys.Count) return "";
				return m_arrKeys[nIndex];
			}
		}

		private ScanInfos m_oSearchResult = new ScanInfos();

		public Forms.FormSearchTypes.ScanInfos SearchResult { get { return m_oSearchResult; } }

		protected override void Process()
		{
			m_oSearchResult.Clear();

			Process(new DirectoryInfo(m_sFolderRoot));
		}
		private void Process(DirectoryInfo oFolderRoot)
		{
			m_sLastPath = oFolderRoot.FullName;
			Application.DoEvents();
			if (m_bCancel) return;

			// An error on a folder drops only that folder's remaining work; the inner catches stop
			// one bad file or subfolder from ending its siblings.
			try
			{
				FileInfo[] arrFiles = oFolderRoot.GetFiles();
				if (arrFiles != null && arrFiles.Length > 0)
				{
					for (int nFile = 0; nFile < arrFiles.Length; nFile++)
					{
						try
						{
							m_oSearchResult.Add(arrFiles[nFile].Extension, arrFiles[nFile].Length);
						}
						catch { }
					}
				}

				DirectoryInfo[] arrFolders = oFolderRoot.GetDirectories();
				if (arrFolders != null && arrFolders.Length > 0)
				{
					for (int nFolder = 0; nFolder < arrFolders.Length; nFolder++)
					{
						try
						{
							// System or hidden subfolders are skipped with their whole subtree
							// unless the matching scan flag is set.
							if (!m_bScanSystem && (arrFolders[nFolder].Attributes & FileAttributes.System) == FileAttributes.System) continue;
							if (!m_bScanHidden && (arrFolders[nFolder].Attributes & FileAttributes.Hidden) == FileAttributes.Hidden) continue;

							Process(arrFolders[nFolder]);

							// Counted only after the subfolder's whole subtree has been walked.
							m_nPathsProcessed++;
							if (m_bCancel) return;
						}
						catch { }
					}
				}
			}
			catch { }
		}
	}
}
