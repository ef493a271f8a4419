/*
 * Jackpot tooltip that, on each button click, writes the current average bet scaled by a
 * configured multiplier into the scene text node named average. The handler is attached after base
 * initialization and detached before base disposal.
 */
namespace TelmeRia.Slot.Slot.Slot307.Jackpot
{
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Slot.Scene;
    using TelmeRia.Slot.Slot.Slot307.Configs;

    using Monosyne.Ext;
    using Monosyne.Scene.V3;

    using System;

    using static TelmeRia.Core.ReelNetAPI.SpinResponse;

    /// <inheritdoc />
    internal class Slot307JackpotTooltipComponent : JackpotTooltipComponent
    {
        private readonly Lazy<AbstractTextRendererNode> _averageInfoTextField;
        private readonly Slot307AverageBetConfig        _averageBetConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        /// <inheritdoc />
        public Slot307JackpotTooltipComponent(ITouchAreaProvider touchAreaProvider, IResponseProvider<SpinResponse> responseProvider,
                                              ISlotSceneProvider sceneProvider, Slot307AverageBetConfig averageBetConfig) : base(touchAreaProvider)
        {
            _responseProvider = responseProvider;
            _averageBetConfig = averageBetConfig;
            // The node is looked up lazily on the first click, so the slot scene only needs to be
            // available by then.
            _averageInfoTextField = new Lazy<AbstractTextRendererNode>(() => sceneProvider.SlotScene.FindById<AbstractTextRendererNode>("average"));
        }

        #region Methods

        /// <inheritdoc />
        public override void Initialize()
        {
            base.Initialize();

            if (_button != null)
                _button.Clicked += SetCurrentAverageBet;
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            if (_button != null)
                _button.Clicked -= SetCurrentAverageBet;

            base.Dispose();
        }

        private void SetCurrentAverageBet()
        {
            // The cast applies before the multiplication, so the average bet is truncated first:
            // 1234.9 with a multiplier of 10 gives 1234 * 10 = 12340.
            long averageBet = (long)_responseProvider.Current.GetAverageBet() * _averageBetConfig.MultiplierAverageBet;
            _averageInfoTextField.Value.TextRenderer.Text = averageBet.ToCommaSeparatedString();
        }

        #endregion
    }
}
