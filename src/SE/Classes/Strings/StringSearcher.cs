/*
 * Finds text in a single string, or line by line through a document supplied by the host through
 * events. The static Search overloads do the matching: one runs a regular expression, the other
 * clamps a start index and uses a substring or IndexOf/LastIndexOf. FindText gets a start line and
 * column from SearchGetPos, then pulls lines through SearchGetLine, stepping one line per pass. It
 * stops when FindTextInLine reports a hit through SearchDone, or when the host refuses a line.
 */
using System;
using System.Text.RegularExpressions;

namespace SE.Classes.Strings
{
  public class StringSearcher
  {
    /// <summary>
    /// Returns true with oMatch set to the hit, and RightToLeft makes a backward search yield the
    /// last match. Any exception, such as from an invalid pattern, is caught and yields false.
    /// </summary>
    static public bool Search(string strSearchWhere, string strSearchWhat, bool bIgnoreCase, bool bWholeWord, bool bForward, ref Match oMatch)
    {
      try
      {
        if (null == strSearchWhere)
          return false;
        if (null == strSearchWhat)
          return false;
        // An empty search text counts as found and leaves oMatch as it was passed in.
        if (strSearchWhat.Length < 1)
          return true;
        if (strSearchWhere.Length < 1)
          return false;

        oMatch = null;
        String strRegexWhat;
        // A whole-word search matches the text literally; otherwise the search text enters the
        // pattern as it stands, so any regex syntax in it is interpreted.
        if (bWholeWord)
          strRegexWhat = "\\b" + Regex.Escape(strSearchWhat) + "\\b";
        else
          strRegexWhat = strSearchWhat;

        RegexOptions oOptions = RegexOptions.Singleline;
        if (!bForward)
          oOptions |= RegexOptions.RightToLeft;
        if (bIgnoreCase)
          oOptions |= RegexOptions.IgnoreCase;
        oMatch = Regex.Match(strSearchWhere, strRegexWhat, oOptions);

        if (null == oMatch || !oMatch.Success)
        {
          oMatch = null;
          return false;
        }

        return true;
      }
      catch { }

      return false;
    }

    /// <summary>
    /// On success writes the match start to nPosition; on any failure nPosition is left unchanged.
    /// </summary>
    static public bool Search(string strSearchWhere, string strSearchWhat, bool bIgnoreCase, bool bWholeWord, bool bForward, ref int nPosition)
    {
      try
      {
        int nSearchWhereLength = 0;
        if (null == strSearchWhere)
          return false;
        nSearchWhereLength = strSearchWhere.Length;
        if (nSearchWhereLength < 1)
          return false;

        // An empty search text succeeds and only clamps nPosition into 0..Length-1, e.g. 10 in a
        // 4-character string becomes 3.
        if (null == strSearchWhat || strSearchWhat.Length < 1)
        {
          if (null == strSearchWhere)
            nPosition = -1;
          else
            nPosition = Math.Max(0, Math.Min(nPosition, nSearchWhereLength - 1));
          return true;
        }

        int nFoundPosition = -1;
        int nStartPosition = nPosition;
        // Forward clamps a negative start to 0 and fails past the end; backward fails below 0 and
        // clamps past the end to the last character.
        if (bForward)
        {
          if (nStartPosition < 0)
            nStartPosition = 0;
          if (nStartPosition >= nSearchWhereLength)
            return false;
        }
        else
        {
          if (nStartPosition < 0)
            return false;
          if (nStartPosition >= nSearchWhereLength)
            nStartPosition = nSearchWhereLength - 1;
        }


        if (bWholeWord)
        {
          Match oMatch = null;
          String strSubString = "";
          nStartPosition = Math.Max(0, Math.Min(nStartPosition, nSearchWhereLength - 1));
          // Forward searches from the start onward; backward searches the prefix up to and
          // including the start, so its indexes are already absolute.
          if (bForward)
            strSubString = strSearchWhere.Substring(nStartPosition);
          else
            strSubString = strSearchWhere.Substring(0, nStartPosition + 1);
          if (!Search(strSubString, strSearchWhat, bIgnoreCase, bWholeWord, bForward, ref oMatch))
            return false;
          if (null == oMatch || !oMatch.Success)
            return false;

          nFoundPosition = oMatch.Index;

          // Re-bases the substring index, e.g. "a cat" from 1 gives " cat", match at 1, result 2.
          if (bForward)
            nFoundPosition += nStartPosition;
        }
        else
        {
          if (bForward)
          {
            if (bIgnoreCase)
              nFoundPosition = strSearchWhere.IndexOf(strSearchWhat, nStartPosition, StringComparison.InvariantCultureIgnoreCase);
            else
              nFoundPosition = strSearchWhere.IndexOf(strSearchWhat, nStartPosition, StringComparison.InvariantCulture);
          }
          else
          {
            // LastIndexOf scans back from nStartPosition, so a match must end at or before it.
            if (bIgnoreCase)
              nFoundPosition = strSearchWhere.LastIndexOf(strSearchWhat, nStartPosition, StringComparison.InvariantCultureIgnoreCase);
            else
              nFoundPosition = strSearchWhere.LastIndexOf(strSearchWhat, nStartPosition, StringComparison.InvariantCulture);
          }
        }
        if (nFoundPosition < 0)
          return false;
        nPosition = nFoundPosition;
        return true;
      }
      catch { }
      return false;
    }

    public delegate void SearchDoneHandler(int nLine, int nStart, int nLength);
    public event SearchDoneHandler SearchDone;
    protected void OnSearchDone(int nLine, int nStart, int nLength)
    {
      if (null != SearchDone)
        SearchDone(nLine, nStart, nLength);
    }

    public delegate bool SearchGetPosHandler(bool bForward, ref int nLine, ref int nChar);
    public event SearchGetPosHandler SearchGetPos;
    protected bool OnSearchGetPos(bool bForward, ref int nLine, ref int nChar)
    {
      if (null != SearchGetPos)
        return SearchGetPos(bForward, ref nLine, ref nChar);
      return false;
    }

    public delegate bool SearchGetLineHandler(int nLine, int nChar, bool bForward, ref string strLine);
    public event SearchGetLineHandler SearchGetLine;
    protected bool OnSearchGetLine(int nLine, int nChar, bool bForward, ref string strLine)
    {
      if (null != SearchGetLine)
        return SearchGetLine(nLine, nChar, bForward, ref strLine);
      return false;
    }

    public void FindText(string strSearchWhat, bool bIgnoreCase, bool bWholeWord, bool bForward)
    {
      if (strSearchWhat.Length < 1)
        return;

      m_nSearchLine = -1;
      m_nSearchChar = -1;
      if (!OnSearchGetPos(bForward, ref m_nSearchLine, ref m_nSearchChar))
        return;

      int nDirection = bForward ? 1 : -1;
      while (true)
      {
        string strLine = "";
        if (!OnSearchGetLine(m_nSearchLine, m_nSearchChar, bForward, ref strLine))
          return;

        if (FindTextInLine(strLine, strSearchWhat, bIgnoreCase, bWholeWord, bForward))
          return;

        // -2 marks lines after the first, which FindTextInLine reports without a column offset.
        m_nSearchLine += nDirection;
        m_nSearchChar = -2;
      }
    }

    protected int m_nSearchLine = 0;
    protected int m_nSearchChar = 0;

    protected bool FindTextInLine(string strLine, string strTextSearch, bool bIgnoreCase, bool bWholeWord, bool bForward)
    {
      try
      {
        // -1 forward and Length backward are clamped by Search so the whole line is covered.
        int nStart = -1;
        if (!bForward)
          nStart = strLine.Length;

        if (!Search(strLine, strTextSearch, bIgnoreCase, bWholeWord, bForward, ref nStart))
          return false;

        // Only the first line of a forward search adds m_nSearchChar, taking the host's text to
        // start at that column, e.g. column 5 and a hit at 2 report 7.
        if (m_nSearchChar < -1 || !bForward)
          OnSearchDone(m_nSearchLine, nStart, strTextSearch.Length);
        else
          OnSearchDone(m_nSearchLine, m_nSearchChar + nStart, strTextSearch.Length);
        return true;
      }
      catch { }

      return false;
    }
  }
}
