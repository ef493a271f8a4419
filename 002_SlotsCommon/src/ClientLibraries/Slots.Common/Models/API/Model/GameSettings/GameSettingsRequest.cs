/*
 * Request holding a single setting name, sent as the field setting.
 */
namespace Slots.Common.API.Model.GameSettings
{
    public class GameSettingsRequest
    {
        public string setting;
    }
}
