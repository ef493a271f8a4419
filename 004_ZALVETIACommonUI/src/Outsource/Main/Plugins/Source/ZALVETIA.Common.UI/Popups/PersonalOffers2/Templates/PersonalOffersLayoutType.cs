/*
 * Layout templates a personal offer can use. The Value attribute pairs each one with a text key,
 * for example TwoPo with "2PO" and RollingFirstPurchase with "rolling1".
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Templates
{
    public enum PersonalOffersLayoutType
    {
        [Value("unknown")]
        Unknown,
        [Value("oldSchool")]
        OldSchool,
        [Value("bigPicture")]
        BigPicture,
        [Value("newLook")]
        NewLook,
        [Value("basicBundle")]
        BasicBundle,
        [Value("2PO")]
        TwoPo,
        [Value("3PO")]
        ThreePo,
        [Value("4PO")]
        FourPo,
        [Value("rolling1")]
        RollingFirstPurchase,
        [Value("rolling2")]
        RollingSecondPurchase,
        [Value("rolling3")]
        RollingThirdPurchase,
        /// <summary>
        /// Unlike every other key here, this one contains spaces, so it must be given exactly as
        /// written.
        /// </summary>
        [Value("3 PO boosters package")]
        ThreePoBoostersPackage,
        [Value("wheel")]
        PromotionWheel,
        [Value("bigCoinsAnimated")]
        BigCoinsAnimated,
        [Value("newLookFestive")]
        NewLookFestive,
        /// <summary>
        /// The keys "2PO20" and "3PO20" differ from "2PO" and "3PO" only by the suffix.
        /// </summary>
        [Value("2PO20")]
        TwoPo20,
        [Value("3PO20")]
        ThreePo20
    }
}
