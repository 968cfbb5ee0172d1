/*
 * Stand-in for the feedback web service (a server this machine can't reach): it always refuses,
 * so the caller shows its own failure message.
 */
using System;
using System.ComponentModel;
using System.Net;

namespace SE.Online
{
	public class Suggests
	{
		public event AsyncCompletedEventHandler SuggestExplorerCompleted;

		public void SuggestExplorerAsync(string strText)
		{
			if(SuggestExplorerCompleted != null)
				SuggestExplorerCompleted(this, new AsyncCompletedEventArgs(new WebException("The feedback service is not available."), false, null));
		}
	}
}
