/*
 * Runs game 105's surprise-wilds animation as a runner step. Load stores the reels game and
 * creates the builder and an activator bound to the scene and cancellation token. Initialize hands
 * the reels game to the builder, so it needs Load first. Run skips responses with no wild
 * positions or no win lines. Otherwise it publishes a popup-opened event and starts the built
 * animation with the awaiter.
 */
using System.Threading;
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot;
using Slots.Common;
using Slots.Common.Utils;
using TelmeRia.Shared.Slot.Events;
using Monosyne.Scene.V3;
using TelmeRia.Shared.Slot.ReelEngineInfra;

namespace TelmeRia.Slot.Slot.Slot105
{
    class TexasOilSurpriseWildsAmimationComponent : SlotComponent, IRunnerComponent
    {
        /// <summary>
        /// Guards the check-and-start in Run.
        /// </summary>
        private readonly object _locker = new object();
        private TelmeRia.Core.BaseGame.BaseReelsGame _reelsGame;
        private TexasOilSurpriseWildsAnimationBuilder _animationBuilder;
        private RunnerActionActivator _actionActivator;
        
        public override void Load(LoadContext context)
        {
            _reelsGame = context.ReelsGame;
            _animationBuilder = new TexasOilSurpriseWildsAnimationBuilder(context);
            _actionActivator = new RunnerActionActivator(context.Scene, context.CancellationTokenSource.Token);
        }

        public override void Initialize()
        {
            _animationBuilder.Initialize(_reelsGame);
        }

        public void Run(Awaiter<bool> awaiter)
        {
            // Returns without using the awaiter when there is nothing to show.
            if (CurrentResponse?.WildPositions == null ||
                CurrentResponse.WildPositions.Count == 0 || CurrentResponse.WinLines.Count == 0)
            {
                return;
            }

            ((IEventPublisher)MachineEnvironment.EventAggregator).SendMessageAsync<SlotEvents.PopupIsOpened>();

            // The lock keeps two concurrent Run calls from both seeing no started animation and
            // each starting one.
            lock (_locker)
            {
                if (!_actionActivator.IsAnimationStarted)
                {
                    _actionActivator.Start(_animationBuilder.BuildAnimation(CurrentResponse), awaiter);
                }
            }
        }
    }
}
