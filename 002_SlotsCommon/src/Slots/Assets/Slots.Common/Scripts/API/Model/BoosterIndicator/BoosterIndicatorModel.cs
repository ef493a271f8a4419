/*
 * Builds the client indicator list from a BoosterIndicatorResponse by turning each entry into an
 * IndicatorInfoModel.
 */
using Monosyne.Ext;
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.API.Model.BoosterIndicator
{
    public class BoosterIndicatorModel
    {
        public IEnumerable<IndicatorInfoModel> Indicators { get; set; }

        public BoosterIndicatorModel(BoosterIndicatorResponse response)
        {
            // ToList runs the conversion once, so each EndDate is fixed at construction. A null
            // Indicators makes Select throw ArgumentNullException.
            Indicators = response.Indicators.Select(x => new IndicatorInfoModel(x)).ToList();
        }
    }
}
