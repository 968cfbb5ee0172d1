/*
 * The disposable surface of the embedded VLC player that VLCPlayer calls through COMWrapper.
 */
using System;

namespace SE.Controls.MediaPlayer.Players.VLC.Classes
{
	public interface IVLCPlayer : IDisposable
	{
		bool AutoPlay { get; set; }
		string MRL { get; set; }
		bool Playing { get; }
		int Volume { get; set; }
		void addTarget(string uri, object options, VLCPlaylistMode mode, int position);
		void playlistClear();
		void play();
		void stop();
	}
}
