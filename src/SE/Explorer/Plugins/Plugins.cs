/*
 * Keeps a registry that maps file extensions to Plugin lists. Entries come from an XML
 * description, a single extension, an array or a semicolon mask, and all of them go through
 * AddExtension. GetPluginsByPath merges the entries for a file's lowercased extension with the
 * generic ".*" entries, and ToXml writes the registry out again. Bad input is swallowed by empty
 * catch blocks, so failed adds are silent.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Windows.Forms;

namespace SE.Explorer.Plugins
{
public class Plugins
{
// ============================================================================
protected Hashtable m_oHashExtensions = new Hashtable();
// ============================================================================
public void Add(string strXML)
{
try
	{
	XmlDocument oXmlDocument = new XmlDocument();
	oXmlDocument.LoadXml(strXML);

	// Each child of the document's first node is one entry, e.g. <Plugins><txt Type="A.B"
	// Name="Text"/></Plugins> registers type A.B under ".txt".
	XmlNode oXmlNode = oXmlDocument.FirstChild;

	for(int i = 0; i < oXmlNode.ChildNodes.Count; i++)
		{
		XmlNode oXmlPluginNode = oXmlNode.ChildNodes[i];
		try
			{
			XmlAttribute oXmlTypeAttribute = oXmlPluginNode.Attributes["Type"];
			XmlAttribute oXmlNameAttribute = oXmlPluginNode.Attributes["Name"];
			// Entries missing either attribute are skipped, and the inner try keeps one bad entry
			// from stopping the rest.
			if(oXmlTypeAttribute == null || null == oXmlNameAttribute)
				continue;

			string strExtension = "." + oXmlPluginNode.Name;
			string strType = oXmlTypeAttribute.Value;
			string strName = oXmlNameAttribute.Value;

			this.AddExtension(strExtension, strType, strName);
			}
		catch{}
		}
	}
catch{}
} // Add

// ============================================================================
public void Add(string arrExtension, string strType, string strName)
{
this.AddExtension(arrExtension, strType, strName);
} // Add

// ============================================================================
public void Add(string[] arrExtensions, string strType, string strName)
{
this.AddExtensions(arrExtensions, strType, strName);
} // Add

// ============================================================================
public void AddMask(string strExtensions, string strType, string strName)
{
// For example "*.txt;*.log" becomes ".txt;.log" and splits into ".txt" and ".log".
string strFix = strExtensions.Replace("*", "");

string[] arrExtensions = strFix.Split(new char[] { ';' });
this.AddExtensions(arrExtensions, strType, strName);
} // AddMask

// ============================================================================
public bool GetPluginsByPath(string strFullPath, ref Plugin oPlugin)
{
oPlugin = null;

try
	{
	oPlugin = new Plugin();
	if(null == oPlugin)
		return false;

	// Lowercased to match the registry keys; specific entries are added before generic ones so
	// they come first in the result.
	string strExtension = (new FileInfo(strFullPath)).Extension.ToLower();
	Plugin oPluginsSpecific = this.GetPluginsByExtension(strExtension);
	Plugin oPluginsGeneric = this.GetPluginsByExtension(".*");
	if(null != oPluginsSpecific)
		oPlugin.AddRange(oPluginsSpecific);
	if(null != oPluginsGeneric)
		oPlugin.AddRange(oPluginsGeneric);

	// Drops any later entry whose type matches an earlier one, ignoring case, so an
	// extension-specific entry wins over a generic one; j-- rechecks the element that moved into
	// slot j.
	for(int i = 0; i < oPlugin.Count; i++)
		for(int j = i + 1; j < oPlugin.Count; j++)
			if(String.Compare(oPlugin[i].Type, oPlugin[j].Type, true) == 0)
				{
				oPlugin.RemoveAt(j);
				j--;
				}

	return true;
	}
catch{}
return false;
} // GetPluginsByPath

// ============================================================================
protected void AddExtensions(string[] arrExtensions, string strType, string strName)
{
try
	{
	if(null == arrExtensions || arrExtensions.Length < 1)
		return;

	for(int i = 0; i < arrExtensions.Length; i++)
		this.AddExtension(arrExtensions[i], strType, strName);
	}
catch{}
} // AddExtensions

// ============================================================================
protected void AddExtension(string strExtension, string strType, string strName)
{
// Null or empty extensions are ignored; the first registration creates the Plugin and later ones
// append to it, even when the same type is already listed.
if(null == strExtension || strExtension.Length < 1)
	return;

try
	{
	object oPluginObject = this.m_oHashExtensions[strExtension];
	if(null == oPluginObject)
		this.m_oHashExtensions.Add(strExtension, new Plugin(strExtension, strType, strName));
	else
		{
		Plugin oPlugin = oPluginObject as Plugin;
		oPlugin.Add(new PluginInfo(strType, strName));
		}
	}
catch{}
} // AddExtension

// ============================================================================
protected Plugin GetPluginsByExtension(string strExtension)
{
try
	{
	return this.m_oHashExtensions[strExtension] as Plugin;
	}
catch{}
return null;
} // GetPluginsByExtension

// ============================================================================
public string ToXml()
{
string strPlugins = "";

// Hashtable enumeration order is not defined, so the order of extensions in the output can vary.
IDictionaryEnumerator oPlugins = this.m_oHashExtensions.GetEnumerator();
oPlugins.Reset();
while(oPlugins.MoveNext())
	{
	string strKey = oPlugins.Key as string;
	Plugin oPlugin = oPlugins.Value as Plugin;

	// SecurityElement.Escape keeps quotes and angle brackets in keys and names from breaking the
	// XML.
	strPlugins += "<Plugin Extension=\"" + System.Security.SecurityElement.Escape(strKey) + "\">";
	for(int i = 0; i < oPlugin.Count; i++)
		strPlugins += "<Plugin Type=\"" + System.Security.SecurityElement.Escape(oPlugin[i].Type)
		   + "\" Name=\"" + System.Security.SecurityElement.Escape(oPlugin[i].Name) + "\" />";
	strPlugins += "</Plugin>";
	}

return "<Plugins>" + strPlugins + "</Plugins>";
} // ToXml
} // Plugins
}
