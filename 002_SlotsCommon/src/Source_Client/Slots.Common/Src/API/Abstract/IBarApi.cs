/*
 * Declares asynchronous reading and creation of a bar, each keyed by a bar-type string and
 * returning the same response type.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Bar;

namespace Slots.Common.API.Abstract
{
  public interface IBarApi
  {
    Task<BarInfoResponse> GetBarInfoAsync(string barType);
    Task<BarInfoResponse> CreateBarAsync(string barType);
  }
}
