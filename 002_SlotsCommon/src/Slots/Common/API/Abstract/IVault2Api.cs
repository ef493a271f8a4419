/*
 * Async contract that reads vault info and opens the vault.
 */
using Slots.Common.API.Model.Vault2;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract {
  public interface IVault2Api {
    Task<InfoResponse> GetInfoAsync();
    Task<OpenResponse> OpenAsync();
  }
}
