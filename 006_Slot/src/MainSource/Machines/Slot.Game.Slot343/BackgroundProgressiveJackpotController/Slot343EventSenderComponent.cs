/*
 * Reacts to the end of a bonus by recording its win and then continuing play in one of two ways.
 * The win is written into the current spin response and added to the coin balance. If that
 * response is a scatter one, a new game is requested and a spin started; otherwise tall sticky
 * icons are created and animated, and the icons are then substituted. The progressive counter text
 * is reset to 0/10 only after the chosen branch finishes without throwing.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SpinRequestor.Start;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot309;
using TelmeRia.Slot.Slot.Slot309.Progress;
using TelmeRia.Slot.Slot.Slot309.ReelsSetter;
using TelmeRia.Slot.Slot.Slot343.SlotWorkers;
using TelmeRia.Slot.Slot.Slot343.WalkingIcons;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using System;
using System.Threading;
using XLog;
using StagesBase = Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot343
{
    public class Slot343EventSenderComponent : ListenerSlotComponent, IListener<BonusEnded>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("Slot343EventSenderComponent", null);

        private const string CounterTxtId = "progressive_counter_txt";

        private readonly Lazy<AbstractTextRendererNode> _counterTxt;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly StagesBase.IStageHolder _stageHolder;
        private readonly ISlotStartGameRequestor _startGameRequestor;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly Slot309IconsSubstituter _substituter;
        private readonly Slot309TallStickyIconsController _tallStickyIconsController;
        private readonly ISlotCoinsController _slotCoinsController;

        private CancellationToken StageToken => _stageHolder.CurrentStage.StageCancellationToken;

        public Slot343EventSenderComponent(
              ISlotSceneProvider slotSceneProvider
            , Slot309TallStickyIconsController tallStickyIconsController
            , Slot309IconsSubstituter substituter
            , ISlotStartGameRequestor startGameRequestor
            , IResponseProvider<SpinResponse> responseProvider
            , IGameStateMachine<SpinResponse> stm
            , StagesBase.IStageHolder stageHolder
            , ISlotCoinsController slotCoinsController)
        {
            _tallStickyIconsController = tallStickyIconsController;
            _substituter = substituter;
            _startGameRequestor = startGameRequestor;
            _responseProvider = responseProvider;
            _stm = stm;
            _stageHolder = stageHolder;
            _slotCoinsController = slotCoinsController;
            _counterTxt = new Lazy<AbstractTextRendererNode>(() => slotSceneProvider.SlotScene.FindById<AbstractTextRendererNode>(CounterTxtId));
        }

        /// <summary>
        /// This is async void, so nothing awaits it and every exception has to be caught here.
        /// Cancellation is ignored silently and any other error is only logged, and in both cases
        /// the counter reset below is skipped.
        /// </summary>
        public async void Handle(BonusEnded message)
        {
            try
            {
                // The win is cast to long for the response's win field, while the balance update
                // gets message.WinAmount without that cast.
                _responseProvider.Current.WinAmount = (long)message.WinAmount;
                _slotCoinsController.UpdateBalance(message.WinAmount);

                if (_responseProvider.Current.IsScatter)
                {
                    await _startGameRequestor.DoStart();
                    _stm.DoSpin();
                }
                else
                {
                    // StageToken is read anew at each call, so each await gets the token of
                    // whichever stage is current at that moment.
                    await _tallStickyIconsController.CreateStickyTallIconsAsync(StageToken);
                    await _tallStickyIconsController.RunAnimationAsync("default", StageToken);
                    _substituter.SubstituteIcons();
                }

                _counterTxt.Value.TextRenderer.Text = $"0/10";
            }
            catch (OperationCanceledException)
            { }
            catch (Exception ex)
            {
                Log.Error(ex.Message ?? "");
            }
        }
    }
}
