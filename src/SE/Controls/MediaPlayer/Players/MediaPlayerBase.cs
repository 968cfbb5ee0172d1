/*
 * Common contract for the player back ends: open a file, control playback, and read or set the
 * position against the duration. Each action returns a Boolean result.
 */
using System;

namespace SE.Controls.MediaPlayer.Players
{
    public interface MediaPlayerBase
    {
        Boolean IsValid
        {
            get;
        }
        Boolean IsPaused
        {
            get;
        }
        Double Position
        {
            get;
            set;
        }
        Double Duration
        {
            get;
        }
        Boolean Open( String strFilePath );
        Boolean Close();
        Boolean Play();
        Boolean Pause();
        Boolean Stop();
        Boolean Seek( Double dPosition );
    }
}
