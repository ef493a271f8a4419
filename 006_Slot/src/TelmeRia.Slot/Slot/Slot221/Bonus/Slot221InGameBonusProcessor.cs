/*
 * Plays one level of the wheel bonus. StartAsync opens the bonus, adds a new wheel control to the
 * holder and, if there are free spins, shows the counter. ProcessNextAsync then spins the wheel
 * repeatedly. Each spin requests a pick from the server, runs a new wheel controller to the chosen
 * sector, adds the sector's win, raises jackpot events and shows a popup between spins, until the
 * response is the last. EndAsync removes and disposes the wheel. The level is fixed when the
 * processor is built, from the start round.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.Events.Jackpot;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Slot.Slot221.Bonus;
using TelmeRia.Slot.Slot.Slot221.Wheel;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.SectorContent;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Screen;
using Slots.Common.Slot;
using Slots.Common.Slot.Model;
using ApiModels = Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot221
{
    public class Slot221InGameBonusProcessor : InGameBonusProcessor<Slot221BonusResponse, object, Slot221BonusItemResult>
    {
        /// <summary>
        /// This fraction caps the random idle delay for the cursor at a quarter of the drop state's
        /// length.
        /// </summary>
        private const float DelayDurationReduceFactor = 0.25f;

        private readonly int _currentLevel;
        private readonly ContainerNode _holder;
        private readonly Slot221BonusFreeSpinCounterController _counter;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Slot221SpinAgainPopupController _popupController;
        private readonly Slot221CustomConfig _config;
        private readonly IJackpotDataProvider _dataProvider;

        /// <summary>
        /// Maps start round ids to wheel levels: round 28 is level 1 and round 29 is level 2.
        /// </summary>
        private readonly IDictionary<int, int> _bonusIdToLevel = new Dictionary<int, int>
        {
            { 28, 1 },
            { 29, 2 }
        };

        /// <summary>
        /// Used only for the random delay before the cursor goes idle.
        /// </summary>
        private readonly Random _random = new Random();

        private Slot221WheelUiControl _wheelUiControl;

        public Slot221InGameBonusProcessor(
            ISlotRequestFacade requestFacade,
            IGameService gameService,
            IEventAggregator eventAggregator,
            MinigameStartParams startParams,
            CancellationToken cts,
            ContainerNode holder,
            Slot221BonusFreeSpinCounterController counter,
            ISlotUiControlFactory controlFactory,
            Slot221SpinAgainPopupController popupController,
            IJackpotDataProvider dataProvider,
            Slot221CustomConfig config
        ) : base(
            requestFacade,
            gameService,
            eventAggregator,
            startParams,
            cts
        )
        {
            _holder = holder;
            _counter = counter;
            _controlFactory = controlFactory;
            _popupController = popupController;
            _config = config;
            _dataProvider = dataProvider;

            // The dictionary indexer throws KeyNotFoundException for any start round other than 28
            // or 29, so construction fails for an unmapped round.
            _currentLevel = _bonusIdToLevel[startParams.StartRound];
        }

        public override async Task StartAsync()
        {
            await base.StartAsync();

            // If the response was cancelled during the base start, no wheel is created and the
            // counter is not shown.
            if (ResponseTokenSource.IsCancellationRequested)
            {
                return;
            }

            _wheelUiControl = await _controlFactory.CreateAndInitializeAsync<Slot221WheelUiControl>();
            _holder.AddChild(_wheelUiControl);

            // The counter is shown only when the start response reports a positive free-spin
            // count.
            if (StartResponse.FreeSpinsCount > 0)
            {
                await _counter.ShowFreeSpinsAsync(StartResponse.FreeSpinsCount);
            }
        }

        public override async Task<Slot221BonusItemResult> ProcessNextAsync(object item)
        {
            var winAmount = 0L;
            var isNextBonusAvailable = false;
            var nextBonusId = 0;
            bool isLast;
            int freeSpinsCount;

            // Each pass is one wheel spin. The loop ends when the server marks a response as the
            // last.
            do
            {
                // This check happens before the request, and ResponseTokenSource is checked after
                // it. Either one returns an empty result, so no winnings from this call are
                // reported.
                if (CancelSource.IsCancellationRequested)
                {
                    return Slot221BonusItemResult.CreateEmpty();
                }

                // The wheel is reset before every spin, so no state carries over from the previous
                // sector.
                _wheelUiControl.Reset();

                var response = await DoRequestAsync(0, BonusAction.PICKED, ApiRequest.Cheat.NONE);

                if (ResponseTokenSource.IsCancellationRequested)
                {
                    return Slot221BonusItemResult.CreateEmpty();
                }

                _wheelUiControl.SetLevel(_currentLevel);
                _wheelUiControl.Show();

                // A new controller is built for each spin and disposed at the end of the pass. It
                // is started with the server's selection, so the wheel stops on that sector.
                var controller = CreateController();
                controller.Start(response.userSelection);

                // This is the prize message whose id matches the selection, and it decides the
                // RESPIN and JACKPOT branches below.
                var message = response.GetPrizeMessage(i => i.id == response.userSelection);
                // The handler is attached only while waiting for the stop and removed before
                // disposal, so later spins never reach this controller.
                controller.StateChanged += OnStateChanged;
                var sector = await controller.WaitStopAsync();
                if (sector.Content is IWheelSectorContentWithAnimation wheelSectorContent)
                {
                    // On a respin, the counter update runs alongside the sector's win animation,
                    // and both must finish before moving on. Other prizes pair the animation with
                    // an already completed task.
                    var respawnTask = message.type == (ApiModels.BonusPrizeType)Slot221BonusPrizeType.RESPIN
                        ? _counter.ShowFreeSpinsAsync(response.FreeSpinsCount)
                        : Task.CompletedTask;

                    await Task.WhenAll(wheelSectorContent.TriggerWinAsync(), respawnTask);
                }
                controller.StateChanged -= OnStateChanged;

                // Respin sectors add nothing to the coin total. Every other prize adds its sector
                // content's win amount, whether or not it has an animation.
                if (message.type != (ApiModels.BonusPrizeType)Slot221BonusPrizeType.RESPIN)
                {
                    winAmount += sector.Content.WinAmount;
                }

                controller.Dispose();

                isLast = response.IsLast();
                freeSpinsCount = response.FreeSpinsCount;

                // For a jackpot prize, the jackpot is looked up by the message's jackpotId. The
                // Won event carries its id, amount and the current level.
                if (message.type == (ApiModels.BonusPrizeType)Slot221BonusPrizeType.JACKPOT)
                {
                    var jackpot = _dataProvider.GetJackpotItemById(message.jackpotId);
                    var jackpotEvent = new JackpotEvents.Won(jackpot.Id, jackpot.WinAmount, _currentLevel);

                    EventAggregator.SendMessage(jackpotEvent);
                    // The loop does not continue until the event's task completes.
                    await jackpotEvent.Task;
                }

                if (isLast)
                {
                    // BonusExtraWin is sent only once, on the last response, with that response's
                    // win type.
                    EventAggregator.SendMessage(new SlotEvents.BonusExtraWin(response.winType));
                    isNextBonusAvailable = response.NextBonus;
                    nextBonusId = response.NextBonusId;

                    // The counter stays visible when a follow-up level comes next and is hidden
                    // only when the chain ends.
                    if (!isNextBonusAvailable)
                    {
                        _counter.Hide();
                    }
                }
                else
                {
                    // Between spins of the same level, the spin-again popup is awaited before the
                    // next request.
                    await _popupController.ShowPopupAsync();
                }
            }
            while (!isLast);

            return new Slot221BonusItemResult(winAmount, isNextBonusAvailable, nextBonusId, freeSpinsCount);
        }

        /// <summary>
        /// It reacts only to the DROP state and starts the cursor animation timed to that state's
        /// duration.
        /// </summary>
        private void OnStateChanged(IWheelState state)
        {
            if ((Slot221WheelState)state.Index == Slot221WheelState.DROP)
            {
                StartCursorAnticipation(state.Duration);
            }
        }

        /// <summary>
        /// Builds the wheel controller from the start response's prize messages and prizes and the
        /// current level. Initialize is called before it is returned, so Start can be used right
        /// away.
        /// </summary>
        private Slot221WheelControllerFacade CreateController()
        {
            var controller = new Slot221WheelControllerFacade(
                _wheelUiControl.FramePulse,
                _config.WheelConfig,
                _wheelUiControl,
                new Slot221WheelNameConvention(),
                new Slot221WheelSectorSelector(
                    _config.WheelConfig
                ),
                StartResponse.bonusPrizeMessages,
                StartResponse.bonusGamePrizes,
                _currentLevel
            );

            controller.Initialize();

            return controller;
        }

        /// <summary>
        /// Runs two branches in parallel: the cursor goes idle after a random delay, while the drop
        /// action is scheduled to end as the state ends.
        /// </summary>
        private void StartCursorAnticipation(int stateDuration)
        {
            var cursorDrop = _wheelUiControl.CursorController.GetDropAction();
            // The upper bound is exclusive. For a 2000 ms state the bound is 500, so the delay is
            // 0 to 499. Any state shorter than 4 ms gives a bound of 0, and the delay is 0.
            var delay = _random.Next(0, (int)(stateDuration * DelayDurationReduceFactor));

            _wheelUiControl.StartAction(new ParallelInterval(
                new SequenceInterval(
                    new EmptyIntervalAction(delay),
                    new FuncIntervalAction(_wheelUiControl.CursorController.ToIdle)
                ),
                new SequenceInterval(
                    new EmptyIntervalAction(Math.Max(0, stateDuration - cursorDrop.DurationInMilliseconds)),
                    cursorDrop
                )
            ));
        }

        /// <summary>
        /// The wheel is removed and disposed here, so the next level's processor creates its own
        /// control.
        /// </summary>
        public override Task EndAsync()
        {
            _holder.RemoveChild(_wheelUiControl, ComponentRemoveMode.Dispose);
            return Task.CompletedTask;
        }
    }
}
