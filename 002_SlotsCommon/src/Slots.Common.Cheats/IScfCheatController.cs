/*
 * Async contract that syncs the cheat list and applies one cheat by name.
 */
using System.Threading.Tasks;

namespace Slots.Common.Cheats
{
    public interface IScfCheatController
    {
        Task SyncCheatsAsync();
        Task ApplyCheatByNameAsync(string name);
    }
}
