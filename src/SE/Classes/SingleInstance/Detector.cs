/*
 * Checks whether this is the only running process with its own process name; when another one
 * exists, it restores that process's main window, brings it to the front and returns false. Any
 * exception while querying processes is swallowed, and the method then falls back to true, so a
 * failure lets the caller carry on as the first instance.
 */
using System;
using System.Diagnostics;

namespace SE.Classes.SingleInstance
{
    public class Detector
    {
        public static bool IsInstanceFirst()
        {
            Process oCurrentProcess = null;
            Process[] arrProcesses = null;
            try
            {
                //
                oCurrentProcess = Process.GetCurrentProcess();

                //
                arrProcesses = Process.GetProcessesByName(oCurrentProcess.ProcessName);
                if (null != arrProcesses)
                {
                    for (int i = 0; i < arrProcesses.Length; i++)
                    {
                        // The list from GetProcessesByName includes the current process itself, so
                        // it is skipped by Id; the first other match ends the search.
                        if (arrProcesses[i].Id != oCurrentProcess.Id)
                        {
                            //
                            IntPtr hWindow = arrProcesses[i].MainWindowHandle;
                            // A process with no main window reports a zero handle; it still counts
                            // as a running instance, and only the activation is skipped.
                            if (hWindow != IntPtr.Zero)
                            {
                                SE.Imports.User32.ShowWindow(hWindow, SE.Imports.User32.ShowCommands.SW_RESTORE);
                                SE.Imports.User32.SetForegroundWindow(hWindow);
                            }

                            //
                            return false;
                        }
                    }
                }
            }
            catch { }
            finally
            {
                // Every Process object from both calls is disposed on every path, including the
                // early return of false.
                if (null != oCurrentProcess) oCurrentProcess.Dispose();
                if (null != arrProcesses)
                {
                    foreach (Process oProcess in arrProcesses)
                    {
                        if (null != oProcess) oProcess.Dispose();
                    }
                }
            }

            //
            return true;
        }

        //----------- Constructor -----------//
        public Detector() { }
    }//end of Detector
}//end of namespace SE.Classes.SingleInstance
