/*
 * Handles each exit of the StickIcons response state, comparing the current collected watermark
 * count with the previous one so the popup fires when the limit is crossed, not on every response
 * at or above it.
 */
namespace TelmeRia.Slot.Slot.Slot270.Watermark
{
    using System.Linq;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.Slot.Slot270.Configs;
    using TelmeRia.Slot.Slot.Slot270.Popups;
    using TelmeRia.Slot.SlotCommon;

    /// <summary>
    /// Shows the popup of the watermarks' limit when a regular spin's answer brings the collected watermarks to the
    /// feature's limit (TotalWatermarkFeatureLimit), as 292's Slot292WatermarkMaxLimitController does.
    /// </summary>
    public class Slot270MaxWatermarkComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IWatermarkIconsConfig _watermarkIconsConfig;
        private readonly Slot270MaxWatermarkPopupController _maxWatermarkPopupController;

        /// <summary>
        /// Count from the previous StickIcons exit, 0 at start; falling back below the limit
        /// re-arms the popup.
        /// </summary>
        private int _collectedWatermarks;

        public Slot270MaxWatermarkComponent(IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider, IWatermarkIconsConfig watermarkIconsConfig,
            Slot270MaxWatermarkPopupController maxWatermarkPopupController)
        {
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
            _watermarkIconsConfig = watermarkIconsConfig;
            _maxWatermarkPopupController = maxWatermarkPopupController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetResponseState("StickIcons").Exited += OnStickIconsExited;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetResponseState("StickIcons").Exited -= OnStickIconsExited;
            base.Unsubscribe();
        }

        private void OnStickIconsExited()
        {
            var response = _responseProvider.Current;
            // A null amounts list counts as 0; only the first amount is used.
            var collected = response.GetCollectedWatermarksAmount()?.FirstOrDefault() ?? 0;
            var limit = _watermarkIconsConfig.TotalWatermarkFeatureLimit;
            // Example: with limit 10, a previous count of 8 and a new count of 10, this gives
            // true; the next exit at 10 gives false, since the previous count is already 10. A
            // limit of 0 or less never triggers.
            var reached = limit > 0 && collected >= limit && _collectedWatermarks < limit;
            _collectedWatermarks = collected;
            // The count is stored before this check, so a crossing in a response with free spins
            // is not shown later.
            if (reached && response.FreeSpins.Count == 0)
            {
                _maxWatermarkPopupController.ShowPopupAsync("show");
            }
        }
    }
}
