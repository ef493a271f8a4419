/*
 * Subclass of the SDK reward widget that raises OnEvent for each dispatched event before the SDK's
 * own dispatch runs.
 */
using Com.Cie.Events;
using Com.Cie.One.Reward;

using System;

namespace BrivaRix.Android.Common
{
    public class AndroidOneRewardWidget : OneReward
    {
        public event Action<global::Com.Cie.Events.Event> OnEvent = c => { };

        public override void DispatchEvent(global::Com.Cie.Events.Event p0)
        {
            OnEvent(p0);
            base.DispatchEvent(p0);
        }
    }
}
