/*
 * Holds two string settings, Track_idfa and Perion, with no logic.
 */
namespace Slots.Common.API.Model.GlobalClientSettings
{
    public class GlobalClientSettingsDto
    {
        public string Track_idfa { get; set; }
        
        public string Perion { get; set; }
    }
}
