/*
 * Writes an in-memory byte array to a fixed path, once per instance. Decompress treats an existing
 * file of equal length as already deployed, otherwise creates the parent folder and writes the
 * bytes, caching success in a flag so later calls return at once; any exception leaves the flag
 * false.
 */
namespace SE.Classes.Packages
{
  public class PackageBase
  {
    #region members

    private bool m_bInstalled = false;
    private string m_sFilePath = "";
    private byte [] m_arBinary = null;

    public string FilePath
    {
      get { return m_sFilePath; }
    }
    #endregion

    public PackageBase(string sFilePath, byte [] arBinary)
    {
      m_arBinary = arBinary;
      m_sFilePath = sFilePath;
    }

    public bool Decompress()
    {
      try
      {
        if(m_bInstalled)
          return true;
        if(null == m_arBinary)
          return false;
        long lActualSize, lPackageSize;
        if(System.IO.File.Exists(m_sFilePath))
        {
          lActualSize = (new System.IO.FileInfo(m_sFilePath)).Length;
          lPackageSize = m_arBinary.Length;
          // Only the length is compared, so a different file of the same size is kept unchanged.
          if(lActualSize == lPackageSize)
          {
            m_bInstalled = true;
            return true;
          }
        }
        string sDirectoryPath = System.IO.Path.GetDirectoryName(m_sFilePath);
        System.IO.Directory.CreateDirectory(sDirectoryPath);
        System.IO.File.WriteAllBytes(m_sFilePath, m_arBinary);
        m_bInstalled = true;
      }
      catch
      {
        m_bInstalled = false;
      }
      return m_bInstalled;
    }
  }
}
