// Asset stand-in (not the real games services plugin): the cloud-save interfaces and the argument check the project's client uses.
using System;

namespace GooglePlayGames.BasicApi
{
	// Receives the result of a cloud-save load or update (no caller in the project).
	public interface OnStateLoadedListener
	{
	}

	public interface AppStateClient
	{
		void LoadState(int slot, OnStateLoadedListener listener);
		void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
	}
}

namespace GooglePlayGames.OurUtils
{
	public static class Misc
	{
		public static T CheckNotNull<T>(T value)
		{
			if (value == null)
				throw new ArgumentNullException();
			return value;
		}
	}
}
