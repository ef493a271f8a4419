/*
 * Builds the animation action for each respin step by delegating to an action plan builder, taking
 * the free spin config, free spin sound model and, where needed, the anticipation config from the
 * shared animation context. The stop steps use the response's view reels, and the after-stop steps
 * animate its win lines on those reels. Every method is virtual, so a game can override a single
 * step and keep the rest.
 */
namespace TelmeRia.Slot.RespinsSlot
{
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Core.ReelNetAPI;
    using Monosyne.Actions.Interval;

    class DefaultRespinsAnimationBuilder : IRespinsAnimationBuilder
    {
        private readonly BaseActionPlanBuilder _actionPlanBuilder;
        private readonly RespinsAnimationContext _context;
        public DefaultRespinsAnimationBuilder(BaseActionPlanBuilder actionPlanBuilder, RespinsAnimationContext context)
        {
            _actionPlanBuilder = actionPlanBuilder;
            _context = context;
        }

        /// <summary>
        /// Recovery plays nothing: a zero-length empty action lets the transition finish at once,
        /// and the response is ignored.
        /// </summary>
        public virtual AbstractIntervalAction RespinsRecoveryAnimation(SpinResponse current)
        {
            return new EmptyIntervalAction(0.0f);
        }

        /// <summary>
        /// The response argument is unused here; the start plan depends only on configuration.
        /// </summary>
        public virtual AbstractIntervalAction RespinsToMakeRequestAnimation(SpinResponse current)
        {
            return _actionPlanBuilder.BuildStartSpinPlan(_context.ReelsGame.GameConfig.FreeSpinConfig, _context.GameEnvironment.FreeSpinSoundModel, _context.ReelsGame.GameConfig.AnticipationConfig);
        }

        /// <summary>
        /// Stopping the first respin and stopping a later respin (the method below) build the same
        /// anticipated stop plan from the new view reels.
        /// </summary>
        public virtual AbstractIntervalAction MakeRequestToStopBeginRespinsAnimation(SpinResponse current)
        {
            return _actionPlanBuilder.BuildStopAnticipatedSpinPlan(current.ViewReels, _context.ReelsGame.GameConfig.AnticipationConfig, _context.ReelsGame.GameConfig.FreeSpinConfig, _context.GameEnvironment.FreeSpinSoundModel);
        }

        /// <summary>
        /// The stop-to-begin, stop-to-respins and stop-to-end steps all build the same free-spins
        /// line animation from the response's win lines and view reels.
        /// </summary>
        public virtual AbstractIntervalAction StopToBeginRespinsAnimation(SpinResponse current)
        {
            return _actionPlanBuilder.BuildFreeSpinsLineAnimation(current.WinLines, current.ViewReels, _context.ReelsGame.GameConfig.FreeSpinConfig, _context.GameEnvironment.FreeSpinSoundModel);
        }

        public virtual AbstractIntervalAction MakeRequestToStopRespinsAnimation(SpinResponse current)
        {
            return _actionPlanBuilder.BuildStopAnticipatedSpinPlan(current.ViewReels, _context.ReelsGame.GameConfig.AnticipationConfig, _context.ReelsGame.GameConfig.FreeSpinConfig, _context.GameEnvironment.FreeSpinSoundModel);
        }

        public virtual AbstractIntervalAction StopToRespinsAnimation(SpinResponse current)
        {
            return _actionPlanBuilder.BuildFreeSpinsLineAnimation(current.WinLines, current.ViewReels, _context.ReelsGame.GameConfig.FreeSpinConfig, _context.GameEnvironment.FreeSpinSoundModel);
        }

        public virtual AbstractIntervalAction StopToEndRespinsAnimation(SpinResponse current)
        {
            return _actionPlanBuilder.BuildFreeSpinsLineAnimation(current.WinLines, current.ViewReels, _context.ReelsGame.GameConfig.FreeSpinConfig, _context.GameEnvironment.FreeSpinSoundModel);
        }
    }
}
