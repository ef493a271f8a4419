/*
 * Declares asynchronous Vegas heist calls for progress, a pick and a safe result, plus finishing
 * the game, which returns an untyped object.
 */
using Slots.Common.API.Model.VegasHeist;
using System.Threading.Tasks;
namespace Slots.Common.API.Abstract
{
    public interface IVegasHeistApi
    {
        Task<VegasHeistProgressResponse> GetVegasHeistProgressAsync();
        Task<VegasHeistPickResponse> GetVegasHeistPickAsync();
        Task<VegasHeistSafeResponse> GetVegasHeistSafeAsync();
        Task<object> FinishVegasHeistGameAsync();
    }
}
