/*
 * Holds one drive's name plus Cancel and HookQueryRemove flags for handlers to set; the
 * constructor starts with an empty name and both flags false.
 */
using System;

namespace SE.IO.Drives.Detector
{
    public class DriveDetectorEventArgs : EventArgs
    {
        public bool   Cancel;
        public string Drive;
        public bool   HookQueryRemove;
        
        public DriveDetectorEventArgs()
        {
            Cancel          = false;
            Drive           = "";
            HookQueryRemove = false;
        }
    }
}
