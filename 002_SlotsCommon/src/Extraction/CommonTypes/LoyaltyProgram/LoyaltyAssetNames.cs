/*
 * Loyalty asset names; the only member, Labels, carries the Value string Art_Labels.
 */
using Monosyne.Ext;

namespace Slots.Common.LoyaltyProgram {
    public enum LoyaltyAssetNames {
        [Value("Art_Labels")]
        Labels
    }
}
