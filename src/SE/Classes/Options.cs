namespace SE.Classes
{
    using System;
    using System.Text;
    using System.Xml;
    using System.Collections.Generic;
    using System.Globalization;

    public class Options
    {
        #region Construction, destruction

        /// <summary>
        /// Constructor. Initialize member variables.
        /// </summary>
        public Options()
        {
        }

        #endregion

        #region Public Members

        /// <summary>
        /// [get] true if xml document is valid.
        /// </summary>
        public bool IsValid
        {
            get { return null != m_oDocument && null != m_oNode; }
        }

        /// <summary>
        /// [get] Read-only property. Get the xml document object.
        /// </summary>
        public XmlDocument XmlDocument
        {
            get { return m_oDocument; }
        }

        /// <summary>
        /// [get] Read-only property. Get the XmlNode object.
        /// </summary>
        public XmlNode XmlNode
        {
            get { return m_oNode; }
        }

        /// <summary>
        /// [get, set] Allow saving it to the file.
        /// When enabled, this allows ToXmlFile to save the xml data
        /// to the file.
        /// </summary>
        public bool AllowSave
        {
            get { return m_bAllowSave; }
            set { m_bAllowSave = value; }
        }

        /// <summary>
        /// Parse an xml string to get the xml data stored in the string.
        /// </summary>
        /// <param name="strXml">Xml string.</param>
        /// <returns>Returns true if successfully parsed the string, otherwise false.</returns>
        public bool FromXmlString(string strXml)
        {
            try
            {
                m_oDocument = new XmlDocument();
                m_oDocument.XmlResolver = null;
                m_oDocument.LoadXml(strXml);

                // check if the xml contains what we are looking for <Options></Options>
                XmlNode oNode = m_oDocument.DocumentElement;
                if (true == FromXmlNode(m_oDocument, oNode)) return true;
            }
            catch { }

            CreateNew();
            return false;
        }

        /// <summary>
        /// Parse xml string to get the xml data stored in the file.
        /// </summary>
        /// <param name="strFilePath">Full path of the xml file to load.</param>
        /// <returns>Returns true if successfully parsed the string, otherwise false.</returns>
        public bool FromXmlFile(string strFilePath)
        {
            try
            {
                m_oDocument = new XmlDocument();
                m_oDocument.XmlResolver = null;
                m_oDocument.Load(strFilePath);

                // check if the xml contains what we are looking for <Options></Options>
                XmlNode oNode = m_oDocument.DocumentElement;
                if (true == FromXmlNode(m_oDocument, oNode)) return true;
            }
            catch { }

            CreateNew();
            return false;
        }

        /// <summary>
        /// Attach document and node object.
        /// </summary>
        /// <param name="oDocument">Xml document object.</param>
        /// <param name="oNode">Xml node object associated with the document.</param>
        /// <returns></returns>
        public bool FromXmlNode(XmlDocument oDocument, XmlNode oNode)
        {
            m_oDocument = oDocument;
            m_oNode     = oNode;

            if (false == IsValid) return false;

            // call virtual method
            OnAfterLoad();
            return true;
        }

        /// <summary>
        /// Save xml data to output file.
        /// </summary>
        /// <param name="strFilePath">Full path of the xml file to save.</param>
        /// <returns>Returns true if successfully saved the file.</returns>
        public bool ToXmlFile(string strFilePath)
        {
            if (false == IsValid)  return false;
            if (false == AllowSave) return true; // save disabled

            try
            {
                XmlTextWriter oFile = new XmlTextWriter(strFilePath, Encoding.UTF8);
                oFile.Formatting = Formatting.Indented;

                // call virtual method
                OnBeforeSave();

                // write indented xml
                m_oNode.WriteTo(oFile);

                // close file
                oFile.Close();

                return true;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Get the xml node by the name of the node.
        /// </summary>
        /// <param name="strKey">Node name.</param>
        /// <returns>XmlNode object.</returns>
        public XmlNode GetNode(string strKey)
        {
            if (false == IsValid) return null;

            string strKeyRaw = strKey.ToLower();
            for (int i = 0; i < m_oNode.ChildNodes.Count; i++)
            {
                if (m_oNode.ChildNodes[i].Name.ToLower() == strKeyRaw)
                    return m_oNode.ChildNodes[i];
            }

            return null; // not found
        }

        /// <summary>
        /// Get the attribute of a node by name.
        /// </summary>
        /// <param name="strKey">Name of the attribute.</param>
        /// <returns>XmlAttribute object.</returns>
        public XmlAttribute GetAttribute(string strKey)
        {
            if (false == IsValid) return null;

            string strKeyRaw = strKey.ToLower();
            for (int i = 0; i < m_oNode.Attributes.Count; i++)
            {
                if (m_oNode.Attributes[i].Name.ToLower() == strKeyRaw)
                    return m_oNode.Attributes[i];
            }

            return null; // not found
        }

        #endregion

        #region Protected Members

        /// <summary>
        /// Create document with default light root.
        /// </summary>
        protected virtual void CreateNew()
        {
            try
            {
                m_oDocument = new XmlDocument();
                m_oDocument.LoadXml("<Options></Options>");
                m_oNode = m_oDocument.FirstChild;
            }
            catch { }
        }

        /// <summary>
        /// Convert string to xml-safe text.
        /// </summary>
        /// <param name="strText">Original text that needs to be converted.</param>
        /// <returns>Returns an xml-safe string.</returns>
        protected string StringToXml(string strText)
        {
            if (null == strText || strText.Length < 1) return strText;

            string strXml = strText;
            strXml = strXml.Replace("<", "&lt;");
            strXml = strXml.Replace(">", "&gt;");

            return strXml;
        }

        /// <summary>
        /// Convert xml-safe text to original text.
        /// </summary>
        /// <param name="strXml">Xml text, encoded with xml-safe characters.
        /// This string cannot contain any xml tags.</param>
        /// <returns></returns>
        protected string XmlToString(string strXml)
        {
            if (null == strXml || strXml.Length < 1) return strXml;

            string strText = strXml;
            strText = strText.Replace("&amp;", "&");
            strText = strText.Replace("&lt;", "<");
            strText = strText.Replace("&gt;", ">");

            return strText;
        }

        /// <summary>
        /// Override this function to define something after
        /// reading the data.
        /// </summary>
        protected virtual void OnAfterLoad()
        {
            return;
        }

        /// <summary>
        /// Override this function to define something before
        /// saving the data.
        /// </summary>
        protected virtual void OnBeforeSave()
        {
            return;
        }

        #endregion

        #region Remove / Read / Add / Write Values
        /// <summary>
        /// Remove values by index.
        /// </summary>
        /// <param name="nIndex">Index of the element to remove.</param>
        public void RemoveValue(int nIndex)
        {
            if (false == IsValid)              return;
            if (nIndex < 0)                    return;
            if (nIndex >= m_oNode.ChildNodes.Count) return;

            XmlNode oNode = m_oNode.ChildNodes[nIndex];
            m_oNode.RemoveChild(oNode);
            return;
        }

        /// <summary>
        /// Remove values by key or attribute name.
        /// </summary>
        /// <param name="strKey">Element or attribute name to remove.</param>
        public void RemoveValue(string strKey)
        {
            if (false == IsValid) return;

            string strKeyRaw = strKey.ToLower();
            for (int i = 0; i < m_oNode.ChildNodes.Count; i++)
            {
                if (m_oNode.ChildNodes[i].Name.ToLower() == strKeyRaw)
                {
                    XmlNode oNode = m_oNode.ChildNodes[i];
                    m_oNode.RemoveChild(oNode);
                    return;
                }
            }

            // test attributes
            for (int i=0; i < m_oNode.Attributes.Count; i++)
            {
                if (m_oNode.Attributes[i].Name.ToLower() == strKeyRaw)
                {
                    m_oNode.Attributes.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Remove all nodes and attributes.
        /// </summary>
        public void RemoveAllValues()
        {
            if (false == IsValid) return;

            m_oNode.RemoveAll();
        }

        /// <summary>
        /// Get value by key or attribute. This function will
        /// search for a node key, then search for the attribute key.
        /// If attribute does not contain the value, the function
        /// will return default value.
        /// </summary>
        /// <param name="strKey">Node name or attribute name to search.</param>
        /// <param name="strDefaultValue">Default value if it doesn't exist.</param>
        /// <returns>Returns a value stored in a tag.</returns>
        public string GetValue(string strKey, string strDefaultValue)
        {
            XmlNode oNode = GetNode(strKey);
            if (null != oNode) return XmlToString(oNode.InnerXml);

            XmlAttribute oAttribute = GetAttribute(strKey);
            if (null != oAttribute) return XmlToString(oAttribute.Value);

            return strDefaultValue;
        }

        /// <summary>
        /// Write value, but always create a new node.
        /// </summary>
        /// <param name="strKey">Node name.</param>
        /// <param name="strValue">Node value.</param>
        public void AddValue(string strKey, string strValue)
        {
            if (false == IsValid) return;

            XmlNode oNode = m_oDocument.CreateElement(strKey);
            if (null == oNode) return;

            oNode.InnerText = StringToXml(strValue);
            m_oNode.AppendChild(oNode);
        }

        /// <summary>
        /// Set the value for a key. If the key doesn't exist,
        /// a new one will be created.
        /// </summary>
        /// <param name="strKey">Element name or attribute name.</param>
        /// <param name="strValue">Value to store. If the name is an attribute,
        /// the value is stored in the attribute.</param>
        public void SetValue(string strKey, string strValue)
        {
            if (false == IsValid) return;

            XmlNode oNode = GetNode(strKey);
            if (null != oNode)
            {
                oNode.InnerText = StringToXml(strValue);
                return;
            }

            XmlAttribute oAttribute = GetAttribute(strKey);
            if (null != oAttribute)
            {
                oAttribute.Value = StringToXml(strValue);
                return;
            }

            // Create a new node since it doesnt exist.
            oNode = m_oDocument.CreateElement(strKey);
            if (null == oNode) return;

            oNode.InnerText = StringToXml(strValue);
            m_oNode.AppendChild(oNode);
        }

        /// <summary>
        /// Set a series of values from an Options object.
        /// </summary>
        /// <param name="oOptions">Options object.</param>
        public void SetValues(Options oOptions)
        {
            if (false == IsValid) return;
            if (false == oOptions.IsValid) return;

            XmlNode oNewNode = oOptions.m_oNode;
            if (oNewNode.OwnerDocument != m_oDocument) oNewNode = m_oDocument.ImportNode(oNewNode, true);

            // remove existing nodes with the same key, then add
            RemoveValue(oOptions.m_oNode.Name);
            m_oNode.AppendChild(oNewNode);
        }

        /// <summary>
        /// Get a sub-Options object, returns null if failed.
        /// This retains the existing xml data.
        /// </summary>
        /// <param name="strKey">Name of the sub-Options.</param>
        /// <returns>Options object associated with a node.
        /// This sub-options object only handles child nodes
        /// of the specified key.</returns>
        public Options GetOptions(string strKey)
        {
            if (false == IsValid) return null;

            XmlNode oNode = GetNode(strKey);
            if (null == oNode)
            {
                // Node did not exist in our start Options, so
                // assume this is used for output, then create new
                // and append. 
                // 
                // If we dont do this, we end up passing a null XmlNode object
                // to this options class to be used, causing a null pointer
                // exception
                XmlNode oNewNode = m_oDocument.CreateElement(strKey);
                if (null == oNewNode) return null;

                m_oNode.AppendChild(oNewNode);
                oNode = oNewNode;
            }

            if (null == oNode) return null;
            Options oOptions = new Options();
            if (null == oOptions) return null;

            oOptions.FromXmlNode(m_oDocument, oNode);
            return oOptions;
        }

        /// <summary>
        /// Add a sub-Options object, returns null if failed.
        /// </summary>
        /// <param name="strKey">Node Name for the new Options.</param>
        /// <returns>Options object associated with a node.
        /// This sub-options object only handles child nodes
        /// of the specified key.</returns>
        public Options AddOptions(string strKey)
        {
            if (false == IsValid) return null;

            XmlNode oNode = m_oDocument.CreateElement(strKey);
            if (null == oNode) return null;

            m_oNode.AppendChild(oNode);
            Options oOptions = new Options();
            if (null == oOptions) return null;

            oOptions.FromXmlNode(m_oDocument, oNode);
            return oOptions;
        }

        /// <summary>
        /// Get a bool value. 
        /// </summary>
        /// <param name="strKey">Name of the value.</param>
        /// <param name="bDefaultValue">Default value if it doesn't exist.</param>
        /// <returns>Returns stored value.</returns>
        public bool GetValueBool(string strKey, bool bDefaultValue)
        {
            string strDefaultValue = bDefaultValue ? "1" : "0";
            string strValue = GetValue(strKey, strDefaultValue);
            return strValue == "1";
        }

        /// <summary>
        /// Set a bool value.
        /// </summary>
        /// <param name="strKey">Name of the value.</param>
        /// <param name="bValue">Value to store.</param>
        public void SetValueBool(string strKey, bool bValue)
        {
            string strValue = bValue ? "1" : "0";
            SetValue(strKey, strValue);
        }

        /// <summary>
        /// Get an integer value. 
        /// </summary>
        /// <param name="strKey">Name of the value.</param>
        /// <param name="nDefaultValue">Default value if it doesn't exist.</param>
        /// <returns>Returns stored value.</returns>
        public int GetValueInt(string strKey, int nDefaultValue)
        {
            string strDefaultValue = nDefaultValue.ToString(NumberFormatInfo.InvariantInfo);
            string strValue = GetValue(strKey, strDefaultValue);
            int nReturn = nDefaultValue;
            if (false == int.TryParse(strValue, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nReturn))
                nReturn = nDefaultValue;
            return nReturn;
        }

        /// <summary>
        /// Set an integer value.
        /// </summary>
        /// <param name="strKey">Name of the value.</param>
        /// <param name="nValue">Value to store.</param>
        public void SetValueInt(string strKey, int nValue)
        {
            string strValue = nValue.ToString(NumberFormatInfo.InvariantInfo);
            SetValue(strKey, strValue);
        }

        /// <summary>
        /// Get a long value. 
        /// </summary>
        /// <param name="strKey">Name of the value.</param>
        /// <param name="nDefaultValue">Default value if it doesn't exist.</param>
        /// <returns>Returns stored value.</returns>
        public long GetValueLong(string strKey, long nDefaultValue)
        {
            string strDefaultValue = nDefaultValue.ToString(NumberFormatInfo.InvariantInfo);
            string strValue = GetValue(strKey, strDefaultValue);
            long nReturn = nDefaultValue;
            if (false == long.TryParse(strValue, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nReturn))
                nReturn = nDefaultValue;
            return nReturn;
        }

        /// <summary>
        /// Set a long value.
        /// </summary>
        /// <param name="strKey">Name of the value.</param>
        /// <param name="nValue">Value to store.</param>
        public void SetValueLong(string strKey, long nValue)
        {
            string strValue = nValue.ToString(NumberFormatInfo.InvariantInfo);
            SetValue(strKey, strValue);
        }

        /// <summary>
        /// Get a double value. 
        /// </summary>
        /// <param name="strKey">Name of the value.</param>
        /// <param name="dDefaultValue">Default value if it doesn't exist.</param>
        /// <returns>Returns stored value.</returns>
        public double GetValueDouble(string strKey, double dDefaultValue)
        {
            string strDefaultValue = dDefaultValue.ToString(NumberFormatInfo.InvariantInfo);
            string strValue = GetValue(strKey, strDefaultValue);
            double dReturn = dDefaultValue;
            if (false == double.TryParse(strValue, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out dReturn))
                dReturn = dDefaultValue;
            return dReturn;
        }

        /// <summary>
        /// Set a double value.
        /// </summary>
        /// <param name="strKey">Name of the value.</param>
        /// <param name="dValue">Value to store.</param>
        public void SetValueDouble(string strKey, double dValue)
        {
            string strValue = dValue.ToString(NumberFormatInfo.InvariantInfo);
            SetValue(strKey, strValue);
        }

        /// <summary>
        /// Read all child nodes within the root option node.
        /// </summary>
        /// <returns>Returns a list of strings stored in the option node.</returns>
        public List<string> GetValueStrings()
        {
            List<string> arrValues = new List<string>();
            try
            {
                for (int i = 0; i < XmlNode.ChildNodes.Count; i++)
                {
                    string strValue = XmlToString(XmlNode.ChildNodes[i].InnerXml);
                    if (null != strValue) arrValues.Add(strValue);
                }
            }
            catch { }

            return arrValues;
        }

        /// <summary>
        /// Clear the existing nodes, then insert a series of nodes with the specified key.
        /// </summary>
        /// <param name="strKey">Node name for each value.</param>
        /// <param name="arrValues">List of strings to store.</param>
        public void SetValueStrings(string strKey, List<string> arrValues)
        {
            try
            {
                // remove existing values
                RemoveAllValues();

                // set each element
                for (int i = 0; i < arrValues.Count; i++) AddValue(strKey, arrValues[i]);
            }
            catch { }
        }
        #endregion

        #region Public Global Functions

        /// <summary>
        /// Get an attribute as string. Not associated with the document.
        /// </summary>
        /// <param name="oNode">XmlNode object that contains the attribute.</param>
        /// <param name="strName">Name of the attribute.</param>
        /// <param name="strDefautValue">Default value if it doesn't exist.
        /// If this is null or attribute with the name doesn't exist,
        /// the function will return default value.</param>
        /// <returns>Returns attribute value.</returns>
        public static string XmlGetAttribute(XmlNode oNode, string strName, string strDefautValue)
        {
            try
            {
                if (null == oNode || null == oNode.Attributes || oNode.Attributes.Count < 1) return strDefautValue;
                XmlAttribute oAttribute = oNode.Attributes[strName];
                if (null == oAttribute || null == oAttribute.Value) return strDefautValue;

                return oAttribute.Value;
            }
            catch { }

            return strDefautValue;
        }

        #endregion

        #region Protected Members

        // Xml document object.
        protected XmlDocument m_oDocument = null;

        // Xml node object.
        protected XmlNode m_oNode = null;

        // Enable to save it to the disk.
        protected bool m_bAllowSave = true;

        #endregion
    }

}
