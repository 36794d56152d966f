/*
 * Base for per-network mediation extras: each subclass names a builder class for Android and iOS,
 * and key-value settings go in the shared Extras dictionary.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Api.Mediation
{
    public abstract class MediationExtras
    {
        public MediationExtras()
        {
            Extras = new Dictionary<string, string>();
        }

        public abstract string AndroidMediationExtraBuilderClassName { get; }

        public abstract string IOSMediationExtraBuilderClassName { get; }

        public Dictionary<string, string> Extras { get; protected set; }
    }
}
