/*
 * Immutable event carrying the GameSubType object passed in when a machine stage runs.
 */
using Slots.Common.API.Model.LobbyService.Games;

namespace Slots.Common.Events
{
    public class MachineStageRunEvent
    {
        public GameSubType GameSubType { get; }

        public MachineStageRunEvent(GameSubType gameSubType)
        {
            GameSubType = gameSubType;
        }
    }
}
