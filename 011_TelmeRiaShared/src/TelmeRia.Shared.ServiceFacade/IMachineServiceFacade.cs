/*
 * Gets a scatter response as a DTO of ScatterResponse or a derived type, through two overloads
 * that differ in how many type arguments they take.
 */
using TelmeRia.Core.ReelNetAPI.Model;
using Slots.Common.API.Model.Machine;

using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.ServiceFacade
{
    public interface IMachineServiceFacade
    {
        /// <summary>
        /// TScatterResponse appears only in the constraints, not in the parameters or the result,
        /// so it cannot be inferred; callers supply all three type arguments.
        /// </summary>
        Task<TScatterResponseDto> GetScatterAsync<TScatterResponse, TScatterResponseDto, TRequestParams>(
            TRequestParams requestParams, CancellationToken token)
            where TScatterResponse : ScatterMiniGameMessage
            where TRequestParams : ScatterRequestParams
            where TScatterResponseDto : ScatterResponse;


        /// <summary>
        /// Fixes the request type to the base ScatterRequestParams, leaving two type arguments. A
        /// call that gives exactly two explicit type arguments selects this overload rather than
        /// the three-argument one.
        /// </summary>
        Task<TScatterResponseDto> GetScatterAsync<TScatterResponse, TScatterResponseDto>(
            ScatterRequestParams requestParams, CancellationToken token)
            where TScatterResponse : ScatterMiniGameMessage
            where TScatterResponseDto : ScatterResponse;
    }
}
