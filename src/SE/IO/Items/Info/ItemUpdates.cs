/*
 * The update state of an item. Begin refuses while an update runs; workers report changes with
 * Updating and the outcome with End, from any thread; each change raises Updated.
 */
using System;

namespace SE.IO.Items.Info
{
	public class ItemUpdates
	{
		private UpdateTypes m_eUpdateType = UpdateTypes.None;

		public event EventHandler Updated;

		public UpdateTypes UpdateType
		{
			get { lock (this) return m_eUpdateType; }
		}

		public bool Begin(UpdateTypes eType)
		{
			lock (this)
			{
				if (m_eUpdateType == UpdateTypes.Started || m_eUpdateType == UpdateTypes.Updating)
					return false;

				m_eUpdateType = eType;
			}

			OnUpdated();
			return true;
		}

		public void Updating()
		{
			lock (this)
				m_eUpdateType = UpdateTypes.Updating;

			OnUpdated();
		}

		public void End(UpdateTypes eType)
		{
			lock (this)
				m_eUpdateType = eType;

			OnUpdated();
		}

		private void OnUpdated()
		{
			EventHandler oHandler = Updated;

			if (null != oHandler)
				oHandler(this, EventArgs.Empty);
		}
	}
}
