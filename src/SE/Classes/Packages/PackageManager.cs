/*
 * Finds libraries in one folder whose names match a pattern, loads each by path and, through
 * reflection, calls an Install method on a type it creates from it, passing the target folder. A
 * failure in one library is swallowed so the rest still run; Create returns false only when
 * listing the folder throws.
 */
using System;
using System.Reflection;
using System.IO;

namespace SE.Classes.Packages
{
  public class PackageManager
  {
    public bool Create(string sPackagesFolderPath, string sFolderWhereToInstall)
    {
      try
      {
        string[] arFiles = Directory.GetFiles(sPackagesFolderPath, "SE-Explorer*.dll");
        if(null == arFiles || arFiles.Length < 1)
          return true;

        for(int i = 0; i < arFiles.Length; ++i)
          InstallPackage(arFiles[i], sFolderWhereToInstall);
        return true;
      }
      catch
      {
      }
      return false;
    }

    private void InstallPackage(string sPackageFilePath, string sFolderWhereToInstall)
    {
      Assembly oAssembly = null;
      object oPackageFile = null;
      try
      {
        oAssembly = Assembly.LoadFile(sPackageFilePath);
        if(null == oAssembly)
          return;

        oPackageFile = oAssembly.CreateInstance("SE.Classes.Packages.PackageFile");
        if(null == oPackageFile)
          return;

        Type packageFileType = oPackageFile.GetType();
        MethodInfo installMethodInfo = packageFileType.GetMethod("Install");
        if(null == installMethodInfo)
          return;
        // Install must take one argument that a string can fill; its return value is discarded.
        installMethodInfo.Invoke(oPackageFile, new object[]{sFolderWhereToInstall});
      }
      catch
      {
      }
    }
  }
}
