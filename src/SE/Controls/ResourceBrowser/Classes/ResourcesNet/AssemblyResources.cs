/*
 * Collects the images embedded in a .NET assembly: bitmaps and icons kept in its .resources
 * tables, and image files embedded as they are. A file that is not a .NET assembly yields false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources.Extensions;

namespace SE.Controls.ResourceBrowser.Classes.ResourcesNet
{
    public class AssemblyResources
    {
        private List<ImageInfo> m_arResources = new List<ImageInfo>();

        public List<ImageInfo> Resources
        {
            get { return m_arResources; }
        }

        /// <summary>
        /// With bLoadInMemory the assembly is read into memory first, so the file is not locked.
        /// </summary>
        public bool FromAssembly(string sFilePath, bool bLoadInMemory)
        {
            Clear();
            try
            {
                Assembly oAssembly = bLoadInMemory ? Assembly.Load(File.ReadAllBytes(sFilePath)) : Assembly.LoadFrom(sFilePath);
                foreach (string sName in oAssembly.GetManifestResourceNames())
                {
                    try
                    {
                        Stream oStream = oAssembly.GetManifestResourceStream(sName);
                        if (!sName.EndsWith(".resources"))
                        {
                            AddImage(Image.FromStream(oStream));
                            continue;
                        }
                        using (DeserializingResourceReader oReader = new DeserializingResourceReader(oStream))
                        {
                            IDictionaryEnumerator oEntry = oReader.GetEnumerator();
                            while (oEntry.MoveNext())
                            {
                                try
                                {
                                    if (oEntry.Value is Image) AddImage((Image)oEntry.Value);
                                    else if (oEntry.Value is Icon) AddImage(((Icon)oEntry.Value).ToBitmap());
                                }
                                catch { }
                            }
                        }
                    }
                    catch { }
                }
            }
            catch
            {
                return false;
            }
            return m_arResources.Count > 0;
        }

        public void Clear()
        {
            m_arResources.Clear();
        }

        private void AddImage(Image oImage)
        {
            m_arResources.Add(new ImageInfo(oImage));
        }
    }
}
