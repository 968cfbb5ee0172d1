/*
 * Queues file items for icon and thumbnail loading and fills them in small batches on a Windows
 * Forms timer, so the work runs on the UI thread between other messages. AddItems stamps every
 * item of one call with a shared key and starts the timer. Each tick takes requests from the end
 * of the queue, fills only the images that are still missing, and raises ItemsProcessed with the
 * request's key as sender. UpdateItemIcons does the loading: it tries a shared per-extension icon
 * cache first, then the file's own icon, then a scaled picture thumbnail, and reports which of
 * these ran as bit flags.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SE.IO.Icons;
using SE.IO.Items;

namespace SE.IO.Enumeration
{
    public class ItemsImages
    {
        /// <summary>
        /// Raised once for each processed request, with its key as the sender and null arguments,
        /// so handlers can tell which AddItems call the item came from.
        /// </summary>
        public event EventHandler ItemsProcessed;

        /// <summary>
        /// Pending requests; the last entry is always the next one processed.
        /// </summary>
        private EnumInfos m_oInfos = new EnumInfos();
        private Timer     m_oTimer = new Timer();


        public ItemsImages()
        {
            m_oTimer.Tick    += timer_Tick;
            // Ticks every 5 ms, but stays off until AddItems queues something, and switches itself
            // off once the queue is empty.
            m_oTimer.Interval = 5;
            m_oTimer.Enabled  = false;
        }

        /// <summary>
        /// Returns 0 and queues nothing when there are no items or no size is requested; otherwise
        /// it returns the key. Only items of type File are queued, and null entries are skipped.
        /// </summary>
        public long AddItems(Items.Items oItems, bool bUpdateImage16, bool bUpdateImage32, bool bUpdateImage96)
        {
            if (oItems == null || oItems.Count < 1 || (!bUpdateImage16 && !bUpdateImage32 && !bUpdateImage96))
                return 0;

            long nKey = DateTime.Now.Ticks;
            // Adding in reverse makes the tick, which takes from the end, handle items in their
            // original order: A, B, C are stored as C, B, A, so A comes first. Items from a later
            // call are handled before earlier ones that are still waiting.
            for (int i = oItems.Count - 1; i >= 0; i--)
                if (oItems[i] != null)
                    if (ItemTypes.File == oItems[i].ItemType)
                        m_oInfos.Add(new EnumInfo(nKey, oItems[i], bUpdateImage16, bUpdateImage32, bUpdateImage96));

            m_oTimer.Enabled = (m_oInfos.Count > 0);
            return nKey;
        }


        private void timer_Tick(object sender, EventArgs e)
        {
            // n counts work units for this tick. Each request costs 1, plus 2 if its icon was read
            // from the file and 2 more if a thumbnail was made. A tick therefore handles up to 100
            // cached-icon requests, but as few as 20 requests that needed both.
            int n = 0; int j = 0; int k = 0;
            while (n < 100)
            {
                if (m_oInfos.Count < 1)
                {
                    m_oTimer.Enabled = false;
                    return;
                }

                j = m_oInfos.Count - 1;
                EnumInfo os = m_oInfos[j];
                if (os.Item != null)
                {
                    // A size is loaded only if it was requested and is still null, so images
                    // filled in since queuing are not loaded again.
                    bool bUpdateImage16 = (os.Item.Images.Image16 == null && os.UpdateImage16);
                    bool bUpdateImage32 = (os.Item.Images.Image32 == null && os.UpdateImage32);
                    bool bUpdateImage96 = (os.Item.Images.Image96 == null && os.UpdateImage96);
                    k = UpdateItemIcons(os.Item, bUpdateImage16, bUpdateImage32, bUpdateImage96);
                }

                if (ItemsProcessed != null && 0 != os.Key)
                    ItemsProcessed(os.Key, null);

                m_oInfos.RemoveAt(j);
                n++;

                if ((k & 0x4) == 0x4) n += 2;
                if ((k & 0x8) == 0x8) n += 2;
            }
        }

        /// <summary>
        /// Returns 0 when nothing is requested. Otherwise bit 0x2 means the icon came from the
        /// extension cache, 0x4 that it was read from the file, and 0x8 that a thumbnail was set.
        /// </summary>
        public static int UpdateItemIcons(ItemBase oItemProcess, bool bUpdateIcon16, bool bUpdateIcon32, bool bUpdateIcon96)
        {
            if (!bUpdateIcon16 && !bUpdateIcon32 && !bUpdateIcon96)
                return 0;

            int    n = 0;
            string s = oItemProcess.Names.FullName;
            string e = Path.GetExtension(s).ToLower();

            bool bParsedByExtension = false;
            // These extensions are never looked up in the shared cache, so their icons always come
            // from the file itself.
            if (e != ".exe" && e != ".dll" && e != ".scr" && e != ".lnk" && e != ".ocx" &&
                e != ".ico" && e != ".cur" && e != ".ani")
            {
                // List.Main is shared, so the lookup and the reads happen under its lock.
                lock (SE.IO.Icons.List.Main)
                {
                    int i = SE.IO.Icons.List.Main.FindByExtension(e);
                    if (i >= 0)
                    {
                        // When both sizes are wanted, one call fetches them together; otherwise
                        // only the requested size is read.
                        if (bUpdateIcon16 && bUpdateIcon32)
                        {
                            Image am = null, al = null;
                            if (SE.IO.Icons.List.Main.GetAt(i, ref am, ref al))
                            {
                                oItemProcess.Images.SetImageSmall(am);
                                oItemProcess.Images.SetImageLarge(al);
                            }
                        }
                        else
                        {
                            if      (bUpdateIcon16) oItemProcess.Images.SetImageSmall(SE.IO.Icons.List.Main.GetAt(i, true));
                            else if (bUpdateIcon32) oItemProcess.Images.SetImageLarge(SE.IO.Icons.List.Main.GetAt(i, false));
                        }

                        bParsedByExtension = true;
                        n |= 0x2;
                    }
                }
            }

            // The file is read only when the cache had no match and the path passes
            // IsLocalOrNetworkItem; 0x4 is set even if the read produced no image.
            if (!bParsedByExtension && Common.IsLocalOrNetworkItem(s))
            {
                if (bUpdateIcon16 && bUpdateIcon32)
                {
                    Bitmap ba = null, bl = null;
                    if (IconReader.GetFileBitmap(s, ref ba, ref bl))
                    {
                        oItemProcess.Images.SetImageSmall(ba);
                        oItemProcess.Images.SetImageLarge(bl);
                    }
                }
                else
                {
                    if      (bUpdateIcon16) { Bitmap b = IconReader.GetFileBitmap(s, IconReader.IconSize.Small); oItemProcess.Images.SetImageSmall(b); }
                    else if (bUpdateIcon32) { Bitmap b = IconReader.GetFileBitmap(s, IconReader.IconSize.Large); oItemProcess.Images.SetImageLarge(b); }
                }

                n |= 0x4;
            }

            // The thumbnail step runs independently of the icon steps above, and only for
            // extensions ImageManager supports.
            if (bUpdateIcon96 && Classes.ImageManager.IsExtensionSupported(e))
            {
                Image bb = Classes.ImageManager.Open(s, false);
                if (null != bb)
                {
                    int g = 80;
                    // Scales the picture to fit within 80 by 80 without enlarging it, keeping each
                    // side at least 1: a 400 by 200 picture gives r = 0.2 and 80 by 40, while a 50
                    // by 30 picture keeps r = 1 and stays 50 by 30.
                    double r = Math.Min((double)g / (double)bb.Width, (double)g / (double)bb.Height);
                    r = Math.Min(1, r);
                    int m = (int)Math.Min((double)g, Math.Max(1.0, r * bb.Width));
                    int o = (int)Math.Min((double)g, Math.Max(1.0, r * bb.Height));
                    oItemProcess.Images.Image96 = bb.GetThumbnailImage(m, o, null, IntPtr.Zero);
                    // The full-size source is released once the thumbnail has been made from it.
                    Classes.ImageManager.Destroy(ref bb);

                    n |= 0x8;
                }
            }

            return n;
        }

        /// <summary>
        /// Fills only the missing small and large icons, never a thumbnail.
        /// </summary>
        public static int UpdateItemIcons(ItemBase oItemProcess)
        {
            return UpdateItemIcons(oItemProcess, (null == oItemProcess.Images.Image16), (null == oItemProcess.Images.Image32), false);
        }


        /// <summary>
        /// One queued request: the item, the sizes asked for, and the key of the AddItems call that
        /// queued it.
        /// </summary>
        private class EnumInfo
        {
            public ItemBase Item   = null;
            public bool     UpdateImage16 = false;
            public bool     UpdateImage32 = false;
            public bool     UpdateImage96 = false;
            public long     Key    = 0;

            public EnumInfo(long nKey, ItemBase oItem, bool bUpdateImage16, bool bUpdateImage32, bool bUpdateImage96)
            {
                Key    = nKey;
                Item   = oItem;
                UpdateImage16 = bUpdateImage16;
                UpdateImage32 = bUpdateImage32;
                UpdateImage96 = bUpdateImage96;
            }
        }
        private class EnumInfos : System.Collections.Generic.List<EnumInfo>
        {
        }
    }
}
