using Monosyne.Ext;

namespace TelmeRia.Shared.TileMapInfra.Models.MovementTileMap
{
    public enum PrizeType
    {
        [Value("None")]None,
        [Value("NOTHING")]Nothing,
        [Value("COINS")]Coins,
        [Value("BONUS")]Bonus,
        [Value("FREE_SPINS")]FreeSpins,
        [Value("CHEST")]Chest,
        [Value("JACKPOT")]Jackpot
    }
}
