/*
 * Loads font files into PrivateFontCollection objects and caches them by lowercased path, so each
 * file is read from disk once per FontManager instance. GetFont looks in the cache first; on a
 * miss it calls AddFont, which reads the whole file, pins the bytes and passes their address to
 * AddMemoryFont. Only collections that loaded are cached, and every failure comes back to the
 * caller as null. GetFontName then reads the name of the first family from a collection that
 * GetFont returned, falling back to an empty string.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Collections;
using System.Runtime.InteropServices;

namespace SE.Controls.Fonts
{
    /// <summary>Class that caches fonts taken from files.</summary>
    public class FontManager
    {
        /// <summary>Hash table with all loaded fonts.</summary>
        private Hashtable m_oFontCollections = new Hashtable();

        /// <summary>Get a loaded font file.</summary>
        /// <param name="strFilePath">Font file path.</param>
        /// <returns>Font.</returns>
        public PrivateFontCollection GetFont(string strFilePath)
        {
            try
            {
                // Lowercasing the key makes lookups ignore case, so "Arial.TTF" and "arial.ttf"
                // share one cache entry.
                string sKey = strFilePath.ToLower();
                if (m_oFontCollections.ContainsKey(sKey))
                    return (PrivateFontCollection)m_oFontCollections[sKey];

                PrivateFontCollection pfc = AddFont(strFilePath);
                // A null result is not cached, so a path that failed to load is read again on
                // every later call.
                if (null != pfc)
                    m_oFontCollections.Add(sKey, pfc);

                return pfc;
            }
            catch
            {
            }
            // Reached when anything in the block throws, for example a null path at ToLower.
            return null;
        }

        /// <summary>Add a loaded font file from a file.</summary>
        /// <param name="strFilePath">Font file path.</param>
        /// <returns>Font.</returns>
        private PrivateFontCollection AddFont(string strFilePath)
        {
            // reads your .ttf file into the bytearray
            try
            {
                byte[] ba = File.ReadAllBytes(strFilePath);
                if (null == ba)
                    return null;

                // The array is pinned so the garbage collector cannot move it while its raw
                // address is being handed to native code.
                var ptrBa = GCHandle.Alloc(ba, GCHandleType.Pinned);
                try
                {
                    IntPtr nptr = Marshal.UnsafeAddrOfPinnedArrayElement(ba, 0);
                    if(IntPtr.Zero != nptr)
                    {
                        PrivateFontCollection pfc = new PrivateFontCollection();
                        try
                        {
                            // The length in bytes tells GDI+ how much memory to read from the
                            // pinned address.
                            pfc.AddMemoryFont(nptr, ba.Length);
                        }
                        catch
                        {
                            // The collection is disposed before rethrowing so a half-built
                            // collection is not leaked; the rethrow is caught by the catch below,
                            // the finally frees the pin, and the method returns null.
                            pfc.Dispose();
                            throw;
                        }

                        return pfc;
                    }
                }
                catch
                {
                }
                finally
                {
                    // Runs on success and on failure, so the pin is released in every path that
                    // allocated it.
                    ptrBa.Free();
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>Get the font name of the first family.</summary>
        /// <param name="oFontCollection">Font collection.</param>
        /// <returns>Font name.</returns>
        public string GetFontName(PrivateFontCollection oFontCollection)
        {
            try
            {
                // A null collection or one with no families gives an empty string instead of
                // throwing.
                if(oFontCollection == null || oFontCollection.Families == null || oFontCollection.Families.Length < 1)
                    return "";

                return oFontCollection.Families[0].Name;
            }
            catch
            {
            }
            return "";
        }
    }
}
