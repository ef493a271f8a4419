namespace Slots.Common.API
{
    /// <summary>
    /// The type and sub-type of the cheats asked for (ScfCheatApi: cheats).
    /// </summary>
    public class ScfCheatRequest
    {
        public string cheatType;
        public string cheatSubType;
    }
}
