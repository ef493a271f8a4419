namespace Slots.Common.API
{
    /// <summary>
    /// A cheat of the given type that the cheat service offers (ScfCheatApi: cheats).
    /// </summary>
    public class ScfCheatItem
    {
    }
}
