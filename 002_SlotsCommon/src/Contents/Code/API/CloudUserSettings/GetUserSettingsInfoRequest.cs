/*
 * Request body listing, as a string array, the names of the user settings to fetch.
 */
namespace Slots.Common.API.Model.CloudUserSettings
{
    public class GetUserSettingsInfoRequest
    {
        public string[] settingName;
    }
}
