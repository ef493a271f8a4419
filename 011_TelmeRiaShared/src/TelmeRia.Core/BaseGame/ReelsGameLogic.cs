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

        /// <summary>The frame tick: the logic moves on the state machine's events only, so a tick has nothing to do.</summary>
        public void Update(Monosyne.GameTime time)
        {
        }

        public void GoTo(ReelsStates state)
        {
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
    }
}
