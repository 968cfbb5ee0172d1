/*
 * Plugin groups PluginInfo entries, each a type name plus a display name, under one file
 * extension, and turns an entry into a view object. Get(int) checks the index and the type name,
 * then passes the name to the static Get(string), which creates the type by reflection. Every
 * failure yields null.
 */
using System;
using SE.Explorer.Tabs.View;

namespace SE.Explorer.Plugins
{
public class PluginInfo
{
// ============================================================================
public string Type { get { return this.m_strType; } }

public string Name { get { return this.m_strName; } }

/// <summary>
/// Starts as an empty string, so Type stays non-null unless the constructor is given null.
/// </summary>
protected string m_strType = "";

protected string m_strName = "";

public PluginInfo(string strType, string strName)
{
this.m_strType = strType;
this.m_strName = strName;
} // PluginInfo
} // PluginInfo

public class Plugin : System.Collections.Generic.List<PluginInfo>
{
// ============================================================================
public string Extension
   { get { return this.m_strExtension; } }

private string m_strExtension = "";

// ============================================================================
public Plugin()
{
} // Plugin

// ============================================================================
public Plugin(string strExtension)
{
this.m_strExtension = strExtension;
} // Plugin

// ============================================================================
public Plugin(string strExtension, string strType, string strName)
{
this.m_strExtension = strExtension;
this.Add(new PluginInfo(strType, strName));
} // Plugin

// ============================================================================
/// <summary>
/// Gets the plug-in.
/// </summary>
/// <param name="nIndex">The index.</param>
/// <returns></returns>
public ExplorerWindowFileViewBase Get(int nIndex)
{
try
	{
	if(nIndex < 0 || nIndex >= this.Count)
		return null;

	PluginInfo oPluginInfo = this[nIndex];
	if(null == oPluginInfo)
		return null;

	// A null or empty type name cannot be created, so it returns null instead of being passed on.
	if(null == oPluginInfo.Type || oPluginInfo.Type.Length < 1)
		return null;

	return Plugin.Get(oPluginInfo.Type);
	}
catch{}
return null;
} // Get

// ============================================================================
/// <summary>
/// Gets a plug-in.
/// </summary>
/// <param name="strType">Type of the plug-in.</param>
/// <returns></returns>
public static ExplorerWindowFileViewBase Get(string strType)
{
try
	{
	if(null == strType || strType.Length < 1)
		return null;

	// Get a reference to the plug-in DLL
	System.Reflection.Assembly oPluginAssembly =
	   System.Reflection.Assembly.GetCallingAssembly();

	// The type name must be fully qualified and must exist in the assembly returned by
	// GetCallingAssembly; CreateInstance returns null when no such type is found.
	object oObject = oPluginAssembly.CreateInstance(strType);
	if(null == oObject)
		return null;

	// A type that exists but does not derive from ExplorerWindowFileViewBase also gives null
	// through the as cast.
	return oObject as ExplorerWindowFileViewBase;
	}
catch{}
return null;
} // Get
} // Plugin
}
