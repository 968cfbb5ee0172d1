/*
 * Runs shell file operations on lists of paths: deleting to the Recycle Bin, copying or moving
 * into an existing folder, and opening the Properties or Open With dialogs. Each single-path
 * overload wraps its path in a one-item list and calls the list form. The list form joins the
 * paths into the double-null-terminated buffer that SHFILEOPSTRUCT expects, sets the operation and
 * flags, and reports success when no operation was aborted. The two dialog helpers fill a
 * SHELLEXECUTEINFO and call ShellExecuteEx with a shell verb.
 */
using System;
using System.Web;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Collections.Generic;

using SE.Imports;

namespace SE.IO.File
{
    public class ShellOperations
    {
        public bool DeleteToRecycleBin(string strFilePath, bool bShowConfirmation)
        {
            List<string> arrFilePaths = new List<string>();

            arrFilePaths.Add(strFilePath);

            return DeleteToRecycleBin(arrFilePaths, bShowConfirmation);
        }

        public bool DeleteToRecycleBin(List<string> arrFilePaths, bool bShowConfirmation)
        {
            // A null or empty list returns false before any shell call.
            if (null == arrFilePaths || arrFilePaths.Count < 1)
                return false;

            Shell32.SHFILEOPSTRUCT oShellFileOperationProperties = new Shell32.SHFILEOPSTRUCT();

            oShellFileOperationProperties.wFunc = Shell32.FO_DELETE;

            for (int nIndex = 0; nIndex < arrFilePaths.Count; nIndex++)
                oShellFileOperationProperties.pFrom += arrFilePaths[nIndex] + '\0';

            oShellFileOperationProperties.pFrom += '\0';

            // FOF_ALLOWUNDO sends the deleted items to the Recycle Bin. Without confirmation, the
            // no-confirmation and silent flags also suppress prompts and the progress dialog.
            if (bShowConfirmation)
                oShellFileOperationProperties.fFlags = Shell32.FOF_ALLOWUNDO;
            else
                oShellFileOperationProperties.fFlags = Shell32.FOF_ALLOWUNDO | Shell32.FOF_NOCONFIRMATION | Shell32.FOF_SILENT;

            Shell32.SHFileOperation(ref oShellFileOperationProperties);

            // Only fAnyOperationsAborted is checked; it becomes true when the user aborts an
            // operation before it completes.
            return !oShellFileOperationProperties.fAnyOperationsAborted;
        }

        public bool CopyToFolder(string strSourcePath, string strFolderPath)
        {
            List<string> arrFilePaths = new List<string>();

            arrFilePaths.Add(strSourcePath);

            return CopyToFolder(arrFilePaths, strFolderPath);
        }

        public bool CopyToFolder(List<string> arrFilePaths, string strFolderPath)
        {
            // The target must be an existing folder; otherwise false is returned without touching
            // any file.
            if (null == arrFilePaths || arrFilePaths.Count < 1 || !Directory.Exists(strFolderPath))
                return false;

            Shell32.SHFILEOPSTRUCT oShellFileOperationProperties = new Shell32.SHFILEOPSTRUCT();

            oShellFileOperationProperties.wFunc = Shell32.FO_COPY;

            for (int nIndex = 0; nIndex < arrFilePaths.Count; nIndex++)
                oShellFileOperationProperties.pFrom += arrFilePaths[nIndex] + '\0';

            oShellFileOperationProperties.pFrom += '\0';
            // The destination is a single folder, so it gets both terminating nulls at once.
            oShellFileOperationProperties.pTo = strFolderPath + '\0' + '\0';

            Shell32.SHFileOperation(ref oShellFileOperationProperties);

            return !oShellFileOperationProperties.fAnyOperationsAborted;
        }

        public bool MoveToFolder(string strSourcePath, string strFolderPath)
        {
            List<string> arrFilePaths = new List<string>();

            arrFilePaths.Add(strSourcePath);

            return MoveToFolder(arrFilePaths, strFolderPath);
        }

        public bool MoveToFolder(List<string> arrFilePaths, string strFolderPath)
        {
            if (null == arrFilePaths || arrFilePaths.Count < 1 || !Directory.Exists(strFolderPath))
                return false;

            Shell32.SHFILEOPSTRUCT oShellFileOperationProperties = new Shell32.SHFILEOPSTRUCT();

            oShellFileOperationProperties.wFunc = Shell32.FO_MOVE;

            for (int nIndex = 0; nIndex < arrFilePaths.Count; nIndex++)
                oShellFileOperationProperties.pFrom += arrFilePaths[nIndex] + '\0';

            oShellFileOperationProperties.pFrom += '\0';
            oShellFileOperationProperties.pTo = strFolderPath + '\0' + '\0';

            Shell32.SHFileOperation(ref oShellFileOperationProperties);

            return !oShellFileOperationProperties.fAnyOperationsAborted;
        }

        public static bool ShowPropertiesDiaog(string strFilePath)
        {
            try
            {
                Shell32.SHELLEXECUTEINFO oShellExecuteInfo = new Shell32.SHELLEXECUTEINFO();

                // SHELLEXECUTEINFO needs its own size in cbSize, and SEE_MASK_INVOKEIDLIST lets
                // the properties verb run through the item's shell context menu.
                oShellExecuteInfo.cbSize = Marshal.SizeOf(oShellExecuteInfo);
                oShellExecuteInfo.fMask = Shell32.SEE_MASK_INVOKEIDLIST;
                oShellExecuteInfo.lpVerb = "properties";
                oShellExecuteInfo.lpFile = strFilePath;

                Shell32.ShellExecuteEx(ref oShellExecuteInfo);

                // True means only that no exception was thrown; the ShellExecuteEx result is not
                // read.
                return true;
            }
            catch
            {
            }

            return false;
        }

        public static bool ShowOpenAsDialog(string sFilePath)
        {
            try
            {
                Shell32.SHELLEXECUTEINFO oShellExecuteInfo = new Shell32.SHELLEXECUTEINFO();

                oShellExecuteInfo.cbSize = Marshal.SizeOf(oShellExecuteInfo);
                // The openas verb shows the Open With chooser for the file in a normal window.
                oShellExecuteInfo.lpVerb = "openas";
                oShellExecuteInfo.lpFile = sFilePath;
                oShellExecuteInfo.nShow = Shell32.SW_SHOWNORMAL;

                Shell32.ShellExecuteEx(ref oShellExecuteInfo);

                return true;
            }
            catch
            {
            }

            return false;
        }
    }
}
