/*
 * Playlist modes: 1, 2 and 4 choose insert, replace or append, and adding 8 gives the AndGo
 * variant, so ReplaceAndGo is 2 + 8 = 10.
 */
namespace SE.Controls.MediaPlayer.Players.VLC.Classes
{
    public enum VLCPlaylistMode
    {
        VLCPlayListInsert = 1,
        VLCPlayListInsertAndGo = 1 + 8,
        VLCPlayListReplace = 2,
        VLCPlayListReplaceAndGo = 2 + 8,
        VLCPlayListAppend = 4,
        VLCPlayListAppendAndGo = 4 + 8,
        VLCPlayListCheckInsert = 16,
    }
}
