namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Type stays null and Amount stays 0 until they are assigned.
    /// </summary>
    public class Reward : EventArgs
    {
        public Reward()
        {
        }

		// The type of the reward.
		public string Type { get; set; }

		// The amount of the reward.
		public double Amount { get; set; }
    }
}
