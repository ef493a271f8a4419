using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract
{
    public interface IScfCheatApi
    {
        /// <summary>
        /// Receives all different types
        /// Open to all server and client aspects
        /// </summary>
        Task<IList<string>> GetCheatTypesAsync();
        
        Task<IList<ScfCheatItem>> GetCheatsAsync(string cheatType, string cheatSubType);

        Task<bool> ApplyCheatAsync(ScfCheatApplyItem cheatData);
    }
}
