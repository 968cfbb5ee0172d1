/*
 * Wraps a native library loaded at run time from the application's temporary folder. Its exports
 * give file info, dependency text, bitmaps for the FileTypes formats, a document extension list
 * and document-to-RTF conversion. LibraryLoad turns each export into a delegate field once per
 * loaded handle, and every public call runs it first, so loading is lazy and repeats after
 * LibraryFree. A missing export leaves its delegate null, and the matching call returns "", null
 * or false. Path arguments pass through EncodeString before crossing to native code. Main returns
 * a shared instance created with the type, and Dispose and the finalizer both unload the library.
 */
using System;
using System.Runtime.InteropServices;

using SE.Explorer.Classes;

namespace SE.Imports
{
    public class ExplorerCore : IDisposable
    {
        /// <summary>
        /// The values count up from 13001: PCX is 13002, TGA 13003, RAS 13004 and PPM 13005. The
        /// integer is passed to GetHBitmap as its type argument.
        /// </summary>
        public enum FileTypes
        {
            PSD = 13001,
            PCX,
            TGA,
            RAS,
            PPM
        };

        //*****************************************************************************
        //*
        //*		PROPERTIES
        //*
        //*****************************************************************************
        public static ExplorerCore Main { get { return m_oGlobal; } }
        //*****************************************************************************
        //*
        //*		CONSTRUCTOR
        //*
        //*****************************************************************************
        public ExplorerCore()
        {
            // Construction loads the library at once, and the static m_oGlobal field does so when
            // the type is first used.
            LibraryLoad();
        }
        //*****************************************************************************
        //*
        //*		DESTRUCTOR
        //*
        //*****************************************************************************
        ~ExplorerCore()
        {
            // LibraryFree returns early when the handle is already zero, so running after Dispose
            // has no effect.
            LibraryFree();
        }
        //*****************************************************************************
        //*
        //*		METHODS
        //*
        //*****************************************************************************
        public void Create()
        {
            // This does nothing while a handle is held and reloads after Dispose or a failed load.
            LibraryLoad();
        }
        //*****************************************************************************
        //*
        //*		METHODS
        //*
        //*****************************************************************************
        public void Dispose()
        {
            // The instance stays usable after this, because the next public call reloads the
            // library.
            LibraryFree();
        }
        //*****************************************************************************
        //*
        //*		METHODS
        //*
        //*****************************************************************************
        public string GetInfo(string sFilePath)
        {
            string sResult = "";
            LibraryLoad();

            try
            {
                // A null delegate or any exception from the native call or its marshaling gives
                // "". The BSTR result is marshaled into a managed string.
                if (null != m_oFuncGetInfo) sResult = m_oFuncGetInfo(EncodeString(sFilePath));
            }
            catch { sResult = ""; }
            return sResult;
        }
        //*****************************************************************************
        //*
        //*		METHODS
        //*
        //*****************************************************************************
        public System.Drawing.Bitmap LoadImage(string sFilePath, FileTypes eFileType)
        {
            System.Drawing.Bitmap oResult = null;
            LibraryLoad();

            try
            {
                if (null != m_oFuncGetHBitmap)
                {
                    // The native result is used as a bitmap handle, and zero means no image.
                    IntPtr pBitmap = m_oFuncGetHBitmap(EncodeString(sFilePath), (int)eFileType);
                    if (IntPtr.Zero != pBitmap)
                    {
                        oResult = System.Drawing.Image.FromHbitmap(pBitmap);
                        // The native handle is kept in Tag so that code holding the Bitmap can
                        // reach it.
                        oResult.Tag = pBitmap;
                    }
                }
            }
            catch { oResult = null; }
            return oResult;
        }
        //*****************************************************************************
        //*
        //*		METHODS
        //*
        //*****************************************************************************
        public string GetDepends(string sFilePath)
        {
            string sResult = "";
            LibraryLoad();

            try
            {
                if (null != m_oFuncGetDepends) sResult = m_oFuncGetDepends(EncodeString(sFilePath));
            }
            catch { sResult = ""; }
            return sResult;
        }
        //*****************************************************************************
        //*
        //*		METHODS
        //*
        //*****************************************************************************
        public string DocGetExtensions()
        {
            string sResult = "";
            LibraryLoad();

            try
            {
                if (null != m_oFuncDocGetExtensions) sResult = m_oFuncDocGetExtensions();
            }
            catch { sResult = ""; }
            // The DocDestroy export runs after each Doc* call, whether or not that call succeeded.
            DocDestroy();
            return sResult;
        }
        //*****************************************************************************
        //*
        //*		METHODS
        //*
        //*****************************************************************************
        public bool DocConvertToRTF(string sFileIn, string sFileOut)
        {
            int nResult = 0;
            LibraryLoad();

            try
            {
                if (null != m_oFuncDocConvertToRTF) nResult = m_oFuncDocConvertToRTF(EncodeString(sFileIn), EncodeString(sFileOut));
            }
            catch { nResult = 0; }
            DocDestroy();
            // Any nonzero native result counts as success.
            return (0 != nResult);
        }
        //*****************************************************************************
        //*
        //*		METHODS
        //*
        //*****************************************************************************
        public void DocDestroy()
        {
            try
            {
                // If DocDestroy throws, the whole library is unloaded, and the next public call
                // loads it again.
                if (null != m_oFuncDocDestroy) m_oFuncDocDestroy();
            }
            catch { LibraryFree(); }
        }
        //*****************************************************************************
        //*
        //*		PRIVATE MEMBERS
        //*
        //*****************************************************************************
        private void LibraryLoad()
        {
            try
            {
                // Once a handle is held, exports are not resolved again.
                if (IntPtr.Zero != m_pLibraryHandle) return;
                m_oFuncGetInfo = null;
                m_oFuncGetDepends = null;
                m_oFuncGetHBitmap = null;
                m_oFuncDocGetExtensions = null;
                m_oFuncDocConvertToRTF = null;

                // If loading fails the handle stays zero, so every later public call tries again.
                m_pLibraryHandle = Kernel32.LoadLibrary(System.IO.Path.Combine(Common.TemporaryPathApp, "6y.dll"));
                if (IntPtr.Zero == m_pLibraryHandle) return;

                // Each export is looked up by name, and a missing one yields IntPtr.Zero so its
                // delegate stays null.
                IntPtr pFuncGetInfo = Kernel32.GetProcAddress(m_pLibraryHandle, "GetInfo");
                IntPtr pFuncGetHBitmap = Kernel32.GetProcAddress(m_pLibraryHandle, "GetHBitmap");
                IntPtr pFuncGetDepends = Kernel32.GetProcAddress(m_pLibraryHandle, "GetDepends");
                IntPtr pFuncDocGetExtensions = Kernel32.GetProcAddress(m_pLibraryHandle, "DocGetExtensions");
                IntPtr pFuncDocConvertToRTF = Kernel32.GetProcAddress(m_pLibraryHandle, "DocConvertToRTF");
                IntPtr pFuncDocDestroy = Kernel32.GetProcAddress(m_pLibraryHandle, "DocDestroy");

                // GetInfo and GetDepends share one prototype: an ANSI string in and a BSTR out.
                if (IntPtr.Zero != pFuncGetInfo) m_oFuncGetInfo = (DelegateGetStringValue)Marshal.GetDelegateForFunctionPointer(pFuncGetInfo, typeof(DelegateGetStringValue));
                if (IntPtr.Zero != pFuncGetHBitmap) m_oFuncGetHBitmap = (DelegateGetHBitmap)Marshal.GetDelegateForFunctionPointer(pFuncGetHBitmap, typeof(DelegateGetHBitmap));
                if (IntPtr.Zero != pFuncGetDepends) m_oFuncGetDepends = (DelegateGetStringValue)Marshal.GetDelegateForFunctionPointer(pFuncGetDepends, typeof(DelegateGetStringValue));
                if (IntPtr.Zero != pFuncDocGetExtensions) m_oFuncDocGetExtensions = (DelegateDocGetExtensions)Marshal.GetDelegateForFunctionPointer(pFuncDocGetExtensions, typeof(DelegateDocGetExtensions));
                if (IntPtr.Zero != pFuncDocConvertToRTF) m_oFuncDocConvertToRTF = (DelegateDocConvertToRTF)Marshal.GetDelegateForFunctionPointer(pFuncDocConvertToRTF, typeof(DelegateDocConvertToRTF));
                if (IntPtr.Zero != pFuncDocDestroy) m_oFuncDocDestroy = (DelegateDocDestroy)Marshal.GetDelegateForFunctionPointer(pFuncDocDestroy, typeof(DelegateDocDestroy));
            }
            catch { }
        }
        private void LibraryFree()
        {
            try
            {
                // The finally below resets the handle and each delegate even if FreeLibrary
                // throws, so the next LibraryLoad does a full reload.
                if (IntPtr.Zero == m_pLibraryHandle) return;
                Kernel32.FreeLibrary(m_pLibraryHandle);
            }
            catch { }
            finally
            {
                m_pLibraryHandle = IntPtr.Zero;
                m_oFuncGetInfo = null;
                m_oFuncGetDepends = null;
                m_oFuncGetHBitmap = null;
                m_oFuncDocGetExtensions = null;
                m_oFuncDocConvertToRTF = null;
                m_oFuncDocDestroy = null;
            }
        }
        private string EncodeString(string sString)
        {
            string sResult = "";
            // Each UTF-16 character is XORed with 0x0F, so 'A' (0x41) becomes 'N' (0x4E), and
            // applying it twice restores the text. A null string throws, which the public callers
            // catch.
            for (int i = 0; i < sString.Length; i++) sResult += (char)(sString[i] ^ 0x0F);
            return sResult;
        }
        //*****************************************************************************
        //*
        //*		PRIVATE VARIABLES
        //*
        //*****************************************************************************
        static ExplorerCore m_oGlobal = new ExplorerCore();
        //
        IntPtr m_pLibraryHandle = System.IntPtr.Zero;

        #region Library Functions
        //
        // Prototypes...
        //
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.BStr)] delegate  string DelegateGetStringValue([MarshalAs(UnmanagedType.LPStr)] string sFile);

        /// <summary>
        /// The result is a raw handle, and callers treat zero as failure.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate IntPtr DelegateGetHBitmap([MarshalAs(UnmanagedType.LPStr)] string sFile, int nType);

        /// <summary>
        /// The returned ANSI string is marshaled into a managed string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.LPStr)] delegate string DelegateDocGetExtensions();

        /// <summary>
        /// The two paths go in as ANSI strings, and the Int32 result is tested against zero by
        /// DocConvertToRTF.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate Int32 DelegateDocConvertToRTF([MarshalAs(UnmanagedType.LPStr)] string sFileIn, [MarshalAs(UnmanagedType.LPStr)] string sFileOut);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelegateDocDestroy();

        //
        // Variables...
        //
        DelegateGetStringValue m_oFuncGetInfo = null;
        /// <summary>
        /// A delegate is non-null only while the library is loaded and exports its name.
        /// </summary>
        DelegateGetStringValue m_oFuncGetDepends = null;
        DelegateGetHBitmap m_oFuncGetHBitmap = null;
        DelegateDocGetExtensions m_oFuncDocGetExtensions = null;
        DelegateDocConvertToRTF m_oFuncDocConvertToRTF = null;
        DelegateDocDestroy m_oFuncDocDestroy = null;
        #endregion
    }
}
