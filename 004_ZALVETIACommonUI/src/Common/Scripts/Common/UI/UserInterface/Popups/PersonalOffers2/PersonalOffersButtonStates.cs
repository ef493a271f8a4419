/*
 * Two states numbered from 1, each with a Value string; default(PersonalOffersButtonStates) is 0,
 * which names no member.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2
{
    public enum PersonalOffersButtonStates
    {
        [Value("freeButtonText")]
        FreeButtonText = 1,

        [Value("buyButtonText")]
        BuyButtonText = 2,
    }
}
