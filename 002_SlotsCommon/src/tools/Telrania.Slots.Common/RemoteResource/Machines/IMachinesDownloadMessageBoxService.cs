/*
 * Message boxes for machine downloads. Async prompts that return a bool per game id cover
 * downloads on metered connections and hard updates, and void calls show notices for pending
 * downloads and no connection.
 */
using System.Threading.Tasks;

namespace Slots.Common.RemoteResource.Machines
{
    public interface IMachinesDownloadMessageBoxService
    { 
        Task<bool> CanDownloadOnMeteredConnection(int gameId);
        Task<bool> MachineHardUpdate(int gameId);
        void ShowItsOnTheWay();
        void ShowNoInternetConnection();
        void ShowDynamicAssetsOnTheWay();
    }
}
