/*
 * Holds an item's text and an arbitrary tag object. The text list is created on first access to
 * Text with one empty entry, which backs Text, so an item whose Text was never touched reports
 * length zero.
 */
using System.Collections.Generic;

namespace SE.Explorer.Tabs.Advanced.FolderCompare.Controls
{
  public class ListBoxItem
  {
    List<string> m_arTexts = null;
    object m_oTag = null;
    public object Tag { 
      get { return m_oTag; }
      set { m_oTag = value; }
    }

    public string Text
    {
      get { SafeCreate();  return m_arTexts[0]; }
      set { SafeCreate();  m_arTexts[0] = value; }
    }

    public ListBoxItem()
    {
    }

    public ListBoxItem(string sText)
    {
      Text = sText;
    }

    void SafeCreate()
    {
      if (null == m_arTexts)
      {
        m_arTexts = new List<string>();
        m_arTexts.Add("");
      }
    }

    public int GetTextLength()
    {
      if (null == m_arTexts)
        return 0;

      // Sums the lengths of all stored strings, which here is just Text's length.
      int iLength = 0;
      foreach (string s in m_arTexts)
        iLength += s.Length;
      return iLength; 
    }    
  }
}
