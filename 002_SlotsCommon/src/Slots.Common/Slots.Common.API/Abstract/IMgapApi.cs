/*
 * Declares asynchronous calls to read Mgap status and to collect by a long transaction id.
 */
using Slots.Common.API.Model.Mgap;
using System.Threading.Tasks;
namespace Slots.Common.API
{
    public interface IMgapApi
    {
        Task<MgapStatusMessage> GetMgapStatusAsync();
        Task<CollectMgapMessage> CollectMgapAsync(long transactionId);
    }
}
