/*
 * Setting data: an integer setting id, a line count and a bet type string.
 */
namespace Slots.Common.API.Model.BaseGameSku
{
    public class BaseGameSkuSettingInfo
    {
        public int settingId { get; set; }
        public int linesCount { get; set; }
        public string betType { get; set; }
    }
}
