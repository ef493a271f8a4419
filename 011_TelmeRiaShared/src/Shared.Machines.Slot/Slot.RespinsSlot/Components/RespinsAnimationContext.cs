/*
 * Gathers the game environment, reels game, scene and response wrapper from a load context, so
 * animation builders can read all of them through one object.
 */
namespace TelmeRia.Slot.RespinsSlot
{
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Slot.SlotCommon;
    using Monosyne.Components;
    using Slots.Common.API.Model.Machine;

    internal class RespinsAnimationContext
    {
        private readonly ResponseWrapper _responseWrapper;

        public GameEnvironment GameEnvironment { get; private set; }
        public BaseReelsGame ReelsGame { get; private set; }
        public GameComponent GameScene { get; private set; }

        /// <summary>
        /// Read through the wrapper on each access rather than captured at construction, so it
        /// reflects the wrapper's result at the time of reading.
        /// </summary>
        public SpinResult SpinResult => _responseWrapper.GetSpinResult();

        public RespinsAnimationContext(LoadContext loadContext)
        {
            GameEnvironment = loadContext.GameEnvironment;
            GameScene = loadContext.GameScene;
            ReelsGame = loadContext.ReelsGame;
            _responseWrapper = loadContext.ResponseWrapper;
        }
    }

}
