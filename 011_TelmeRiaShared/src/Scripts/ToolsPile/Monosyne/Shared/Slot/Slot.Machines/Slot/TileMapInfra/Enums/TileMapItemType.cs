namespace TelmeRia.Shared.TileMapInfra.Enums
{
    public enum TileMapItemType
    {
        Tile,
        Prize,
        SurfaceTile,
        WaterTile,
        ShoreTile,
        CoinPrize,
        ChestPrize,
        JackpotPrize,
        BottlePrize,
        WheelPrize,
        Garbage,
        Character,
        Overlay,
        FinalChest,
        HideChest,
        ReelWheel,
        TileWithWater,
        Surface = SurfaceTile,
        Water = WaterTile,
        Coin = CoinPrize,
        Chest = ChestPrize,
        Bottle = BottlePrize,
        Wheel = WheelPrize
    }
}
