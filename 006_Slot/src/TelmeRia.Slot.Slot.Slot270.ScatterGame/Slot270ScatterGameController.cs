/*
 * Runs the scatter pick mini-game and then hands control to free spins. When the denomination
 * feature is inactive and this is not a restore, the pick game is skipped and only the start or
 * retrigger popup is shown. Otherwise it shows the pick component and loads one clickable item per
 * scatter icon. It waits for a click, asks the server for the scatter result, reveals the won
 * amount and the other possible wins, and adds the win to the sticky watermark indicator. Last, it
 * rewrites the shared current spin response with the awarded free spins and starts the state
 * machine with it. The private Selected event turns item clicks into an awaitable result.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.ServiceFacade;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot270.Configs;
using TelmeRia.Slot.Slot.Slot270.Popups;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using TelmeRia.Slot.SlotCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot270.ScatterGame
{
    public class Slot270ScatterGameController
    {
        private readonly IDenominationFeatureStateProvider _featureStateProvider;
        private readonly ISlot270StartFreeSpinsPopupController _freeSpinsPopupController;
        private readonly int _gameId;
        private readonly Slot270FreeSpinsModeIdConfig _modeIdConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IScatterGameObjectLoader _scatterIconObjectLoader;
        private readonly Lazy<ControlNode> _scatterPickComponentObject;
        private readonly IMachineServiceFacade _serviceFacade;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly Lazy<AbstractNode> _soundObject;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IStickyWatermarkController _stickyWatermarkController;
        private readonly IGameStateMachine<SpinResponse> _stm;

        /// <summary>
        /// With no previous response, it is a retrigger when the total exceeds the free spins count
        /// still in the current response; for example, a TotalFreeSpins of 15 against a Count of 10
        /// gives true. Otherwise it is a retrigger when the previous response already had free
        /// spins.
        /// </summary>
        private bool IsRetrigger =>
            _responseProvider.Previous == null
                ? _responseProvider.Current.TotalFreeSpins > _responseProvider.Current.FreeSpins.Count
                : _responseProvider.Previous.FreeSpins.Count > 0;

        /// <summary>
        /// No previous spin response means the state was rebuilt from the start-game response
        /// rather than reached by spinning.
        /// </summary>
        private bool IsRestore => _responseProvider.Previous == null;

        public Slot270ScatterGameController(int gameId,
            IMachineServiceFacade serviceFacade,
            IGameStateMachine<SpinResponse> stm,
            IResponseProvider<SpinResponse> responseProvider,
            IScatterGameObjectLoader scatterIconObjectLoader,
            IStartGameResponseProvider startGameResponseProvider,
            ISlotSceneProvider slotSceneProvider,
            IStickyWatermarkController stickyWatermarkController,
            IDenominationFeatureStateProvider featureStateProvider,
            ISlot270StartFreeSpinsPopupController freeSpinsPopupController,
            IGraphicsSlotParams slotParams,
            Slot270FreeSpinsModeIdConfig modeIdConfig)
        {
            _gameId = gameId;
            _serviceFacade = serviceFacade;
            _stm = stm;
            _responseProvider = responseProvider;
            _scatterIconObjectLoader = scatterIconObjectLoader;
            _startGameResponseProvider = startGameResponseProvider;
            _stickyWatermarkController = stickyWatermarkController;
            _featureStateProvider = featureStateProvider;
            _freeSpinsPopupController = freeSpinsPopupController;
            _slotParams = slotParams;
            _modeIdConfig = modeIdConfig;

            // Both scene nodes are looked up by id on first use, not when the controller is
            // constructed.
            _scatterPickComponentObject =
                new Lazy<ControlNode>(() =>
                    slotSceneProvider.SlotScene.FindById<ControlNode>("ScatterPickComponent"));
            _soundObject = new Lazy<AbstractNode>(() =>
                slotSceneProvider.SoundScene.FindById<ControlNode>("scatter_pick_sounds"));
        }

        public async Task PlayAsync(CancellationToken token)
        {
            // On a restore the pick game always plays. In normal play it only plays while the
            // denomination feature is active.
            if (!_featureStateProvider.IsDenominationFeatureActive() && !IsRestore)
            {
                await StartFreeSpinsAsync(token);
                return;
            }

            await _scatterPickComponentObject.Value.PostStateMachineEventAsync("show", token);
            _soundObject.Value.PostStateMachineEvent("idle_1");

            var iconsToLoad = GetIconsToLoad();
            var scatterPickObjects = await _scatterIconObjectLoader
                .LoadScatterGameObjectAsync<Slot270ScatterGameItemUiControl>(iconsToLoad).ConfigureAwait(true);

            // The loader turns cancellation into an empty list. This check stops here if the
            // caller's token was cancelled during loading.
            token.ThrowIfCancellationRequested();

            await Task.WhenAll(scatterPickObjects.Select(i => i.SetStateAsync("landing", token)));

            // Task.WhenAll keeps input order, so item j belongs to icon j. Each item stores its
            // reel and raises Selected with it when clicked. The local copy gives each lambda its
            // own reel value.
            for (var j = 0; j < iconsToLoad.Count; j++)
            {
                var pickObject = scatterPickObjects[j];
                var reelIndex = iconsToLoad[j].Reel;
                pickObject.Index = reelIndex;
                pickObject.Clicked += () => Selected?.Invoke(reelIndex);
            }

            // Completes with the reel index of the first click, then removes the handler.
            var userSelection = await TaskUtils.FromEvent<int>(e => Selected += e, e => Selected -= e, token);

            // The request always carries selection 0. The clicked reel only decides which item
            // displays the win.
            var response =
                await _serviceFacade.GetScatterAsync<ScatterMiniGameMessage, ScatterResponse>(
                    ScatterRequestParams.FromSelection(0, _gameId), token);

            var selected = scatterPickObjects.Find(i => i.Index == userSelection);
            var winWatermarksAmount = (int)response.TotalWin;
            selected.SetValue(winWatermarksAmount);
            _soundObject.Value.PostStateMachineEvent("win");
            await selected.SetStateAsync("win", token);

            // The win is added to the first collected watermark amount, or to 0 if there is none.
            // For example, 12 collected plus 5 won sends 17 to the indicator.
            var updatedTotalWinWatermarksAmount = _responseProvider.Current.GetCollectedWatermarksAmount().FirstOrDefault() + winWatermarksAmount;
            await _stickyWatermarkController.UpdateIndicatorProgressAsync(updatedTotalWinWatermarksAmount, token);
            await PlayLooseItemsAnimationsAsync(scatterPickObjects, userSelection, response, token);

            await _scatterPickComponentObject.Value.PostStateMachineEventAsync("hide", token);

            // The resets to "empty" are not awaited before free spins start.
            scatterPickObjects.ForEach(i => i.SetStateAsync("empty", token));

            // The free spin count comes from the first ScatterInfo. First throws if the response
            // has none.
            var freeSpinsCount = response.ScatterInfos.First().FreeSpinCount;
            ChangeResponse(freeSpinsCount);
            
            token.ThrowIfCancellationRequested();
            
            await StartFreeSpinsAsync(token, winWatermarksAmount);

            // Items are disposed only after the free spins popup and DoStart have finished.
            scatterPickObjects.ForEach(i => i.RemoveFromParentAndDispose());
        }

        /// <summary>
        /// Has one subscriber at a time at most: the FromEvent wait in PlayAsync.
        /// </summary>
        private event Action<int> Selected;

        /// <summary>
        /// The losing items, in list order, take PossibleWins[0], [1] and so on. PossibleWins must
        /// therefore hold at least as many entries as there are unselected items.
        /// </summary>
        private Task PlayLooseItemsAnimationsAsync(List<Slot270ScatterGameItemUiControl> scatterPickObjects, int userSelection, ScatterResponse response,
                                                   CancellationToken token)
        {
            _soundObject.Value.PostStateMachineEvent("lose");
            var looseItems = scatterPickObjects.FindAll(i => i.Index != userSelection);
            for (var j = 0; j < looseItems.Count; j++)
                looseItems[j].SetValue((int)response.PossibleWins[j]);
            return Task.WhenAll(looseItems.Select(i => i.SetStateAsync("lose", token)));
        }

        /// <summary>
        /// Mutates the shared current response in place. For example, with CurrentFreeSpins 3 and
        /// 10 awarded, CurrentFreeSpins becomes 10 and FreeSpins.Count becomes 13. The mode id is
        /// taken from key 1 of the config, and IsScatter marks the response as scatter-awarded.
        /// </summary>
        private void ChangeResponse(int freeSpinsCount)
        {
            var currentResponse = _responseProvider.Current;
            var additionalFreeSpinCount = currentResponse.CurrentFreeSpins + freeSpinsCount;
            currentResponse.CurrentFreeSpins = freeSpinsCount;
            currentResponse.FreeSpins.Count = additionalFreeSpinCount;
            currentResponse.freeSpinModeId = _modeIdConfig.StartFreeSpinsModeIdDependencies[1];
            currentResponse.IsScatter = true;
        }

        /// <summary>
        /// On the skip path winWatermarksAmount stays 0. The popup is awaited before DoStart, so
        /// the state machine starts only after it closes.
        /// </summary>
        private async Task StartFreeSpinsAsync(CancellationToken token, int winWatermarksAmount = 0)
        {
            if (IsRetrigger)
                await _freeSpinsPopupController.ShowRetriggerPopupAsync(winWatermarksAmount, token);
            else
                await _freeSpinsPopupController.ShowStartFreeSpinsPopupAsync(winWatermarksAmount, token);

           
            _stm.DoStart(_responseProvider.Current);
        }

        /// <summary>
        /// Scatter icon ids are matched against the current response in normal play, or against the
        /// start-game spin on a restore.
        /// </summary>
        private IList<IconIndex> GetIconsToLoad()
        {
            var iconIds = _slotParams.ScatterIcons.ToConvertedList(i => i.IconIndex);
            return _responseProvider.Previous != null
                ? _responseProvider.Current.FindIcons(iconIds)
                : _startGameResponseProvider.Response.SpinResponse.FindIcons(iconIds);
        }
    }
}
