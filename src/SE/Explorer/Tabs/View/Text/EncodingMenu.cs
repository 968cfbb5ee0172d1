using System;
using System.Windows.Forms;
using System.Text;

namespace SE.Explorer.Tabs.View.Text
{
    public class EncodingMenu
    {
        // We rely on text codepage identifier. Please check here:
        // http://msdn.microsoft.com/en-us/library/dd317756(VS.85).aspx

        public delegate void EncodingSelectedHandler(EncodingInfo oEncoding);
        private EncodingSelectedHandler m_oEncodingSelected = null;
        public event EncodingSelectedHandler EncodingSelected
        {
            add { m_oEncodingSelected += value; }
            remove { m_oEncodingSelected -= value; }
        }

        EncodingInfo[] m_arrEncodings = null;

        public bool Create(ToolStripItemCollection oMenuItems)
        {
            try
            {
                // Remove all items first
                Clear(oMenuItems);

                // Get encodings
                if (null == m_arrEncodings)
                    m_arrEncodings = Encoding.GetEncodings();

                if (null == m_arrEncodings || m_arrEncodings.Length < 1)
                    return true;

                bool bOk = false;
                ToolStripMenuItem oMainMenu;

                // DEFAULT
                oMainMenu = new ToolStripMenuItem("Default");
                oMainMenu.Tag = null;
                oMainMenu.Click += new System.EventHandler(EncodingsMenu_Click);

                oMenuItems.Add(oMainMenu);

                oMenuItems.Add(new ToolStripSeparator());

                // Unicode
                AddEncodings(oMenuItems, "Unicode",
                    new int[] { 
                        65000,  // Unicode (UTF-7)
                        65001,  // Unicode (UTF-8)
                        1200,   // Unicode	
                        1201,   // Unicode (Big-Endian)  
                        12000,  // Unicode (UTF-32)	
                        12001   // Unicode (UTF-32 Big-Endian)
                    });

                oMenuItems.Add(new ToolStripSeparator());

                // Standard encodings
                AddEncodings(oMenuItems, "European",
                    new int[] { 
                        1252,   // Western European (Windows)	
                        10000,  // Western European (Mac)
                        20105,  // Western European (IA5)
                        28591,  // Western European (ISO)
                        850,    // Western European (DOS)	
                        
                        -1, 
                        1250,   // Central European (Windows)	
                        10029,  // Central European (Mac)
                        28592,  // Central European (ISO)
                        852,    // Central European (DOS)	

                        -1,
                        29001   // Europa
                    });

                AddEncodings(oMenuItems, "International && Latin",
                    new int[] { 
                        28593,  // Latin 3 (ISO)
                        28605,  // Latin 9 (ISO)

                        -1,
                        1148,   // Latin-6
                        870,    // Latin-2  
                        500,    // Latin-1

                        -1,
                        20924,  // Latin-1 (IBM)
                        1047,   // Latin-1 (OpenSystems/390)
                        858      // Multilingual/ROECE (Latin-1)	
                    });

                oMenuItems.Add( new ToolStripSeparator() );

                // Regional encodings
                oMainMenu = new ToolStripMenuItem("Regional");

                AddEncodings(oMainMenu.DropDownItems, "Arabic",
                    new int[] { 
                        1256,   // Arabic (Windows)	
                        10004,  // Arabic (Mac)
                        28596,  // Arabic (ISO)
                        20420,  // Arabic (IBM EBCDIC International)      	
                        708,    // Arabic (ASMO 708)    
                        720,    // Arabic (DOS)
                        864     // Arabic (864)    
                    });

                AddEncodings(oMainMenu.DropDownItems, "Baltic",
                    new int[] { 
                        1257,   // Baltic (Windows)
                        28594,  // Baltic (ISO)
                        775     // Baltic (DOS)    
                    });

                AddEncodings(oMainMenu.DropDownItems, "Chinese",
                    new int[] { 
                        10002,  // Chinese Traditional (Mac)
                        10008,  // Chinese Simplified (Mac)      
                        20000,  // Chinese Traditional (CNS)  
                        20002,  // Chinese Traditional (Eten)

                        50227,  // Chinese Simplified (ISO-2022)  
                        51936,  // Chinese Simplified (GB2312) 	
                        52936,  // Chinese Simplified (HZ) 	
                        54936,  // Chinese Simplified (GB18030) 		

                        20936,  // Chinese Simplified (GB2312-80)     		
                        936,    // Chinese Simplified (GBK)
                        950     // Chinese Traditional (Big5) 	
                    });

                AddEncodings(oMainMenu.DropDownItems, "Cyrillic",
                    new int[] { 
                        1251,   // Cyrillic (Windows)  
                        10007,  // Cyrillic (Mac)
                        28595,  // Cyrillic (ISO)	
                        20880,  // Cyrillic (IBM EBCDIC Russian)
                        20866,  // Cyrillic (KOI8-R)
                        21866,  // Cyrillic (KOI8-U)
                        866,    // Cyrillic (DOS) 	
                        21025,  // Cyrillic (IBM EBCDIC Serbian-Bulgarian)      
                        855     // Cyrillic (DOS Serbian-Bulgarian)    
                    });

                AddEncodings(oMainMenu.DropDownItems, "Greek",
                    new int[] { 
                        1253,   // Greek (Windows)	
                        10006,  // Greek (Mac)
                        28597,  // Greek (ISO)	
                        737,    // Greek (DOS) 	
                        20423,  // Greek (IBM EBCDIC)      
                        869,    // Greek, Modern (DOS)     
                        875     // Greek, Modern (IBM EBCDIC)    
                    });

                AddEncodings(oMainMenu.DropDownItems, "Hebrew",
                    new int[] { 
                        1255,   // Hebrew (Windows)	
                        10005,  // Hebrew (Mac)
                        28598,  // Hebrew (ISO Visual) 	   
                        38598,  // Hebrew	
                        20424,  // Hebrew (IBM EBCDIC)     
                        862     // Hebrew (DOS)	 
                    });

                AddEncodings(oMainMenu.DropDownItems, "Icelandic",
                    new int[] { 
                        10079,  // Icelandic (Mac)
                        20871,  // Icelandic (IBM EBCDIC)
                        1149,   // Icelandic (DOS)
                        861     // Icelandic (DOS) 
                    });
                
                AddEncodings(oMainMenu.DropDownItems, "Japanese",
                    new int[] { 
                        10001,  // Japanese (Mac)	        
                        50220,  // Japanese (JIS)       		
                        50221,  // Japanese (JIS-Allow 1 Byte Kana)       		
                        50222,  // Japanese (JIS-Allow 1 Byte Kana - SO/SI)       		
                        51932,  // Japanese (EUC)		
                        20290,  // Japanese (IBM EBCDIC)	
                        20932,  // Japanese (JIS 0208-1990 and 0121-1990)
                        932     // Japanese (Shift-JIS) 	
                    });
                    

                AddEncodings(oMainMenu.DropDownItems, "Korean",
                    new int[] { 
                        1361,   // Korean (Johab)      
                        10003,  // Korean (Mac)
                        50225,  // Korean (ISO)	
                        51949,  // Korean (EUC)
                        20833,  // Korean (IBM EBCDIC) 	
                        20949,  // Korean Wansung 
                        949     // Korean (Unified Hangul Code)
                    });
                    
                AddEncodings(oMainMenu.DropDownItems, "Taiwan",
                    new int[] { 
                        20001,  // TCA Taiwan
                        20003,  // IBM5550 Taiwan
                        20004,  // TeleText Taiwan
                        20005 // Wang Taiwan
                    });

                AddEncodings(oMainMenu.DropDownItems, "Thai",
                    new int[] { 
                        10021,  // Thai (Mac)
                        20838,  // Thai (IBM EBCDIC) 	
                        874     // Thai (Windows) 	
                    });
                    
                AddEncodings(oMainMenu.DropDownItems, "Turkish",
                    new int[] { 
                        1254,   // Turkish (Windows)
                        10081,  // Turkish (Mac) 	 
                        28599,  // Turkish (ISO)
                        20905,  // Turkish (IBM EBCDIC)	
                        1026,   // Turkish (IBM EBCDIC 1026) 	
                        857     // Turkish (DOS) 	
                    });
             
                AddEncodings(oMainMenu.DropDownItems, "United States && Canada",
                    new int[] { 
                        20127,  // US-ASCII	            	
                        1140,   // US/Canada (w/Euro)
                        37,     // US/Canada 	
                        437,    // OEM (US)
                        863     // OEM (Canada French) 	
                    });

                AddEncodings(oMainMenu.DropDownItems, "Vietnamese",
                    new int[] { 
                        1258    // Vietnamese (Windows) 	
                    });
                    
                oMenuItems.Add(oMainMenu);

                bOk = true;

                return bOk;
            }
            catch
            {
            }

            return false;
        }

        private bool Clear(ToolStripItemCollection oMenuItems)
        {
            try
            {
                for (int nIndex = 0; nIndex < oMenuItems.Count; nIndex++)
                {
                    oMenuItems[nIndex].Click -= new System.EventHandler(EncodingsMenu_Click);
                }

                oMenuItems.Clear();

                return true;
            }
            catch
            {
            }

            return false;
        }

        private void AddEncodings(ToolStripItemCollection oMenuItems, string strName, int[] arrCodePages)
        {
            try
            {
                ToolStripMenuItem oMainMenu = new ToolStripMenuItem(strName);

                for (int nIndex = 0; nIndex < arrCodePages.Length; nIndex++)
                    AddEncoding(oMainMenu.DropDownItems, arrCodePages[nIndex]);

                if (oMainMenu.DropDownItems.Count > 0)
                    oMenuItems.Add(oMainMenu);
            }
            catch
            {
            }
        }

        private void AddEncoding(ToolStripItemCollection oMenuItems, int nCodePage)
        {
            try
            {
                if (-1 == nCodePage)
                {
                    oMenuItems.Add(new ToolStripSeparator());

                    return;
                }

                EncodingInfo oEncoding = null;

                if (!FindEncoding(nCodePage, ref oEncoding))
                    return;

                ToolStripMenuItem oMenuItem = new ToolStripMenuItem(oEncoding.DisplayName);

                oMenuItem.ShowShortcutKeys = true;
                oMenuItem.ShortcutKeyDisplayString = oEncoding.Name;
                oMenuItem.Tag = oEncoding;

                oMenuItem.Click += new System.EventHandler(EncodingsMenu_Click);

                oMenuItems.Add(oMenuItem);
            }
            catch
            {
            }
        }

        private bool FindEncoding(int nCodePage, ref EncodingInfo oEncoding)
        {
            for (int i = 0; i < m_arrEncodings.Length; i++)
            {
                if (m_arrEncodings[i].CodePage == nCodePage)
                {
                    oEncoding = m_arrEncodings[i];

                    return true;
                }
            }

            return false;
        }

        private void EncodingsMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (null == m_oEncodingSelected)
                    return;

                if (null == sender)
                    return;

                Type oType = sender.GetType();

                if (oType != typeof(ToolStripMenuItem))
                    return;

                ToolStripMenuItem oMenu = sender as ToolStripMenuItem;

                if (null == oMenu)
                    return;

                if (null == oMenu.Tag)
                {
                    // Default encoding

                    m_oEncodingSelected(null);

                    return;
                }

                if (null == oMenu.Tag || typeof(EncodingInfo) != oMenu.Tag.GetType())
                    return;

                m_oEncodingSelected(oMenu.Tag as EncodingInfo);
            }
            catch
            {
            }
        }
    }
}
