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
        Surface = SurfaceTile,
        Water = WaterTile,
        Coin = CoinPrize,
        Chest = ChestPrize,
        Bottle = BottlePrize,
        Wheel = WheelPrize,
        // 310's items factory controller's names of the same items: the water tile, the wheel prize, and the pick bonus
        // hidden in the bottle prize (guess)
        TileWithWater = WaterTile,
        ReelWheel = WheelPrize,
        HideChest = BottlePrize
    }
}
