/*
 * Models named file-search filters, each a display name plus a semicolon-separated list of
 * wildcard masks, and a list of them that can be loaded and saved. SearchPattern keeps its masks
 * in a trailing-semicolon form through MaskAdd and MaskRemove, and it caches a short display
 * string that either setter invalidates. SearchPatterns fills itself from an XML string, an XML
 * node or an Options node, turning each child that has Name and Mask elements into one pattern,
 * and writes itself back as one FileType sub-options per pattern. CreateDefault prefers the stored
 * KnownFileTypes and falls back to a built-in XML resource.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
//
using SE.Classes;

namespace SE.Explorer.Tabs.Searching.FileSearch
{
    public class SearchPattern
    {
        //----------- Properties -----------//
        private string m_strName = "All Files";
        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
                m_strToString = "";
            }
        }

        //----------- Mask -----------//
        private string m_strMask = "*.*";
        public string Mask
        {
            get
            {
                return m_strMask;
            }
            set
            {
                m_strMask = value;
                m_strToString = "";
            }
        }

        //----------- ToString -----------//
        private string m_strToString = null;
        /// <summary>
        /// A null or empty cache means not yet built; the setters reset it to empty, so the next
        /// call rebuilds it from the current name and mask.
        /// </summary>
        public override string ToString()
        {
            if (null == m_strToString || m_strToString.Length < 1)
            {
                if (null == m_strMask || m_strMask.Length < 1)
                    m_strToString = m_strName;
                else
                {
                    // The split counts the empty piece after a trailing semicolon. Example: Text
                    // with mask *.txt; splits to two pieces and gives Text (*.txt); Images with
                    // mask *.jpg;*.png;*.gif; splits to four and gives Images (*.jpg; *.png; ...
                    // *.gif).
                    string[] arr = m_strMask.Split(';');
                    if (null == arr || arr.Length < 1)
                        m_strToString = m_strName;
                    else
                    {
                        string strMask = "";
                        strMask += arr[0];
                        if (arr.Length > 2)
                            strMask += "; " + arr[1];
                        if (arr.Length > 3)
                            strMask += "; ... " + arr[2];

                        //
                        m_strToString = m_strName + " (" + strMask + ")";
                    }
                }
            }

            return m_strToString;
        }
        
        //----------- FromXmlNode -----------//
        public bool FromXmlNode(XmlNode oNode)
        {
            // Both Name and Mask child elements must be present; if either is missing, false is
            // returned and the pattern keeps its previous values.
            if (null == oNode)
                return false;
        
            try
            {
                //
                XmlNode oNameNode = oNode.SelectSingleNode("Name");
                if (null == oNameNode)
                    return false;
                //
                XmlNode oMaskNode = oNode.SelectSingleNode("Mask");
                if (null == oMaskNode)
                    return false;

                //
                this.Name = oNameNode.InnerText; 
                // Both values go through the setters, so the cached display string is cleared.
                this.Mask = oMaskNode.InnerText;
                //
                return true;
            }
            catch { }

            return false;
        }

        //----------- ToOptions -----------//
        public bool ToOptions(SE.Classes.Options oOptions)
        {
            if (null == oOptions || null == oOptions.XmlNode)
                return false;

            try
            {
                // Existing values under this options node are removed first, so only Name and Mask
                // remain afterwards.
                oOptions.RemoveAllValues();
                oOptions.SetValue("Name", m_strName);
                oOptions.SetValue("Mask", m_strMask);

                return true;
            }
            catch { }

            return false;
        }

        //----------- MaskRemove -----------//
        public void MaskRemove(string strMask)
        {
            // Example: mask *.txt;*.LOG; with *.log removed becomes *.txt;, because matching
            // ignores case; empty pieces are dropped, and removing the last entry leaves an empty
            // mask.
            if (null == m_strMask || m_strMask.Length < 1)
                return;

            //
            string[] arr = m_strMask.Split(';');
            if (null == arr || arr.Length < 1)
                return;

            //
            string strNewMask = "";
            for(int i=0; i< arr.Length; i++)
            {
                if (null == arr[i] || arr[i].Length < 1)
                    continue;

                // Every matching entry is removed, not only the first, and each kept entry is
                // rewritten followed by a semicolon.
                if (arr[i].ToLower() == strMask.ToLower())
                    continue;

                //
                strNewMask += arr[i] + ";";
            }//end for

            //
            if (strNewMask.Length > 0)
            {
                if (!strNewMask.EndsWith(";"))
                    strNewMask += ";";
            }

            //
            this.Mask = strNewMask;
        }

        //----------- MaskAdd -----------//
        public void MaskAdd(string strMask)
        {
            //
            if (null == m_strMask || m_strMask.Length < 1)
                this.Mask = "";
            
            //
            if ((";" + m_strMask.ToLower() + ";").IndexOf(";" + strMask.ToLower() + ";") >= 0)
                return;

            //
            if (m_strMask.Length > 0)
            {
                // Reached only when the mask is not already present: the check above compares
                // ;mask; against ;new; ignoring case, so *.LOG matches an existing *.log but *.lo
                // does not. Example: *.txt gains a separator here, and adding *.log gives
                // *.txt;*.log;.
                if (!m_strMask.EndsWith(";"))
                    m_strMask += ";";
            }
            //
            this.Mask = m_strMask + strMask + ";";

        }
    }//end of class SearchPattern

    /// <summary>
    /// An ordered list of patterns in which lookups by name return the first match.
    /// </summary>
    public class SearchPatterns : List<SearchPattern>
    {
        //----------- FindByName -----------//
        public int FindByName(string sName)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // The comparison ignores case, so Images and IMAGES find the same entry; -1 below
                // means no match.
                if (0 == string.Compare(sName, this[i].Name, true))
                    return i;
            }

            return -1;
        }
        //----------- GetMaskByName -----------//
        public string GetMaskByName(string sName, string sDefaultValue)
        {
            // The default value is returned only when no pattern carries that name; a found
            // pattern with an empty mask still returns its empty mask.
            int i = this.FindByName(sName);

            //
            if (i >= 0)
                return this[i].Mask;


            return sDefaultValue;
        }

        //----------- Add -----------//
        public void Add(string strName, string strMask)
        {
            // The mask is set before the name, and both setters clear the cached display text.
            SearchPattern oItem = new SearchPattern();
            //
            oItem.Mask = strMask;
            oItem.Name = strName;
            //
            this.Add(oItem);
        }

        //----------- CreateDefault -----------//
        public void CreateDefault()
        {
            // Stored options replace the list; if they fail or yield no patterns, the built-in XML
            // resource replaces it instead, and if that also fails the list ends up empty.
            SE.Classes.Options oOptions = SE.Explorer.Classes.Options.Main.GetOptions("KnownFileTypes");

            //
            if (!this.FromOptions(oOptions, false) || this.Count < 1)
            {
                //
                if (!this.FromXmlString(SE.Controls.Properties.Resources.DefaultSearchPatternsXML, false))
                    this.Clear();
            }
        }

        //----------- FromXmlString -----------//
        public bool FromXmlString(string strXml, bool bAppend)
        {
            try
            {                
                XmlDocument xmlDoc = new XmlDocument();
                // A parse error throws here, before FromXmlNode can clear anything, so malformed
                // XML leaves the list unchanged and returns false.
                xmlDoc.LoadXml(strXml);

                // res
                return this.FromXmlNode(xmlDoc.FirstChild, bAppend);
            }
            catch { }

            return false;
        }

        //----------- FromXmlNode -----------//
        public bool FromXmlNode(XmlNode oNode, bool bAppend)
        {
            // The node's children are the patterns; children lacking Name or Mask, such as
            // comments, are skipped without error.
            if (null == oNode)
                return false;

            // True is returned even when no child made a pattern, which is why CreateDefault also
            // checks Count.
            try
            {
                //
                if (!bAppend)
                    this.Clear();

                //
                for (int i=0; i< oNode.ChildNodes.Count; i++)
                {
                    //
                    SearchPattern oItem = new SearchPattern();

                    //
                    if (!oItem.FromXmlNode(oNode.ChildNodes[i]))
                        continue;
                    
                    //
                    this.Add(oItem);
                }

                //
                return true;
            }
            catch { }

            return false;
        }

        //----------- FromOptions -----------//
        public bool FromOptions(SE.Classes.Options oOptions, bool bAppend)
        {
            // The options node itself is treated as the container whose children are the patterns.
            if (null == oOptions || null == oOptions.XmlNode)
                return false;

            //
            return this.FromXmlNode(oOptions.XmlNode, bAppend);
        }


        //----------- ToOptions -----------//
        public bool ToOptions(SE.Classes.Options oOptions)
        {
            // RemoveAll clears the node's children and attributes before the patterns are written
            // in list order.
            if (null == oOptions || null == oOptions.XmlNode)
                return false;

            //
            oOptions.XmlNode.RemoveAll();
            // The first failed FileType write stops the loop and returns false, leaving the node
            // holding only the patterns written before it.
            for (int i = 0; i < this.Count; i++)
            {
                //
                Options oSubOptions = oOptions.AddOptions("FileType");
                //
                if (null == oSubOptions)
                    return false;

                //
                if (!this[i].ToOptions(oSubOptions))
                    return false;
            }

            //
            return true;
        }
    }//end of classSearchPatterns
}//end of namespace
