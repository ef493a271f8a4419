/*
 * Vault2 promotion states. Each has a camelCase Value string except None, which maps to "empty".
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.Model.Promotions.Types
{
    public enum Vault2PromotionState
    {
        [Value("empty")]
        None,
        
        [Value("doubleSeed")]
        DoubleSeed,
        
        [Value("moreCoins")]
        MoreCoins,
        
        [Value("vaultSale")]
        VaultSale,
    }
}
