using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Arguments passed in an onAdFailedToLoad event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the error message for the failed ad request. This message can be displayed to the
        /// developer and is also useful in determining the cause of the failed request.
        /// </summary>
        public string Message { get; set; }
    }
}
