/*
 * Drives the free-spin counter panel in the scene. Scene nodes are found by the ids in
 * Slot339CommonConfig the first time they are used. The panel is shown or hidden by posting
 * state-machine events to its container. Each OnFreeSpinToMakeRequest event from the free-spins
 * publisher refreshes the counter from the current spin response. Dispose removes that
 * subscription.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using IResponseProvider = TelmeRia.Core.ReelNetAPI.IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse>;

namespace TelmeRia.Slot.Slot.Slot339.FreeSpins.Indicator
{
    internal partial class Slot339FreeSpinsIndicator : IFreeSpinsIndicator, IDisposable
    {
        private readonly IResponseProvider _responseProvider;
        private readonly TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot339CommonConfig _config;
        private readonly IEventPublisherFreeSpins _publisherFreeSpins;

        /// <summary>
        /// Each Lazy runs its scene lookup on first access and keeps the result afterwards. The
        /// indicator and text lookups search inside the container and yield null when the container
        /// is missing.
        /// </summary>
        private Lazy<AbstractNode> _fsIndicatorContainer;
        private Lazy<ControlNode> _fsIndicator;
        private Lazy<AbstractTextRendererNode> _fsCountTxt;
        private Lazy<SoundPlayerNode> _fsIndicatorUpdateSound;
        private ICondition _isReSpinTrigger;
        private const string SingleFsState = "fs_single";

        public Slot339FreeSpinsIndicator(TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> stateMachine,
            ISlotSceneProvider sceneProvider, IResponseProvider responseProvider,
            IEventPublisherFreeSpins publisherFreeSpins, Slot339CommonConfig config, IConditionProvider conditionProvider)
        {
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
            _config = config;
            _fsIndicatorContainer = new Lazy<AbstractNode>(() =>
                sceneProvider.SlotScene.FindById<AbstractNode>(config.FreeSpinsIndicatorContainer));
            _fsIndicator = new Lazy<ControlNode>(() =>
                _fsIndicatorContainer.Value?.FindById<ControlNode>(config.FreeSpinsIndicator));
            _fsCountTxt = new Lazy<AbstractTextRendererNode>(() =>
                _fsIndicatorContainer.Value?.FindById<TextRendererNode>(config.FreeSpinsCounter));

            _fsIndicatorUpdateSound = new Lazy<SoundPlayerNode>(() =>
                 sceneProvider.SlotScene.FindById<ControlNode>(config.CounterUpdateSoundId).ExtractSound());

            _publisherFreeSpins = publisherFreeSpins;
            // This handler stays attached until Dispose is called.
            publisherFreeSpins.OnFreeSpinToMakeRequest += OnFreeSpinToMakeRequest;

            _isReSpinTrigger = conditionProvider.GetCondition<ICondition>("IsReSpinTrigger");
        }

        public void UpdateIndicators()
        {
            // Skips the update, sound included, when the counter text node is not in the scene.
            if (_fsCountTxt.Value == null)
                return;

            var response = _responseProvider.Current;

            // Shows one less than the response's free-spin count. For example, a count of 5
            // displays 4.
            var fsCount = response.FreeSpins.Count - 1;

            _fsCountTxt.Value.TextRenderer.Text = fsCount.ToString();

            // When the shown count reaches 1, the indicator switches to its single-spin state.
            if (fsCount == 1)
            {
                _fsIndicator.Value?.PostStateMachineEvent(SingleFsState);
            }

            _fsIndicatorUpdateSound.Value?.Player.Play();
        }

        public void OnFreeSpinToMakeRequest(Event obj)
        {
            UpdateIndicators();
        }
        public void ShowPanel()
        {
            var response = _responseProvider.Current;

            var fsCount = response.FreeSpins.Count;
            // On a re-spin trigger, ShowPanel shows one less than the count; otherwise it shows
            // the full count, not count minus one as UpdateIndicators does.
            if (_isReSpinTrigger.IsSatisfied())
                fsCount--;

            _fsCountTxt.Value.TextRenderer.Text = fsCount.ToString();


            _fsIndicatorContainer.Value?.PostStateMachineEvent("show");

        }

        public void Dispose()
        {
            _publisherFreeSpins.OnFreeSpinToMakeRequest -= OnFreeSpinToMakeRequest;
        }

        public void HidePanel()
        {
            // Posting "default" returns the container to its hidden state, the opposite of the
            // "show" event in ShowPanel.
            _fsIndicatorContainer.Value?.PostStateMachineEvent("default");
        }
    }
}
