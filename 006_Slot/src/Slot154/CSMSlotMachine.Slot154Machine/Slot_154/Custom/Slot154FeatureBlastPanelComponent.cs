/*
 * Drives the feature-blast panel. At Initialize it reads from the start-game response which bet
 * index unlocks the blast and stores that bet value. It then flips the panel between its two
 * visual states as the bet crosses that value and broadcasts each change as StateChanged. A button
 * click raises the feature bet to that value, or opens the out-of-coins popup. On the first
 * init-game state the panel plays its start animation, unless the response is a bonus or free
 * spins is active. After that animation it shows the tooltip, unless a spin request began while
 * the animation ran. InitGameParamedEntering uses the item created in Initialize.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.FeatureBlastEvents;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using Slots.Common;
using System;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot154.BreakingTiles
{
    internal class Slot154FeatureBlastPanelComponent : SlotComponent, IListener<BetChanged>
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameSession _gameSession;

        /// <summary>
        /// Used only to decide whether the start animation plays.
        /// </summary>
        private readonly FreeSpinsActivityEngineDetector _detector = new FreeSpinsActivityEngineDetector();

        /// <summary>
        /// Set when a spin request starts while the start animation is still running; it keeps the
        /// tooltip from opening automatically.
        /// </summary>
        private bool _isLockTooltipOnStart;
        /// <summary>
        /// Per-line bet value read from the bet index at position 1 of the server feature
        /// configuration.
        /// </summary>
        private long _betForBlastValue;

        private bool _isBlastButtonEnable = true;
        /// <summary>
        /// True while the feature bet meets the blast value. It starts true, so the first
        /// StateSwitch posts nothing if the bet is already high enough.
        /// </summary>
        private bool _isBlastActive = true;

        private Slot154FeatureBlastItem _featureBlast;
        private Slot154FeatureBlastTooltip _tooltip;

        /// <summary>
        /// Makes InitGameParamedEntering act only on the first init-game entry.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Total cost is the blast bet times the line count, e.g. a blast bet of 50 on 20 lines
        /// needs at least 1000 coins.
        /// </summary>
        private bool IsPlayerCoinsEnoughForBoost => _gameSession.CurrentCoins >= _betForBlastValue * MachineEnvironment.BetManager.LinesCount;
        private bool IsBetEnoughForBlast => MachineEnvironment.BetManager.FeatureValue >= _betForBlastValue;

        public Slot154FeatureBlastPanelComponent(IGameStateMachine<SpinResponse> stateMachine, IEventAggregator eventAggregator, IGameSession gameSession)
        {
            _stateMachine = stateMachine;
            _eventAggregator = eventAggregator;
            _gameSession = gameSession;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Reads the blast value before the item exists; a missing configuration throws here,
            // before any UI is built.
            ProcessServerResponse();

            _featureBlast = new Slot154FeatureBlastItem(MachineEnvironment.GameScene);
            _featureBlast.Load();

            _featureBlast.LogoClicked += OnLogoClickedAsync;
            _featureBlast.ButtonClicked += SetBet;
            _featureBlast.StartActionDone += FeatureBlastStartActionDone;

            _tooltip = new Slot154FeatureBlastTooltip(_featureBlast, MachineEnvironment);
        }

        public override void Deinitialize()
        {
            _featureBlast.LogoClicked -= OnLogoClickedAsync;
            _featureBlast.ButtonClicked -= SetBet;

            _tooltip.Deinitialize();

            base.Deinitialize();
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _stateMachine.GetInitGame().ParamedEntering += InitGameParamedEntering;
            _eventAggregator.AddListener(this);

            MachineEnvironment.Footer.OnBigButtonsEnableChanged +=  BlastButtonEnable;
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.Footer.OnBigButtonsEnableChanged -= BlastButtonEnable;
            
            _eventAggregator.RemoveListener(this);
            _stateMachine.GetInitGame().ParamedEntering -= InitGameParamedEntering;
            // The MakeRequest handler may never have been added; removing a delegate that is not
            // attached does nothing in C#.
            _stateMachine.GetMakeRequest().ParamedEntering -= MakeRequestParamedEntering;

            base.Unsubscribe();
        }

        private void ProcessServerResponse()
        {
            var machineConfig = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse.GetDenominationFeature();
            
            // Index 1 is read below, so fewer than two entries cannot be used.
            if (machineConfig.Count <= 1)
                throw new InvalidOperationException("The server did not provide features configuration!");

            var betIndexToBoost = machineConfig[1];

            _betForBlastValue = (long)MachineEnvironment.BetManager.GetBetValue(betIndexToBoost);

            // Broadcasts the initial state so listeners agree with the panel before the first bet
            // change.
            MachineEnvironment.EventAggregator.SendMessage(new StateChanged(IsBetEnoughForBlast));
        }

        private void InitGameParamedEntering(SpinResponse current, SpinResponse previous)
        {
            if (_isInitialized)
                return;

            // The start animation plays on the first init-game entry if the response is not a
            // bonus and free spins is not active. Until it ends, a spin request only sets the
            // tooltip lock.
            if (IsActiveStartAnimation(current, previous))
            {
                _stateMachine.GetMakeRequest().ParamedEntering += MakeRequestParamedEntering;
                _featureBlast.FeatureBlastContainer_Start();
            }
            else
            {
                // With no animation, the start-done handler is dropped and the state is set
                // directly, without sending StateChanged.
                _featureBlast.StartActionDone -= FeatureBlastStartActionDone;
                StateSwitch(true);
            }

            _isInitialized = true;
        }

        private void MakeRequestParamedEntering(SpinResponse current, SpinResponse previous)
        {
            _isLockTooltipOnStart = true;
        }

        private bool IsActiveStartAnimation(SpinResponse current, SpinResponse previous)
        {
            return !current.IsBonus && !_detector.IsActive(current.ViewReels, current, previous);
        }
        
        /// <summary>
        /// Runs once. The tooltip is requested before the lock is cleared, so a spin that started
        /// during the animation still suppresses it.
        /// </summary>
        private void FeatureBlastStartActionDone()
        {
            _featureBlast.StartActionDone -= FeatureBlastStartActionDone;
            StateSwitch(true);
            ShowTooltip();
            _stateMachine.GetMakeRequest().ParamedEntering -= MakeRequestParamedEntering;
            _isLockTooltipOnStart = false;
        }

        private async void ShowTooltip()
        {
            if (_isLockTooltipOnStart)
                return;

            await _tooltip.ShowAsync();
        }

        private async void OnLogoClickedAsync()
        {
            // Logo clicks are ignored while the footer's big buttons are disabled.
            if (_isBlastButtonEnable)
            {
                await _tooltip.OnLogoClickedAsync();
            }
        }

        private void BlastButtonEnable(bool isEnable)
        {
            _isBlastButtonEnable = isEnable;

            if (isEnable)
            {
                _featureBlast.FeatureBlastButton_Up();
            }
            else
            {
                _featureBlast.FeatureBlastButton_Disable();
            }
        }

        /// <summary>
        /// Every bet change, including the one ChangeBet sends, re-evaluates the state and
        /// broadcasts StateChanged.
        /// </summary>
        public void Handle(BetChanged message)
        {
            StateSwitch(false);
        }

        /// <summary>
        /// Posts an event only on a transition, e.g. the bet drops below the blast value while the
        /// flag is true, so it posts "active", clears the flag and sends StateChanged(false). If
        /// isInitGame is true, nothing is broadcast.
        /// </summary>
        private void StateSwitch(bool isInitGame)
        {
            if (IsBetEnoughForBlast)
            {
                if(_isBlastActive == true)
                    return;

                _featureBlast.FeatureBlastContainer_Inactive();
                _isBlastActive = true;
            }
            else
            {
                if (_isBlastActive == false)
                    return;

                _featureBlast.FeatureBlastContainer_Active();
                _isBlastActive = false;
            }
            
            if (!isInitGame)
            {
                MachineEnvironment.EventAggregator.SendMessage(new StateChanged(_isBlastActive));
            }
        }

        private void SetBet()
        {
            if (_isBlastButtonEnable == false)
                return;

            // Coins are checked before the bet. If the bet already meets the blast value, a click
            // does nothing.
            if (!IsPlayerCoinsEnoughForBoost)
            {
                RaiseOutOfCoinsAsync();
                return;
            }

            if (!IsBetEnoughForBlast)
            {
                ChangeBet();
            }
        }

        private void ChangeBet()
        {
            // The stored long is narrowed to int for the bet manager.
            MachineEnvironment.BetManager.SetFeatureValue((int)_betForBlastValue);

            MachineEnvironment.EventAggregator.SendMessage(new BetChanged(MachineEnvironment.BetManager.LinesCount,
                MachineEnvironment.BetManager.TotalFeatureValue, BetUpdateSource.FeatureBoosted));
        }

        private async void RaiseOutOfCoinsAsync()
        {
            var awaiter = new Awaiter();
            // The popup holds this reference; the awaited task completes once the popup releases
            // it, and PopupIsClosed is then sent to pair with PopupIsOpened.
            awaiter.AddRef();

            var message = new OutOfCoinsPopup(awaiter, true);
            MachineEnvironment.EventAggregator.SendMessage(message);
            MachineEnvironment.EventAggregator.SendMessage<PopupIsOpened>();

            await awaiter.Task;

            MachineEnvironment.EventAggregator.SendMessage<PopupIsClosed>();
        }
    }
}
