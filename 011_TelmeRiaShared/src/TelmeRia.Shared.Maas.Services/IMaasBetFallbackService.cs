/*
 * Fetches bets with no arguments and no cancellation token; SessionBetsDto is an alias for
 * MaasBetDto, the type that IMaasBetService also returns.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;
using SessionBetsDto = TelmeRia.Shared.Maas.Api.Dto.MaasBetDto;
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Shared.Maas.Services
{
    public interface IMaasBetFallbackService
    {
        Task<SessionBetsDto> GetBetsAsync();
    }
}
