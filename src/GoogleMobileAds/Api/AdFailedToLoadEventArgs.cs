using System;

using UnityEngine;
using UnityEngine.UI;

namespace GoogleMobileAds.Api {
    /// <summary>
    /// Event data passed when an ad fails to load.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs {
        /// <summary>
        /// Gets the error message when an ad fails to load.
        /// </summary>
        public string Message {
            get; set;
        }
    }
}
