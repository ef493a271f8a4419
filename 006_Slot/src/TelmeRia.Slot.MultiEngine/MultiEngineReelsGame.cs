using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The reel game of a slot with several reel engines: made (by ReelsGameFactory) on the configs of its engines,
    /// the first of them being the main engine's.
    /// </summary>
    public class MultiEngineReelsGame : BaseReelsGame
    {
        public MultiEngineReelsGame(IEnumerable<IGameConfig> gameConfigs) : this(gameConfigs.ToList())
        {
        }

        private MultiEngineReelsGame(IList<IGameConfig> gameConfigs) : base(gameConfigs.FirstOrDefault())
        {
            GameConfigs = gameConfigs;
        }

        /// <summary>The configs of the slot's engines, in the engines' order.</summary>
        public IList<IGameConfig> GameConfigs { get; }
    }
}
