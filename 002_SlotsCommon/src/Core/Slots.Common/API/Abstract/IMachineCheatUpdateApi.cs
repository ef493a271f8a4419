using System.Threading.Tasks;

namespace Slots.Common.API.Abstract
{
    public interface IMachineCheatUpdateApi
    {
        /// <summary>
        /// set state by id with data string(json)
        /// </summary>
        Task UpdateStateAsync(int machineId, string userState);

        /// <summary>
        /// set state to all user's anv
        /// </summary>
        Task UpdateSharedStateAsync(int machineId, string userState);
    }
}
