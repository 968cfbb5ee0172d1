/*
 * Starts a program or document through the shell on a new thread. Both Launch overloads pack their
 * strings into an ArrayList and pass it to ThreadLaunch. ThreadLaunch checks the entries, derives
 * the working directory from the path and calls Process.Start. Any exception is swallowed, so a
 * failed launch is silent.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Web;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Collections;

namespace SE.IO.File
{
    public class ProcessLauncher
    {
        static private void ThreadLaunch(object oParam)
        {
            try
            {
                if (null == oParam || typeof(ArrayList) != oParam.GetType())
                    return;

                ArrayList arrParams = oParam as ArrayList;

                if (null == arrParams || arrParams.Count < 1)
                    return;

                string strProcess = "";
                string strArguments = "";

                if (arrParams.Count > 0)
                {
                    // A null entry makes GetType throw and the catch absorbs it, so nothing is
                    // started; a non-string entry also stops here.
                    if( typeof(string) != arrParams[0].GetType())
                        return;

                    strProcess = arrParams[0] as string;

                    if (null == strProcess)
                        strProcess = "";
                }

                if (arrParams.Count > 1)
                {
                    if (typeof(string) != arrParams[1].GetType())
                        return;

                    strArguments = arrParams[1] as string;

                    if (null == strArguments)
                        strArguments = "";
                }

                if (strProcess.Length < 1)
                    return;

                string strExecuteFileName = strProcess;
                // For a path with no folder part, this is an empty string.
                string strWorkingDirectory = Path.GetDirectoryName(strProcess);

                if (strArguments.Length < 1)
                {
                    // With no separate arguments, the path is rebuilt from its folder and file
                    // name. For C:\Tools\app.exe both parts give back the same 16 characters, so
                    // nothing is split off. Only a rebuilt path shorter than the input leaves a
                    // tail, and that tail becomes the arguments.
                    strExecuteFileName = Path.Combine(strWorkingDirectory, Path.GetFileName(strProcess));

                    if (strExecuteFileName.Length < strProcess.Length)
                        strArguments = strProcess.Substring(strExecuteFileName.Length);
                }

                Process oProcess;

                oProcess = new Process();
                
                // Shell execution lets FileName be a document opened by its associated program,
                // not only an executable.
                oProcess.StartInfo.UseShellExecute = true;
                oProcess.StartInfo.FileName = strExecuteFileName;
                oProcess.StartInfo.WorkingDirectory = strWorkingDirectory;
                oProcess.StartInfo.Arguments = strArguments;

                oProcess.Start();
            }
            catch
            {
            }
        }

        static public void Launch(string strProcess)
        {
            Thread oThread = new Thread(ThreadLaunch);
            ArrayList arrParams = new ArrayList();

            arrParams.Add(strProcess);

            oThread.Start(arrParams);
        }

        static public void Launch(string strProcess, string strArgument)
        {
            Thread oThread = new Thread(ThreadLaunch);
            ArrayList arrParams = new ArrayList();

            arrParams.Add(strProcess);
            arrParams.Add(strArgument);

            oThread.Start(arrParams);
        }
    }
}
