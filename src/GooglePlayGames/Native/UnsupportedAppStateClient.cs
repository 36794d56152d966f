/*
 * An AppStateClient whose load and update calls both throw NotImplementedException carrying the
 * message given at construction, so callers receive that message instead of a result.
 */
namespace GooglePlayGames.Native
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.OurUtils;

    internal class UnsupportedAppStateClient : AppStateClient
    {
        private readonly string mMessage;

        internal UnsupportedAppStateClient(string message)
        {
            this.mMessage = Misc.CheckNotNull<string>(message);
        }

        /// <summary>
        /// Neither the slot nor the listener is used, so the listener is never called back.
        /// </summary>
        public void LoadState(int slot, OnStateLoadedListener listener)
        {
            throw new NotImplementedException(this.mMessage);
        }

        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
        {
            throw new NotImplementedException(this.mMessage);
        }
    }
}
