/*
 * Extends IMaasRequest with a Result task typed as TResult, separate from the untyped Task that
 * ExecuteAsync returns.
 */
using System.Threading.Tasks;

namespace TelmeRia.Shared.Maas.Request
{
    public interface IMaasRequest<TResult> : IMaasRequest
    {
        Task<TResult> Result { get; }
    }
}
