/*
 * Copies one file with the Win32 CopyFileEx call and tracks its progress. Process zeroes the byte
 * counters, then CopyFileEx calls CopyProgressCallback during the copy. The callback stores the
 * transferred and total byte counts that BytesCopied and BytesTotal expose. It always answers
 * continue and the cancel flag stays false, so the copy runs until it finishes or fails.
 */
using System;
using System.Runtime.InteropServices;

namespace SE.IO.File
{
    public class CopyFile
    {
        protected class Imports
        {
            /// <summary>
            /// These are the answers a progress routine may return; only PROGRESS_CONTINUE is used.
            /// </summary>
            public const uint PROGRESS_CONTINUE = 0;
            public const uint PROGRESS_CANCEL = 1;
            public const uint PROGRESS_STOP = 2;
            public const uint PROGRESS_QUIET = 3;

            /// <summary>
            /// These are the reasons passed to the progress routine; the callback here does not
            /// inspect them.
            /// </summary>
            public const uint CALLBACK_CHUNK_FINISHED = 0x00000000;
            public const uint CALLBACK_STREAM_SWITCH = 0x00000001;

            public const uint COPY_FILE_FAIL_IF_EXISTS = 0x00000001;
            public const uint COPY_FILE_RESTARTABLE = 0x00000002;
            public const uint COPY_FILE_OPEN_SOURCE_FOR_WRITE = 0x00000004;
            public const uint COPY_FILE_ALLOW_DECRYPTED_DESTINATION = 0x00000008;

            public delegate uint CopyProgressDelegate(
                long TotalFileSize,
                long TotalBytesTransferred,
                long StreamSize,
                long StreamBytesTransferred,
                uint dwStreamNumber,
                uint dwCallbackReason,
                IntPtr hSourceFile,
                IntPtr hDestinationFile,
                IntPtr lpVoid
            );

            // CopyFileEx
            [DllImport("kernel32.dll", EntryPoint = "CopyFileEx", CharSet = CharSet.Unicode)]
            public static extern bool CopyFileEx(
                string lpExistingFileName,
                string lpNewFileName,
                CopyProgressDelegate lpProgressRoutine,
                IntPtr lpData,
                [In]
		        ref bool pbCancel,
                UInt32 dwCopyFlags
            );
        }

        long m_nBytesCopied = 0;
        long m_nBytesTotal = 0;

        public long BytesCopied
        {
            get { return m_nBytesCopied; }
        }

        public long BytesTotal
        {
            get { return m_nBytesTotal; }
        }

        private uint CopyProgressCallback(long totalFileSize, long totalBytesTransferred, long streamSize, long streamBytesTransferred, uint dwStreamNumber, uint dwCallbackReason, IntPtr hSourceFile, IntPtr hDestFile, IntPtr lpVoid)
        {
            // These totals span the whole file, not just the current stream.
            m_nBytesCopied = totalBytesTransferred;
            m_nBytesTotal = totalFileSize;
            return Imports.PROGRESS_CONTINUE;
        }

        public bool Process(string strSourceFilePath, string strResultFilePath)
        {
            // Reset so that values from an earlier copy are not reported while this one starts.
            m_nBytesCopied = 0;
            m_nBytesTotal = 0;

            bool Cancel = false;

            // Restartable mode lets an interrupted copy be resumed, and allowing decrypted
            // destinations lets an encrypted source be copied where encryption is unavailable; the
            // result is CopyFileEx's success flag.
            return Imports.CopyFileEx(strSourceFilePath, strResultFilePath, CopyProgressCallback, IntPtr.Zero, ref Cancel, Imports.COPY_FILE_RESTARTABLE | Imports.COPY_FILE_ALLOW_DECRYPTED_DESTINATION);
        }
    }
}
