namespace GoogleMobileAds.Api
{
    using System;

    // Used to provide error message when loading ads fails.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Message stays null until it is assigned after construction.
        /// </summary>
        public AdFailedToLoadEventArgs()
        {

        }

		public string Message {get; set;}
    }
}
