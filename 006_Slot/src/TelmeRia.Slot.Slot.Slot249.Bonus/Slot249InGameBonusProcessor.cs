/*
 * Plays one wheel bonus round, and its methods must run in the order StartAsync, ProcessNextAsync,
 * EndAsync. StartAsync creates the wheel control and adds it to the holder node. ProcessNextAsync
 * resets and shows the wheel, sends a PICKED request, and spins a facade to the server's
 * selection. After the sector's win animation it either raises a jackpot win and waits for it, or
 * reads the sector amount as a free spin count. EndAsync removes the control from the holder.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.Events.Jackpot;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot221.Bonus;
using TelmeRia.Slot.Slot.Slot221.Wheel;
using TelmeRia.Slot.Slot.Slot249.Wheel;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.SectorContent;
using Monosyne.Actions;
using Monosyne.Actions.Easing;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Slot;
using Slots.Common.Slot.Model;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot249.Bonus
{
    public class Slot249InGameBonusProcessor : InGameBonusProcessor<Slot221BonusResponse,object,Slot249BonusItemResult>
    {
        private readonly ContainerNode _holder;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Slot249CustomConfig _config;
        /// <summary>
        /// Assigned in StartAsync; it stays null if the response token was cancelled there.
        /// </summary>
        private Slot249WheelUiControl _wheelUiControl;

        public Slot249InGameBonusProcessor(ISlotRequestFacade requestFacade, IGameService gameService, 
            IEventAggregator eventAggregator, MinigameStartParams startParams, CancellationToken cts, 
            ContainerNode holder, ISlotUiControlFactory controlFactory, Slot249CustomConfig config) 
            : base(requestFacade, gameService, eventAggregator, startParams, cts)
        {
            this._holder = holder;
            this._controlFactory = controlFactory;
            this._config = config;
        }
        
        private Slot249WheelControllerFacade CreateController()
        {
            // The same bonus id picks the sector selector's data and, in ProcessNextAsync, the
            // wheel level.
            int currentBonus = StartResponse.BonusUniqeId;

            Slot249WheelControllerFacade facade =
                new Slot249WheelControllerFacade(_wheelUiControl.FramePulse, _config.WheelConfig, _wheelUiControl,
                    new Slot221WheelNameConvention(), new Slot249WheelSectorSelector(_config.WheelConfig, currentBonus),
                    StartResponse.bonusPrizeMessages, StartResponse.bonusGamePrizes, currentBonus);
            // The facade is initialized before it is returned, so the caller can start it at once.
            facade.Initialize();
            return facade;
        }

        public override async Task StartAsync()
        {
            await base.StartAsync();
            // On cancellation no wheel control is created or added.
            if (ResponseTokenSource.IsCancellationRequested)
            {
                return;
            }
            _wheelUiControl = await _controlFactory.CreateAndInitializeAsync<Slot249WheelUiControl>();
            _holder.AddChild(_wheelUiControl);
        }
        
        public override async Task<Slot249BonusItemResult> ProcessNextAsync(object item)
        {
            long winAmount = 0;
            int freeSpinsCount = 0;
            
            if (CancelSource.IsCancellationRequested)
            {
                return Slot249BonusItemResult.CreateEmpty();
            }
            _wheelUiControl.Reset();
            
            // The response's userSelection decides where the wheel stops and which prize message
            // applies.
            Slot221BonusResponse response = await DoRequestAsync(0, BonusAction.PICKED);
            
            if (ResponseTokenSource.IsCancellationRequested)
            {
                return Slot249BonusItemResult.CreateEmpty();
            }

            _wheelUiControl.SetLevel(StartResponse.BonusUniqeId);
            _wheelUiControl.Show();

            Slot249WheelControllerFacade controller = CreateController();
            // The wheel is driven to the server-chosen selection, not to a random sector.
            controller.Start(response.userSelection);
            
            // The prize message whose id equals the selection decides below between a jackpot and
            // free spins.
            Slot221BonusPrizeMessage message = response.GetPrizeMessage(i => i.id == response.userSelection);
            // The handler stays attached only while the wheel spins and the win animation plays.
            controller.StateChanged += OnStateChanged;
            IWheelSector sector = await controller.WaitStopAsync();
            // The stopped sector's content must support the win animation, or the cast throws.
            await ((IWheelSectorContentWithAnimation) sector.Content).TriggerWinAsync();
            
            controller.StateChanged -= OnStateChanged;
            
            if(message.type == BonusPrizeType.JACKPOT)
            {
                // winAmount starts at 0, so it equals the sector amount.
                winAmount += sector.Content.WinAmount;
                JackpotItem jackpotItem = new JackpotItem(0,NamedJackpot.Premium) {WinAmount = winAmount};
                JackpotEvents.Won @event = new JackpotEvents.Won(jackpotItem.Id, jackpotItem.WinAmount, 1);
                EventAggregator.SendMessage(@event);
                // The round waits until whoever handles the Won event completes its task.
                await @event.Task;
            }
            else
            {
                // Any non-jackpot prize reads the sector amount as a spin count, e.g. 10 gives 10
                // free spins and no win.
                freeSpinsCount = (int)sector.Content.WinAmount;
            }
            controller.Dispose();
            
            // The mode id is kept only for FREE_SPINS; other non-jackpot types give mode 0 but
            // still pass their spin count.
            int freeSpinModeId = message.type == BonusPrizeType.FREE_SPINS ? message.id : 0;
            return new Slot249BonusItemResult(winAmount, freeSpinModeId, freeSpinsCount, response.NextBonus);
        }

        private void OnStateChanged(IWheelState state)
        {
            // Only the state with index 3 schedules the cursor drop.
            if (state.Index == 3)
            {
                StartCursorAnticipation(state.Duration);
            }
        }
        
        private void StartCursorAnticipation(int stateDuration)
        {
            // With a duration of 800 the drop starts after an 800 wait; a negative duration is
            // clamped to 0.
            AbstractIntervalAction dropAction = _wheelUiControl.CursorController.GetDropAction();
            _wheelUiControl.StartAction(new ParallelInterval(
                new SequenceInterval(
                    new EmptyIntervalAction(Math.Max(0, stateDuration)),
                    dropAction
                )
            ));
        }
        
        /// <summary>
        /// The control is only detached from the holder, not disposed.
        /// </summary>
        public override Task EndAsync()
        {
            _holder.RemoveChild(_wheelUiControl);
            return Task.CompletedTask;
        }
    }
}
