/*
 * Builds the Slot190 bonus processor for each bonus start. It combines what it was given at
 * construction (request facade, game service, reel selector, win effect, config and after-win
 * wait) with what only exists once the slot runs: the machine's event aggregator, an action
 * launcher on the game scene's frame pulse, and a cancellation token. One recovery awaiter and one
 * token source last for the component's whole life, so every processor it creates shares them. A
 * BonusRecovery message re-arms that shared awaiter, Dispose cancels the shared token, and
 * Initialize must run before Create for the launcher to exist.
 */
using System.Threading;
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Components.LockItLink.Events;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Components.LockItLink.Config;
using TelmeRia.Slot.Components.LockItLink.Rect;
using TelmeRia.Slot.Components.ReelsEffects;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Slot;
using Slots.Common.Utils;
using Monosyne.Ext;
using Monosyne;
using Monosyne.Components;

namespace TelmeRia.Slot.Slot.Slot190.InGameBonus
{
    /// <summary>
    /// Makes the lock-it-link bonus processor of a bonus start with what only the running slot holds: its event
    /// aggregator, frame pulse and cancellation, and the awaiter of a recovered bonus (the lock-it-link releases it
    /// when the recovered stacks are shown).
    /// </summary>
    internal class Slot190InGameProcessorFactoryComponent : ListenerSlotComponent,
        IInGameProcessorFactory<IRectStackItemAnimationController, Slot190BonusResult>,
        IListener<LockItLinkEvents.BonusRecovery>
    {
        private readonly ISlotRequestFacade _requestFacade;
        private readonly IGameService _gameService;
        private readonly Slot190FakeReelSelector _reelsSelector;
        private readonly IReelsEffect _winEffect;
        private readonly IRectLockItLinkConfig _config;
        private readonly int _afterWinWaitDuration;
        /// <summary>
        /// Shared by every processor created here; Handle points it at each BonusRecovery message's
        /// awaiter, so a processor created after a recovery waits on that message's awaiter.
        /// </summary>
        private readonly OnceDisposableAwaiter _recoveryAwaiter = new OnceDisposableAwaiter();
        /// <summary>
        /// Its token goes to every processor Create makes and is cancelled only in Dispose.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        /// <summary>
        /// Stays null until Initialize, so a processor created earlier would get no launcher.
        /// </summary>
        private ActionLauncher _actionLauncher;

        public Slot190InGameProcessorFactoryComponent(ISlotRequestFacade requestFacade, IGameService gameService,
            Slot190FakeReelSelector reelsSelector, IReelsEffect winEffect, IRectLockItLinkConfig config,
            int afterWinWaitDuration = 0)
        {
            _requestFacade = requestFacade;
            _gameService = gameService;
            _reelsSelector = reelsSelector;
            _winEffect = winEffect;
            _config = config;
            _afterWinWaitDuration = afterWinWaitDuration;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Needs the machine's game scene, which is why this is built here and not in the
            // constructor.
            _actionLauncher = new ActionLauncher(MachineEnvironment.GameScene.GetFramePulse());
        }

        public override void Deinitialize()
        {
            // Null-conditional because Deinitialize can run without a prior Initialize.
            _actionLauncher?.Dispose();
            base.Deinitialize();
        }

        public IInGameBonusProcessor<IRectStackItemAnimationController, Slot190BonusResult> Create(MinigameStartParams startParams)
        {
            // The overlay duration is read from the config on each call, not cached at
            // construction.
            return new Slot190InGameBonusProcessor(_requestFacade, _gameService, MachineEnvironment.EventAggregator,
                startParams, _cts.Token, _reelsSelector, _actionLauncher, _winEffect,
                _config.WinBonusEffectOverlayDuration, _afterWinWaitDuration, _recoveryAwaiter);
        }

        public void Handle(LockItLinkEvents.BonusRecovery message)
        {
            _recoveryAwaiter.Reset(message.Awaiter);
        }

        public override void Dispose()
        {
            // Cancels the token held by every processor this factory made, including any still
            // running.
            _cts.Cancel();
            base.Dispose();
        }
    }
}
