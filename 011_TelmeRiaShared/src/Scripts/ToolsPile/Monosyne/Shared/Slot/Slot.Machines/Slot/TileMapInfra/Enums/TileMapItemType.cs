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
        Overlay
    }
}
