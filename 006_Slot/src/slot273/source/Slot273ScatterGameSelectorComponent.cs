/*
 * Adapts the scatter game selector for this slot. The component supplies the popup's button count,
 * builds the popup and hands it the current stage's cancellation token and the scatter
 * configuration. Before base parsing, it rewrites the chosen scatter entry's Id to one of that
 * entry's active game zones. The popup's final animation sends that Id as an UpdateMode message,
 * the message Slot273SwitcherComponent listens for. It then dims the buttons that were not chosen,
 * plays a reveal on the mystery button when it is the one chosen, waits a configured delay and
 * hands over to the base animation.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Shared.Slot.ScatterGameSelector.V3;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Scatter;
using TelmeRia.Slot.ScatterGameSelector;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using TypeExtensions = Slots.Common.Utils.TypeExtensions;

namespace TelmeRia.Slot.Slot.Slot273.ScatterGame {
    internal class Slot273ScatterGameSelectorComponent : ScatterGameSelectorComponent {
        private readonly Slot273ScatterGameConfig _config;
        private readonly ISlotUiControlFactory _factory;
        private readonly IStageHolder _stageHolder;

        public Slot273ScatterGameSelectorComponent(
            ISlotUiControlFactory factory,
            IStageHolder stageHolder,
            Slot273ScatterGameConfig config)
            : base(stageHolder) {
            _factory = factory;
            _stageHolder = stageHolder;
            _config = config;
        }

        protected override void TryShowPopup(SpinResponse response) {
            // The base runs first and sees the scatter flags as they arrived; they are cleared
            // afterwards. Later code reading this same response object then finds no scatter type
            // and IsScatter false.
            base.TryShowPopup(response);
            var r = CurrentResponse;
            r.ScatterType = null;
            r.IsScatter = false;
        }

        protected override ScatterPopupConfigurationDto GetPopupConfiguration() {
            return new ScatterPopupConfigurationDto {
                ButtonCount = _config.ButtonCount
            };
        }

        /// <summary>
        /// Init has to run before ShowFinalAnimation, which reads the stored token and
        /// configuration.
        /// </summary>
        protected override ScatterGameSelectorPopup CreateScatterPopup() {
            var popup = _factory.CreateAndInitialize<Slot273ScatterGameSelectorPopup>();
            popup.Init(_stageHolder.CurrentStage.StageCancellationToken, _config);
            return popup;
        }

        protected override GameSelected ParseResponse(ScatterResponse response, int selectedId) {
            // The response is changed in place. The selected entry's Id becomes the value at the
            // configured active-game-zone position of its ActiveGameZones, so base parsing and the
            // later UpdateMode message both carry that zone value.
            response.ScatterInfos[selectedId].Id = response.ScatterInfos[selectedId].ActiveGameZones[
                _config.ActiveGameZone];
            return base.ParseResponse(response, selectedId);
        }
    }

    internal class Slot273ScatterGameSelectorPopup : ScatterGameSelectorPopup {
        private readonly IEventAggregator _eventAggregator;
        private CancellationToken _cancellationToken;
        private Slot273ScatterGameConfig _config;

        public Slot273ScatterGameSelectorPopup(
            ContainerNode node,
            IEventAggregator eventAggregator)
            : base(node) {
            _eventAggregator = eventAggregator;
        }

        public void Init(CancellationToken cancellationToken, Slot273ScatterGameConfig config) {
            _cancellationToken = cancellationToken;
            _config = config;
        }

        public override async void ShowFinalAnimation(GameSelected gameSelected) {
            // If the stage was already cancelled, the method returns without sending the message
            // and without calling the base final animation.
            if(_cancellationToken.IsCancellationRequested) {
                return;
            }

            var index = gameSelected.SelectedIndex;
            // The mode Id sent here is the one ParseResponse replaced, so listeners receive the
            // active-game-zone value rather than the Id the server first sent.
            _eventAggregator.SendMessage(
                new Core.EventArgs.FreeSpins.UpdateMode {
                    FreeSpinModeId = gameSelected.ScatterInfos[index].Id
                });

            try {
                // Every button except SelectedButtonId is moved to "dimmed" at once, and the whole
                // set is awaited before anything else happens.
                await Task.WhenAll(
                    Buttons
                        .Where((v, i) => i != SelectedButtonId)
                        .Select(
                            x => {
                                return x.PostStateMachineEventAsync("dimmed", _cancellationToken);
                            }));

                // The mystery button gets two extra steps. Its win text is set to the free-spin
                // count, and its state machine receives an event made by appending the scatter Id
                // to the mystery prefix; for example, a prefix "mystery_" and Id 2 give
                // "mystery_2".
                if(index == _config.MysteryPack) {
                    Buttons[index].FindById<BitmapTextNode>(_config.WinTextId).TextRenderer.Text =
                        gameSelected.SelectedInfo.FreeSpinCount.ToString();

                    await Buttons[index].PostStateMachineEventAsync(_config.MysteryId + gameSelected.ScatterInfos[index].Id,
                                                                    _cancellationToken);
                }

                await GameTimer.Wait(_config.ScatterPopupCloseDelay, null, _cancellationToken);
            } catch(OperationCanceledException) {
            }

            // Reached both after normal completion and after a cancellation during the awaits
            // above, because that exception is swallowed.
            base.ShowFinalAnimation(gameSelected);
        }
    }
}
