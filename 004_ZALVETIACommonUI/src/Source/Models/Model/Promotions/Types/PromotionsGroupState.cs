/*
 * Promotion group states, each paired with a snake_case Value string, with None mapping to
 * "empty". The XP members range from free and VIP to double, triple and quad, and level-up boom
 * has a separate odd-even form.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.Model.Promotions.Types
{
    public enum PromotionsGroupState
    {
        [Value("empty")]
        None,
        
        [Value("max_bet")]
        MaxBetRush,
        
        [Value("level_bonus")]
        TenLevelBonus,
        
        [Value("free_xp")]
        FreeXp,
        
        [Value("vip_xp")]
        VipXp,

        [Value("level_boom")]
        LevelUpBoom,
        
        [Value("level_boom_odd_even")]
        LevelUpBoomOddEven,
        
        [Value("double_xp")]
        DoubleXp,
        
        [Value("triple_xp")]
        TripleXp,

        [Value("quad_xp")]
        QuadXp
    }
}
