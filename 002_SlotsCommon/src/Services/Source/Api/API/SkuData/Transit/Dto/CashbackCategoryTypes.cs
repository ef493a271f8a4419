/*
 * Cashback categories, each mapped by its Value attribute to a lowercase hyphenated string such as
 * lose-spin.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.SkuData
{
    public enum CashbackCategoryTypes
    {
        [Value("lose-spin")] LoseSpin,
        [Value("max-win")] MaxWin,
        [Value("xl-wins")] XlWins,
        [Value("leprechaun")] Leprechaun,
        [Value("pet-wash-me")] PetWashMe,
        [Value("lulu")] Lulu,
    }
}
