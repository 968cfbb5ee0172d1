
/*
 * Holds three status text values; each SetStatus overload replaces all three at once and blanks
 * the ones not passed to "", while the properties read or set each value on its own.
 */
namespace SE.Explorer.Classes {
  public class StatusManager {
    /// <summary>
    /// All three values start as empty strings, so readers get null only if a caller assigns null.
    /// </summary>
    private string m_strValue1 = "";
    private string m_strValue2 = "";
    private string m_strValue3 = "";

    public string Value1 {
      get {return(m_strValue1);}
      set {m_strValue1 = value;}
    }
    public string Value2 {
      get {return(m_strValue2);}
      set {m_strValue2 = value;}
    }
    public string Value3 {
      get {return(m_strValue3);}
      set {m_strValue3 = value;}
    }
    public void SetStatus(string strValue1) {
      m_strValue1 = strValue1;
      m_strValue2 = "";
      m_strValue3 = "";
    }
    public void SetStatus(string strValue1, string strValue2) {
      m_strValue1 = strValue1;
      m_strValue2 = strValue2;
      m_strValue3 = "";
    }
    public void SetStatus(string strValue1, string strValue2, string strValue3) {
      m_strValue1 = strValue1;
      m_strValue2 = strValue2;
      m_strValue3 = strValue3;
    }
  }
}
