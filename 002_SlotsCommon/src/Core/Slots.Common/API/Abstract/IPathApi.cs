/*
 * Declares path calls to read configuration, checkpoints and state, and to request a move; none of
 * them takes parameters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Album;

namespace Slots.Common.API.Abstract
{
    public interface IPathApi
    {
        Task<ConfigResponse> GetConfig();    
        Task<IEnumerable<CheckpointsResponse>> GetCheckpoints();
        Task<StateResponse> GetState();
        Task<MoveResponse> Move();
    }
}
