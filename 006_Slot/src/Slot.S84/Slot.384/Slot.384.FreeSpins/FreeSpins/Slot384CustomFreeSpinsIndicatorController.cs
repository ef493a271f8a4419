/*
 * Drives the free-spins counter display. It writes the total spin count into a text node and posts
 * a state-machine event that picks the visual mode. Data comes from the current spin response if
 * there is one. Otherwise it falls back to the start-game response, which happens when no spin
 * response is current yet, for example on restore. The mode is taken from the spin response's
 * FreeSpinMode. If that is unavailable, the mode is the number of cells in the first column of the
 * view reels.
 */
using System;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot384.Model;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot384.FreeSpins
{
    public class Slot384CustomFreeSpinsIndicatorController : CustomFreeSpinsIndicatorController
    {
        /// <summary>
        /// A sentinel meaning the spin response gave no mode. Only -1 counts as missing, so a mode
        /// of 0 is used as it is.
        /// </summary>
        private const int InvalidIndex = -1;
        
        /// <summary>
        /// The mode number is put into the event name. For example, mode 3 gives "fs_5x3".
        /// </summary>
        private const string FsMode = "fs_5x{0}";
        private const string TotalFreeSpins = "txt_total_freeSpins";

        private readonly IResponseProvider<Slot384MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot384MaasStartGameModel> _startGameResponseProvider;


        /// <summary>
        /// Lazy, so the node is looked up under CounterContainerNode on first use rather than in
        /// the constructor.
        /// </summary>
        private readonly Lazy<AbstractTextRendererNode> _indicatorTotalTxtNode;

        public Slot384CustomFreeSpinsIndicatorController(IResponseProvider<SpinResponse> responseProvider,
            ISlotSceneProvider slotSceneProvider, ICustomFreeSpinsIndicatorConfig freeSpinsConfig,
            IResponseProvider<Slot384MaasSpinModel> maasResponseProvider,
            IResponseProvider<Slot384MaasStartGameModel> startGameResponseProvider) : base(responseProvider, slotSceneProvider, freeSpinsConfig)
        {
            _responseProvider = maasResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;

            _indicatorTotalTxtNode = new Lazy<AbstractTextRendererNode>(()
                => CounterContainerNode.Value.FindById<AbstractTextRendererNode>(TotalFreeSpins));
        }

        public override void ShowIndicator(bool isRestore)
        {
            // The base call runs first. After it, the total text and the mode event are set on the
            // counter container.
            base.ShowIndicator(isRestore);
            var indicatorTotalTxtNode = _indicatorTotalTxtNode.Value;
            var textRenderer = indicatorTotalTxtNode.TextRenderer;

            var mode = GetFreeSpinMode();
            var totalFreeSpins = _responseProvider.Current?.TotalFreeSpinCount ?? _startGameResponseProvider.Current.TotalFreeSpinAmount;

            textRenderer.Text = totalFreeSpins.ToString();
            CounterContainerNode.Value.PostStateMachineEvent(string.Format(FsMode, mode));
        }

        public override void UpdateIndicator(int value)
        {
            var totalFreeSpinsCount = _responseProvider.Current?.TotalFreeSpinCount ?? _startGameResponseProvider.Current.TotalFreeSpinAmount;
            // Passes the difference to the base class instead of the raw value. For example, a
            // total of 10 and a value of 7 gives 3.
            var spinIndex = totalFreeSpinsCount - value;
            base.UpdateIndicator(spinIndex);
            
            var indicatorTotalTxtNode = _indicatorTotalTxtNode.Value;
            var textRenderer = indicatorTotalTxtNode.TextRenderer;
            // The total text is rewritten on every update, so it follows any change in the total
            // that the response reports.
            textRenderer.Text = totalFreeSpinsCount.ToString();
        }

        private int GetFreeSpinMode()
        {
            var freeSpinMode = _responseProvider.Current?.FreeSpinMode ?? InvalidIndex;

            if (freeSpinMode != InvalidIndex)
                return freeSpinMode;

            var viewReels = _responseProvider.Current?.ViewReels ??
                            _startGameResponseProvider.Current.ViewReels;
            // Counts the entries in the first inner list. For example, a first column of 4 icons
            // gives mode 4 and the event "fs_5x4".
            return viewReels.ElementAt(0).Count;
        }
    }
}
