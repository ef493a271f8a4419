/*
 * Picks between the first and second rolling-offer versions. RollingOffer is 0 and so is the
 * default.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.RollingOfferPP
{
    public enum RollingOfferVersion
    {
        RollingOffer,

        RollingOfferV2
    }
}
