/*
 * Returns the same aliased ExtraWinModel as IExtraWinFallbackService, but takes a cancellation
 * token, which the fallback does not.
 */
using System.Threading;
using System.Threading.Tasks;
using ExtraWinModelV2 = TelmeRia.Shared.Maas.Api.Model.ExtraWinModel;

namespace TelmeRia.Shared.Services.ExtraWin
{
    public interface ISlotExtraWinService
    {
        Task<ExtraWinModelV2> GetExtraWinAsync(CancellationToken token);
    }
}
