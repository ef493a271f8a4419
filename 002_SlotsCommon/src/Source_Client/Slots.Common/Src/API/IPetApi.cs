/*
 * Declares one asynchronous call that reads the current pet club progress.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Pet;

namespace Slots.Common.API
{
  public interface IPetApi
  {
    Task<PetClubProgressResponse> GetCurrentProgressAsync();
  }
}
