/*
 * Fetches user level info without a token; the LevelInfo alias names
 * Maas.Api.Model.LevelInfoModel.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Api.Model;
using LevelInfo = TelmeRia.Shared.Maas.Api.Model.LevelInfoModel;

namespace TelmeRia.Shared.Services.Level
{
    public interface ILevelInfoFallbackService
    {
        Task<LevelInfo> GetUserLevelInfoAsync();
    }
}
