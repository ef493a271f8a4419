/*
 * Converts one raw indicator into typed form: the feature id is parsed to BoosterIndicatorType
 * with None as the default.
 */
using Monosyne.Ext;
using System;

namespace Slots.Common.API.Model.BoosterIndicator
{
    public class IndicatorInfoModel
    {
        public BoosterIndicatorType FeatureId { get; }

        public double Value { get; }

        public DateTime EndDate { get; }

        public IndicatorInfoModel(IndicatorInfoResponse response)
        {
            FeatureId = response.FeatureId.ParseValuedEnum(BoosterIndicatorType.None);
            Value = response.Value;
            // Relative expiry becomes an absolute UTC time. For example, 60000 gives one minute
            // after construction, so the countdown starts when the model is built.
            EndDate = DateTime.UtcNow + TimeSpan.FromMilliseconds(response.ExpirationMillis);
        }
    }
}
