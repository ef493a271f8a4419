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
        [Value("JACKPOT")]Jackpot,
        // the names slot 310's condition registrar (another version) gives the coins, jackpot and free spins prizes
        [Value("COINS")]CoinBur = Coins,
        [Value("JACKPOT")]JackpotChest = Jackpot,
        [Value("FREE_SPINS")]Fs = FreeSpins
    }
}
