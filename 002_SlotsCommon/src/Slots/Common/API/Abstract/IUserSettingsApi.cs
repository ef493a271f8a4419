/*
 * Async contract that reads user settings by name and writes one setting value as a string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract {
  public interface IUserSettingsApi {
    /// <summary>
    /// Two overloads share this name: an array of names returns a name-to-value dictionary, and a
    /// single name returns one string.
    /// </summary>
    Task<IDictionary<string, string>> GetUserSettingsInfoAsync(string[] settingNames);

    Task<string> GetUserSettingsInfoAsync(string settingName);

    Task SetUserSettingInfoAsync(string settingName, string value);
  }
}
