/*
 * Describes the media-player object in three disposable parts: playback controls with a settable
 * current position, media data exposing the duration, and the player itself with its URL, status,
 * display and window options. The player's controls and currentMedia properties are typed as
 * object, so callers must cast them to a concrete type before using any of their members.
 */
using System;

namespace SE.Controls.MediaPlayer.Players.WMP.Classes
{
	#region IMediaControls
	public interface IMediaControls:IDisposable
	{
		double currentPosition {
			get;
			set;
		}

		void fastForward();

		void fastReverse();
		
		void play();
		
		void pause();
		
		void stop();
		
		void step();
		
		Boolean get_isAvailable(string strWhat);
	}
	#endregion
	#region IMediaData
	public interface IMediaData:IDisposable
	{
		double duration {
			get;
		}
	}
	#endregion
	#region IMediaPlayer
	public interface IMediaPlayer:IDisposable
	{
		#region Properties
		bool enabled {
			get;
			set;
		}
		
		bool isOnline {
			get;
		}
		
		string status {
			get;
		}
		
		string URL {
			get;
			set;
		}
		
		string uiMode {
			get;
			set;
		}
		
		bool enableContextMenu {
			get;
			set;
		}
		
		bool fullScreen {
			get;
			set;
		}
		
		bool stretchToFit {
			get;
			set;
		}
		
		bool windowlessVideo {
			get;
			set;
		}
		
		object controls {
			get;
		}
		
		object currentMedia {
			get;
		}
		#endregion
		#region Methods
		void close();
		#endregion
	}
	#endregion
}
