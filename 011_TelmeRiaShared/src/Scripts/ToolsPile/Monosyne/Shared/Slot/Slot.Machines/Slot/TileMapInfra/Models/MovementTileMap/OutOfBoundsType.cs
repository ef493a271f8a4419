namespace TelmeRia.Shared.TileMapInfra.Models.MovementTileMap
{
    public enum OutOfBoundsType
    {
        None,
        Death,
        Saved
    }
}
