using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Core.BaseGame
{
    /// <summary>The steps that the reel game's logic is told to go to.</summary>
    public enum ReelsStates
    {
        /// <summary>On with the game: what held it (a bonus game) is over.</summary>
        NextProcess
    }

    /// <summary>
    /// The reel game's logic as the components tell it where to go: going on to the next process resumes the game's
    /// state machine, which waits while a bonus game is played.
    /// </summary>
    public class ReelsGameLogic
    {
        private readonly AbstractReelsGame _reelsGame;

        public ReelsGameLogic(AbstractReelsGame reelsGame)
        {
            _reelsGame = reelsGame;
        }

        public void GoTo(ReelsStates state)
        {
            (_reelsGame as BaseReelsGame)?.EndBonus();
            switch (_reelsGame.GameEnvironment?.GameStateMachine)
            {
                case GenericStateMachine.IGameStateMachine stateMachine:
                    stateMachine.Resume();
                    break;
                case GameStateMachine.IGameStateMachine<SpinResponse> stateMachine:
                    stateMachine.Resume();
                    break;
            }
        }

        /// <summary>The frame tick: the state machine moves on events, not frames, so there is nothing to move here.</summary>
        public void Update(Monosyne.GameTime time)
        {
        }
    }
}
