/*
 * Copies the spin number and the created and finished flags from either state response model into
 * read-only properties; both overloads copy the same three fields.
 */
using Slots.Common.API.Model.GuardianGame;
using Slots.Common.API.Model.MonsterMiniGame;

namespace Slots.Common.GuardianGame
{
    public class GuardianGameStateInfo
    {
        public int SpinNumber { get; private set; }
        public bool GameCreated { get; private set; }
        public bool GameFinished { get; private set; }

        public void Initialize(MonsterMiniGameStateResponse response)
        {
            SpinNumber = response.SpinNumber;
            GameCreated = response.GameCreated;
            GameFinished = response.GameFinished;
        }

        public void Initialize(GuardianGameStateResponse response)
        {
            SpinNumber = response.SpinNumber;
            GameCreated = response.GameCreated;
            GameFinished = response.GameFinished;
        }
    }
}
