using System;
using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Api.Dto
{
    /// <summary>
    /// A spin request that also tells the server how the spin was made (a fast spin, the request time, ...).
    /// </summary>
    public class TrackableMaasSpinRequest : DefaultMaasSpinRequest
    {
        public Dictionary<TrackingDataType, object> trackingData { get; set; }

        public TrackableMaasSpinRequest()
        {
        }

        public TrackableMaasSpinRequest(Action<TrackableMaasSpinRequest> initialize)
        {
            initialize(this);
        }
    }
}
