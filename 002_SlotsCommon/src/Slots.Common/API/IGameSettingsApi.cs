/*
 * Async contract that reads game settings for any number of names passed as params.
 */
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public interface IGameSettingsApi
    {
        Task<Model.GameSettingsResponse> GetGameSettingsByNameAsync(params string[] names);
    }
}
