namespace TelmeRia.Shared.TileMapInfra.Models.MovementTileMap
{
    public enum OutOfBoundsType
    {
        None,
        Death,
        Saved,
        // slot 310's condition registrar (another version): Continue, the saved option; Save, the not saved one (a guess)
        Save = Death,
        Continue = Saved
    }
}
