/*
 * Declares one asynchronous call that creates a challenge and returns no data.
 */
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract
{
  public interface IChaseApi
  {
    Task CreateChallengeAsync();
  }
}
