/*
 * Describes one queued file-system or FTP operation as a type code, two paths and one flag, and
 * runs it on request. Factory methods fill those fields for each kind of operation, while
 * CreateFromOptions/ToOptions and CreateFromString/ToString turn the type, paths and flag to and
 * from stored text, leaving out the FTP client. Execute dispatches on the type code to a private
 * method that does the work and turns any exception into a false result, while cases with nothing
 * to do, such as an absent file to delete, return true. Only file copies report byte progress,
 * using the per-instance copier and the source size recorded when the operation is built.
 */
using System;
using System.Globalization;
using System.IO;
using SE;
using SE.Classes;
using SE.IO.File;
using SE.IO.Ftp;

namespace SE.Explorer.Classes.Tasks {
   /// <summary>
   /// File operation
   /// </summary>
   public class FileOperation {
      #region Constants ////////////////////////////////////////////////////////////////
      /// <summary>Unknown operation</summary>
      public const int c_nTypeUnknown = 0;
      /// <summary>File copy operation</summary>
      public const int c_nTypeFileCopy = 1;
      /// <summary>File move operation</summary>
      public const int c_nTypeFileMove = 2;
      /// <summary>File delete operation</summary>
      public const int c_nTypeFileDelete = 3;
      /// <summary>Folder create operation</summary>
      public const int c_nTypeFolderCreate = 4;
      /// <summary>Folder delete operation</summary>
      public const int c_nTypeFolderDelete = 5;
      /// <summary>Folder rename/move operation</summary>
      public const int c_nTypeFolderRename = 6;

      /// <summary>Recycle prepare operation</summary>
      public const int c_nTypeRecyclePrepare = 7;
      /// <summary>Recycle delete operation</summary>
      public const int c_nTypeRecycleDelete = 8;

      /// <summary>FTP file delete opertation</summary>
      public const int c_nTypeFtpFileDelete = 101;
      /// <summary>FTP file rename opertation</summary>
      public const int c_nTypeFtpFileRename = 102;
      /// <summary>FTP file upload opertation</summary>
      public const int c_nTypeFtpFileUpload = 103;
      /// <summary>FTP file download opertation</summary>
      public const int c_nTypeFtpFileDownload = 104;
      /// <summary>FTP folder delete opertation</summary>
      public const int c_nTypeFtpFolderDelete = 111;
      /// <summary>FTP folder upload opertation</summary>
      public const int c_nTypeFtpFolderUpload = 112;
      /// <summary>FTP folder download opertation</summary>
      public const int c_nTypeFtpFolderDownload = 113;
      #endregion
      #region Public accessors /////////////////////////////////////////////////////////
      /// <summary>
      /// Type
      /// </summary>
      public int Type { 
         // Holds one of the c_nType constants; a value read from text that matches none of them
         // makes Execute return false and GetName return an empty string.
         get { return m_nType; } 
      }
      /// <summary>
      /// Path 1
      /// </summary>
      public String Path1 { 
         // Source path for most types; for folder create it is the folder to create, and for the
         // recycle types it is the item being recycled.
         get { return m_strPath1; } 
      }
      /// <summary>
      /// Path 2
      /// </summary>
      public String Path2 { 
         // Stays empty for types whose factory sets only Path1, such as the deletes and folder
         // create; for FTP file upload it is the remote folder the client switches to before
         // uploading.
         get { return m_strPath2; } 
      }

      /// <summary>
      /// Bytes finished
      /// </summary>
      public double SizeDone {
         get { 
            // For a copy the count is read from the copier each time; every other type reports a
            // fixed 1, which matches their default total of 1.
            if(c_nTypeFileCopy==m_nType) return m_oCopyFile.BytesCopied;
            return 1;
         }
      }

      /// <summary>
      /// Total bytes 
      /// </summary>
      public double SizeTotal { 
         // Source file length for copies, or 0 if it could not be read; 1 for every other type,
         // whether set by the factory or left at the field default.
         get { return m_dSizeTotal; } 
      }
      
      /// <summary>
      /// Operation progress
      /// </summary>
      public double Progress {
         get { 
            // Example: a 200-byte source with 50 bytes copied gives 0.25; a zero total, as when
            // the source length could not be read, yields 0 rather than dividing by zero. Other
            // types report no fractional progress.
            if(c_nTypeFileCopy==m_nType) return SizeTotal>0 ? SizeDone/SizeTotal : 0;
            return 0;
         }
      }

      /// <summary>
      /// Creates new instance of the file operation from the options object
      /// </summary>
      /// <param name="oOptions">options</param>
      /// <returns>file operation</returns>
      static public FileOperation CreateFromOptions(SE.Classes.Options oOptions) {
         // A null options object gives null rather than an empty operation.
         if (null == oOptions) return null;
         FileOperation oOperation = new FileOperation();
         // Parsed with invariant culture to match what ToOptions writes; a missing key yields "0",
         // and text that is not an integer also falls back to unknown, so Execute would do nothing
         // and return false.
         if (!Int32.TryParse(oOptions.GetValue("Type", "0"), NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out oOperation.m_nType))
            oOperation.m_nType = c_nTypeUnknown;
         oOperation.m_strPath1 = oOptions.GetValue("Path1", "");
         oOperation.m_strPath2 = oOptions.GetValue("Path2", "");
         // Only the exact text "1" sets the flag; anything else, including a missing key, leaves
         // it false.
         oOperation.m_bParam1 = "1"==oOptions.GetValue("Param1", "0");
         // The copy total is re-read from disk at restore time, so it reflects the source as it is
         // now, and is 0 if the file is gone.
         if(c_nTypeFileCopy==oOperation.m_nType) oOperation.m_dSizeTotal = GetFileSize(oOperation.m_strPath1);
         // No FTP client is stored or restored, so an FTP operation rebuilt here has a null client
         // and its Execute method returns false.
         return oOperation;
      }

      /// <summary>
      /// Copies the file operation to the options object
      /// </summary>
      /// <param name="oOptions">options</param>
      /// <returns>true - operation copied</returns>
      public bool ToOptions(SE.Classes.Options oOptions) {
         // Returns false without writing anything when no options object is given.
         if (null == oOptions) return false;
         // Written with invariant culture so CreateFromOptions parses the same number back on any
         // locale.
         oOptions.SetValue("Type", m_nType.ToString(NumberFormatInfo.InvariantInfo));
         oOptions.SetValue("Path1", m_strPath1);
         oOptions.SetValue("Path2", m_strPath2);
         // The flag is stored as "1" or "0", the exact form CreateFromOptions tests for.
         if(m_bParam1) oOptions.SetValue("Param1", "1");
         else oOptions.SetValue("Param1", "0");
         return true;
      }

      /// <summary>
      /// Makes new instance of the file operation from string containing serialized 
      /// operation data
      /// </summary>
      /// <param name="strText">serialized operation data</param>
      /// <returns>file operation</returns>
      static public FileOperation CreateFromString(string strText) {
         // Null or empty text gives null.
         if(null == strText || strText.Length < 1) return null;
         string[] arrTokens = strText.Split('|');
         // The format is type|path1|path2|flag as written by ToString; any other token count,
         // including one caused by a '|' inside either path, rejects the whole string with null.
         if(arrTokens == null || 4 != arrTokens.Length) return null;
         FileOperation oInstance = new FileOperation();
         // Same fallback as CreateFromOptions: non-numeric type text becomes the unknown type.
         if (!Int32.TryParse(arrTokens[0], NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out oInstance.m_nType))
            oInstance.m_nType = c_nTypeUnknown;
         oInstance.m_strPath1 = arrTokens[1];
         oInstance.m_strPath2 = arrTokens[2];
         // Only the exact token "1" sets the flag.
         oInstance.m_bParam1 = "1"==arrTokens[3];
         // As with options, the copy size is taken from the file on disk now, or 0 if it cannot be
         // read.
         if(c_nTypeFileCopy==oInstance.m_nType) oInstance.m_dSizeTotal = GetFileSize(oInstance.m_strPath1);
         return oInstance;
      }

      /// <summary>
      /// Serialized as a string
      /// </summary>
      /// <returns>file operation serialized as a string</returns>
      public override string ToString() {
         // Example: a copy of a.txt to b.txt with overwrite yields "1|a.txt|b.txt|1", which
         // CreateFromString splits back into the same four fields; the FTP client and sizes are
         // not written.
         String str = "";
         str += m_nType.ToString(NumberFormatInfo.InvariantInfo)+"|";
         str += m_strPath1+"|";
         str += m_strPath2+"|";
         str += m_bParam1?"1":"0";
         return str;
      }
      #endregion
      #region Public methods ///////////////////////////////////////////////////////////
      /// <summary>
      /// Creates file copy operation
      /// </summary>
      /// <param name="strSourceFilePath">source file path</param>
      /// <param name="strResultFilePath">results file path</param>
      /// <param name="bOverwrite">true - overwrites file</param>
      /// <returns>file operation</returns>
      static public FileOperation CreateFileCopy(string strSourceFilePath, string strResultFilePath, 
         bool bOverwrite) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeFileCopy;
         oOperation.m_strPath1 = strSourceFilePath;
         oOperation.m_strPath2 = strResultFilePath;
         oOperation.m_bParam1 = bOverwrite;
         // The size is captured now for progress reporting; FileInfo.Length throws when the source
         // does not exist, and the catch leaves 0, which makes Progress report 0.
         try {
            System.IO.FileInfo fiSource = new System.IO.FileInfo(strSourceFilePath);
            oOperation.m_dSizeTotal = fiSource.Length;
         }
         catch {
            oOperation.m_dSizeTotal = 0;
         }
         return oOperation;
      }
      /// <summary>
      /// Creates file move operation
      /// </summary>
      /// <param name="strSourceFilePath">source file path</param>
      /// <param name="strResultFilePath">results file path</param>
      /// <param name="bOverwrite">true - overwrites file</param>
      /// <returns>file operation</returns>
      static public FileOperation CreateFileMove(string strSourceFilePath, string strResultFilePath, 
         bool bOverwrite) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeFileMove;
         oOperation.m_strPath1 = strSourceFilePath;
         oOperation.m_strPath2 = strResultFilePath;
         oOperation.m_bParam1 = bOverwrite;
         // Move, delete, folder and FTP operations carry no byte count, so their total is the
         // placeholder 1.
         oOperation.m_dSizeTotal = 1;
         return oOperation;
      }
      /// <summary>
      /// Creates file delete operation
      /// </summary>
      /// <param name="strSourceFilePath">source file path</param>
      /// <returns>file operation</returns>
      static public FileOperation CreateFileDelete(string strSourceFilePath) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeFileDelete;
         oOperation.m_strPath1 = strSourceFilePath;
         oOperation.m_dSizeTotal = 1;
         return oOperation;
      }
      /// <summary>
      /// Creates folder create operation
      /// </summary>
      /// <param name="strResultFolderPath">result folder path</param>
      /// <returns>file operation</returns>
      static public FileOperation CreateFolderCreate(string strResultFolderPath) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeFolderCreate;
         oOperation.m_strPath1 = strResultFolderPath;
         oOperation.m_dSizeTotal = 1;
         return oOperation;
      }
      /// <summary>
      /// Creates folder delete operation
      /// </summary>
      /// <param name="strSourceFolderPath">folder path to be deleted</param>
      /// <param name="bDontDeleteIfNotEmpty">true - deletes only empty folders</param>
      /// <returns>file operation</returns>
      static public FileOperation CreateFolderDelete(string strSourceFolderPath, 
         bool bDontDeleteIfNotEmpty) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeFolderDelete;
         oOperation.m_strPath1 = strSourceFolderPath;
         // For this type the flag means leave the folder in place when it has any entries.
         oOperation.m_bParam1 = bDontDeleteIfNotEmpty;
         oOperation.m_dSizeTotal = 1;
         return oOperation;
      }
      /// <summary>
      /// Creates folder rename/move operation
      /// </summary>
      /// <param name="strSourceFolderPath">folder path to be renamed/moved</param>
      /// <param name="strResultFolderPath">renamed folder path</param>
      /// <returns>file operation</returns>
      static public FileOperation CreateFolderRename(string strSourceFolderPath, 
         string strResultFolderPath) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeFolderRename;
         oOperation.m_strPath1 = strSourceFolderPath;
         oOperation.m_strPath2 = strResultFolderPath;
         oOperation.m_dSizeTotal = 1;
         return oOperation;
      }
      /// <summary>
      /// Creates operation that clears the attributes of an item
      /// before it is deleted to the recycle bin
      /// </summary>
      /// <param name="strSourcePath">path of the item to be deleted</param>
      /// <param name="bFile">if true - item is file otherwise folder</param>
      /// <returns>file operation</returns>
      static public FileOperation CreateRecyclePrepare(string strSourcePath, bool bFile) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeRecyclePrepare;
         oOperation.m_strPath1 = strSourcePath;
         // The flag selects the attribute call in ExecuteRecyclePrepare: file when true, folder
         // when false; the size total keeps its field default of 1.
         oOperation.m_bParam1 = bFile;
         return oOperation;
      }
      /// <summary>
      /// Creates operation that deletes an item to the recycle bin
      /// </summary>
      /// <param name="strSourcePath">path of the item to be deleted</param>
      /// <returns>file operation</returns>
      static public FileOperation CreateRecycleDelete(string strSourcePath) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeRecycleDelete;
         oOperation.m_strPath1 = strSourcePath;
         oOperation.m_dSizeTotal = 1;
         return oOperation;
      }

      /// <summary>
      /// Each FTP factory keeps the client reference as given; it is not part of the serialized
      /// form, and a null client makes the matching Execute method return false.
      /// </summary>
      static public FileOperation CreateFtpFileDelete(string strSourcePath, FtpClient oFtpClient) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeFtpFileDelete;
         oOperation.m_strPath1 = strSourcePath;
         oOperation.m_dSizeTotal = 1;
         oOperation.m_oFtpClient = oFtpClient;
         return oOperation;
      }

      /// <summary>
      /// bOverwrite travels in the shared flag field and is passed unchanged to RenameFile.
      /// </summary>
      static public FileOperation CreateFtpFileRename(string strSourcePath, string strResultPath, bool bOverwrite, FtpClient oFtpClient) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeFtpFileRename;
         oOperation.m_strPath1 = strSourcePath;
         oOperation.m_strPath2 = strResultPath;
         oOperation.m_bParam1 = bOverwrite;
         oOperation.m_dSizeTotal = 1;
         oOperation.m_oFtpClient = oFtpClient;
         return oOperation;
      }
      /// <summary>
      /// Path2 is the remote folder the client changes to before the upload, and the flag carries
      /// bResume.
      /// </summary>
      static public FileOperation CreateFtpFileUpload(string strSourcePath, string strResultFolderPath, bool bResume, FtpClient oFtpClient) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeFtpFileUpload;
         oOperation.m_strPath1 = strSourcePath;
         oOperation.m_strPath2 = strResultFolderPath;
         oOperation.m_bParam1 = bResume;
         oOperation.m_dSizeTotal = 1;
         oOperation.m_oFtpClient = oFtpClient;
         return oOperation;
      }
      /// <summary>
      /// The flag carries bResume and is passed to Download together with both paths.
      /// </summary>
      static public FileOperation CreateFtpFileDownload(string strSourcePath, string strResultPath, bool bResume, FtpClient oFtpClient) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeFtpFileDownload;
         oOperation.m_strPath1 = strSourcePath;
         oOperation.m_strPath2 = strResultPath;
         oOperation.m_bParam1 = bResume;
         oOperation.m_dSizeTotal = 1;
         oOperation.m_oFtpClient = oFtpClient;
         return oOperation;
      }
      static public FileOperation CreateFtpFolderDelete(string strSourcePath, FtpClient oFtpClient) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeFtpFolderDelete;
         oOperation.m_strPath1 = strSourcePath;
         oOperation.m_dSizeTotal = 1;
         oOperation.m_oFtpClient = oFtpClient;
         return oOperation;
      }
      /// <summary>
      /// Only a source path is stored; Path2 stays empty and the flag carries bRecurse for
      /// UploadDirectory.
      /// </summary>
      static public FileOperation CreateFtpFolderUpload(string strSourcePath, bool bRecurse, FtpClient oFtpClient) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeFtpFolderUpload;
         oOperation.m_strPath1 = strSourcePath;
         oOperation.m_bParam1 = bRecurse;
         oOperation.m_dSizeTotal = 1;
         oOperation.m_oFtpClient = oFtpClient;
         return oOperation;
      }
      /// <summary>
      /// No flag is used here; both paths go straight to DownloadDirectory.
      /// </summary>
      static public FileOperation CreateFtpFolderDownload(string strSourcePath, string strResultFolderPath, FtpClient oFtpClient) {
         FileOperation oOperation = new FileOperation();
         oOperation.m_nType = c_nTypeFtpFolderDownload;
         oOperation.m_strPath1 = strSourcePath;
         oOperation.m_strPath2 = strResultFolderPath;
         oOperation.m_dSizeTotal = 1;
         oOperation.m_oFtpClient = oFtpClient;
         return oOperation;
      }

      /// <summary>
      /// Executes file operation
      /// </summary>
      /// <returns>execution result</returns>
      public bool Execute() {
         // Dispatch is by exact type code; an unknown or unlisted code falls through to false
         // without touching the file system.
         if(c_nTypeFileCopy==m_nType) return ExecuteFileCopy();
         if(c_nTypeFileMove==m_nType) return ExecuteFileMove();
         if(c_nTypeFileDelete==m_nType) return ExecuteFileDelete();
         if(c_nTypeFolderCreate==m_nType) return ExecuteFolderCreate();
         if(c_nTypeFolderDelete==m_nType) return ExecuteFolderDelete();
         if(c_nTypeFolderRename==m_nType) return ExecuteFolderRename();
         if(c_nTypeRecyclePrepare==m_nType) return ExecuteRecyclePrepare();                     
         if(c_nTypeRecycleDelete==m_nType) return ExecuteRecycleDelete();                     

         if(c_nTypeFtpFileDelete==m_nType) return ExecuteFtpFileDelete();
         if(c_nTypeFtpFileRename==m_nType) return ExecuteFtpFileRename();
         if(c_nTypeFtpFileUpload==m_nType) return ExecuteFtpFileUpload();
         if(c_nTypeFtpFileDownload==m_nType) return ExecuteFtpFileDownload();
         if(c_nTypeFtpFolderDelete==m_nType) return ExecuteFtpFolderDelete();
         if(c_nTypeFtpFolderUpload==m_nType) return ExecuteFtpFolderUpload();
         if(c_nTypeFtpFolderDownload==m_nType) return ExecuteFtpFolderDownload();
         return false;
      }

      /// <summary>
      /// Gets operation name
      /// </summary>
      /// <param name="strSeparator">separator between name tokens</param>
      /// <returns>localized operation name</returns>
      public string GetName(string strSeparator) {
         // Example: GetName(" ") for a copy of a.txt to b.txt gives "Copying the file a.txt to
         // b.txt"; the separator goes between every token.
         if(c_nTypeFileCopy==m_nType) {
            return "Copying the file"+strSeparator
               +Path1+strSeparator
               +"to"+strSeparator
               +Path2;
         }
         if(c_nTypeFileDelete==m_nType) {
            return "Deleting the file"+strSeparator
               +Path1;
         }
         if(c_nTypeFileMove==m_nType) {
            return "Moving the file"+strSeparator
               +Path1+strSeparator
               +"to"+strSeparator
               +Path2;
         }
         if(c_nTypeFolderCreate==m_nType) {
            return "Creating the folder"+strSeparator
               +Path1;
         }
         if(c_nTypeFolderDelete==m_nType) {
            return "Deleting the folder"+strSeparator
               +Path1;
         }
         if(c_nTypeFolderRename==m_nType) {
            return "Renaming"+strSeparator
               +Path1+strSeparator
               +"to"+strSeparator
               +Path2;
         }
         // Both recycle labels end with a trailing separator, unlike the other names.
         if(c_nTypeRecyclePrepare==m_nType) {
            return "Processing"+strSeparator
               +Path1+strSeparator;
         }
         if(c_nTypeRecycleDelete==m_nType) {
            return "Deleting to recycle bin"+strSeparator
               +Path1+strSeparator;
         }                     

         if(c_nTypeFtpFileDelete==m_nType) {
            return "Deleting ftp file"+strSeparator
               +Path1;
         }
         if(c_nTypeFtpFileRename==m_nType) {
            return "Renaming ftp file"+strSeparator
               +Path1+strSeparator
               +"to"+strSeparator
               +Path2;
         }
         if(c_nTypeFtpFileUpload==m_nType) {
            return "Uploading ftp file"+strSeparator
               +Path1+strSeparator
               +"to"+strSeparator
               +Path2;
         }
         if(c_nTypeFtpFileDownload==m_nType) {
            return "Downloading ftp file"+strSeparator
               +Path1+strSeparator
               +"to"+strSeparator
               +Path2;
         }
         if(c_nTypeFtpFolderDelete==m_nType) {
            return "Deleting ftp folder"+strSeparator
               +Path1;
         }
         if(c_nTypeFtpFolderUpload==m_nType) {
            return "Uploading ftp folder"+strSeparator
               +Path1;
         }
         if(c_nTypeFtpFolderDownload==m_nType) {
            return "Downloading ftp folder"+strSeparator
               +Path1+strSeparator
               +"to"+strSeparator
               +Path2;
         }

         // Unknown types get an empty name.
         return "";
      }

      /// <summary>
      /// Executes file copy operation
      /// </summary>
      private bool ExecuteFileCopy() {
         try {
            // Source and target that are equal ignoring case count as done without copying;
            // otherwise the overwrite step below would delete the source itself.
            if(m_strPath2.ToLower()==m_strPath1.ToLower()) return true;
            if(File.Exists(m_strPath2)) {
               // An existing target without the overwrite flag is skipped but still reported as
               // success.
               if(!m_bParam1) return true;
               // Clearing attributes lets a read-only target be deleted; any failure here is
               // ignored and the copy is still attempted.
               try { File.SetAttributes(m_strPath2, FileAttributes.Normal); File.Delete(m_strPath2); } catch { }
            }

            // The result is the copier's own return value; the same instance backs SizeDone
            // through BytesCopied.
            return m_oCopyFile.Process(m_strPath1, m_strPath2);
         }
         catch { }
         // Any exception in the checks or the copy ends as false.
         return false;
      }
      /// <summary>
      /// Executes file move operation
      /// </summary>
      private bool ExecuteFileMove() {
         try {
            // Same rules as the copy: equal paths and an existing target without overwrite both
            // count as success.
            if(m_strPath2.ToLower()==m_strPath1.ToLower()) return true;
            if(File.Exists(m_strPath2)) {
               if(!m_bParam1) return true;
               try { File.SetAttributes(m_strPath2, FileAttributes.Normal); File.Delete(m_strPath2); } catch { }
            }
            // File.Move throws if the target still exists, so a failed delete above ends as false
            // through the catch.
            File.Move(m_strPath1, m_strPath2);
            return true;
        }
        catch { }
        return false;
      }
      /// <summary>
      /// Executes file delete operation
      /// </summary>
      private bool ExecuteFileDelete() {
        try {
            // A file that is already absent counts as deleted.
            if(!File.Exists(m_strPath1)) return true;
            // Attributes are reset first so read-only files can be deleted.
            File.SetAttributes(m_strPath1, FileAttributes.Normal);
            File.Delete(m_strPath1);
            return true;
        }
        catch { }
        return false;
      }
      /// <summary>
      /// Executes folder create operation
      /// </summary>
      private bool ExecuteFolderCreate() {
         try {
            // An existing folder counts as created.
            if(Directory.Exists(m_strPath1)) return true;
            // CreateDirectory also creates any missing parent folders.
            Directory.CreateDirectory(m_strPath1);
            return true;
         }
         catch { }
         return false;
      }
      /// <summary>
      /// Executes folder delete operation
      /// </summary>
      private bool ExecuteFolderDelete() {
         try {
            // A folder that is already absent counts as deleted.
            if(!Directory.Exists(m_strPath1)) return true;
            // With the flag set, a folder holding any entries is left alone and reported as
            // success, while a failure to list it returns false.
            if(m_bParam1) {
               try { 
                  string[] arrEntries = Directory.GetFileSystemEntries(m_strPath1);
                  if(null != arrEntries && arrEntries.Length>0) return true;
               }
               catch { return false; }
            }
            File.SetAttributes(m_strPath1, FileAttributes.Normal);
            // The recursive delete removes all contents after the folder's own attributes are
            // reset.
            Directory.Delete(m_strPath1, true);
            return true;
         }
         catch { }
         return false;
      }
      /// <summary>
      /// Executes folder rename operation
      /// </summary>
      private bool ExecuteFolderRename() {
         try {
            // There are no existence checks here: a missing source or an existing target makes
            // Directory.Move throw, and the result is false.
            Directory.Move(m_strPath1, m_strPath2);
            return true;
         }
         catch { }
         return false;
      }

      /// <summary>
      /// Resets attributes on a file or folder according to the flag; errors are swallowed and the
      /// method returns true in every case.
      /// </summary>
      private bool ExecuteRecyclePrepare() {
         try {
            if (m_bParam1) File.SetAttributes(m_strPath1, FileAttributes.Normal);
            else {
               DirectoryInfo dirInfo = new DirectoryInfo(m_strPath1);
               dirInfo.Attributes = FileAttributes.Normal;
            }
         }
         catch {}
         return true;
      }
      private bool ExecuteRecycleDelete() {
         try {
            // The result is that of DeleteToRecycleBin, called with false as its second argument;
            // an exception gives false.
            return m_oShellOperations.DeleteToRecycleBin(m_strPath1, false);
         }
         catch { }
         return false;
      }

      private bool ExecuteFtpFileDelete() {
         try {
            // Each FTP method checks the client first, so one restored from text or options fails
            // here without throwing.
            if(null==m_oFtpClient) return false;
            m_oFtpClient.DeleteFile(m_strPath1);
            return true;
         }
         catch { }
         return false;
      }
      private bool ExecuteFtpFileRename() {
         try {
            if(null==m_oFtpClient) return false;
            m_oFtpClient.RenameFile(m_strPath1, m_strPath2, m_bParam1);
            return true;
         }
         catch { }
         return false;
      }
      private bool ExecuteFtpFileUpload() {
         try {
            if(null==m_oFtpClient) return false;
            // The directory change comes before Upload, which is given only the source path and
            // the resume flag; the client's current directory stays at Path2 afterwards.
            m_oFtpClient.ChangeDir(m_strPath2);
            m_oFtpClient.Upload(m_strPath1, m_bParam1);
            return true;
         }
         catch { }
         return false;
      }
      private bool ExecuteFtpFileDownload() {
         try {
            if(null==m_oFtpClient) return false;
            m_oFtpClient.Download(m_strPath1, m_strPath2, m_bParam1);
            return true;
         }
         catch { }
         return false;
      }
      private bool ExecuteFtpFolderDelete() {
         try {
            if(null==m_oFtpClient) return false;
            // RemoveDir receives only the folder path; its outcome is success unless it throws.
            m_oFtpClient.RemoveDir(m_strPath1);
            return true;
         }
         catch { }
         return false;
      }
      private bool ExecuteFtpFolderUpload() {
         try {
            if(null==m_oFtpClient) return false;
            // The flag carries the recurse option for UploadDirectory.
            m_oFtpClient.UploadDirectory(m_strPath1, m_bParam1);
            return true;
         }
         catch { }
         return false;
      }
      private bool ExecuteFtpFolderDownload() {
         try {
            if(null==m_oFtpClient) return false;
            // Both paths are passed as stored; any exception from the client yields false.
            m_oFtpClient.DownloadDirectory(m_strPath1, m_strPath2);
            return true;
         }
         catch { }
         return false;
      }
      /// <summary>
      /// Gets the file size, or 0 if it cannot be read
      /// </summary>
      private static double GetFileSize(string strPath) {
         // Used when restoring a copy from options or text; FileInfo.Length throws for a missing
         // file, which maps to 0.
         try { return new System.IO.FileInfo(strPath).Length; }
         catch { return 0; }
      }
      #endregion
      #region Private attributes ///////////////////////////////////////////////////////
      /// <summary>
      /// Defaults to unknown, so an operation not built by a factory or parser executes nothing.
      /// </summary>
      int m_nType = c_nTypeUnknown;
      String m_strPath1 = "";
      String m_strPath2 = "";
      /// <summary>
      /// Meaning depends on the type: overwrite for copy, move and FTP rename; keep non-empty
      /// folders for folder delete; item is a file for recycle prepare; resume for FTP upload and
      /// download; recurse for FTP folder upload.
      /// </summary>
      bool m_bParam1 = false;
      /// <summary>Copy file used in the file copy operation</summary>
      CopyFile m_oCopyFile = new CopyFile();
      /// <summary>
      /// One helper per instance, used only by the recycle delete step.
      /// </summary>
      ShellOperations m_oShellOperations = new ShellOperations();
      /// <summary>
      /// Set only by the FTP factories and never serialized.
      /// </summary>
      FtpClient m_oFtpClient = null;
      /// <summary>
      /// Defaults to 1 so SizeTotal is nonzero for types that have no byte count.
      /// </summary>
      double m_dSizeTotal = 1;
      #endregion
   }
}
