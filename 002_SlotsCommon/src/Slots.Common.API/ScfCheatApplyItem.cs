namespace Slots.Common.API
{
    /// <summary>
    /// The cheat to apply, sent as JSON (ScfCheatApi: apply).
    /// </summary>
    public class ScfCheatApplyItem
    {
    }
}
