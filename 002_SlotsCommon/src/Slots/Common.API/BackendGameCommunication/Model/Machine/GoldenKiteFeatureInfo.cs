/*
 * Public fields for a long ScatsWin and a list of bonus items.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features
{
    public class GoldenKiteFeatureInfo
    {
        public long ScatsWin;
        public List<GoldenKiteBonusItems> BonusItems;
    }
}
