/*
 * Fetches extra win info with no arguments or token; ExtraWinModelV2 is an alias for
 * Maas.Api.Model.ExtraWinModel.
 */
using System.Threading.Tasks;
using ExtraWinModelV2 = TelmeRia.Shared.Maas.Api.Model.ExtraWinModel;

namespace TelmeRia.Shared.Services.ExtraWin
{
    public interface IExtraWinFallbackService
    {
        Task<ExtraWinModelV2> GetExtraWinInfoAsync();
    }
}
