/*
 * Minimal disposable surface of an embedded movie player: load a movie into a numbered layer,
 * play, stop and call a function.
 */
using System;
using SE.Classes.COM;

namespace SE.Controls.MediaPlayer.Players.SWF.Classes
{
	/// <summary>
	/// Summary description for Flash.
	/// </summary>
	[ComProgId("ShockwaveFlash.ShockwaveFlash.9")]
	public interface IFlashPlayer:IDisposable
	{
		void LoadMovie(int nLayer, string strMovieUrl);
		void Play();
		void Stop();
		void CallFunction(string sValue);
	}
}
