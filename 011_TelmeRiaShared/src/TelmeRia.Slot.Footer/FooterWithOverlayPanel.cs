/*
 * Adds a spin button and a free-spin counter text, both taken from a scene, to the spin/stop
 * footer, and keeps them in step with the footer's own state changes. Initialize must be called
 * with the scene after construction. It finds nodes by the ids given to the constructor, creates
 * an extra spin button whose clicks go to DoClick, and stores the total-win text node for
 * IFooterWithTotalWin users. Each ToIdle/ToBusy override first runs the base transition, then puts
 * every custom button into the matching enabled or disabled spin or stop state.
 * SetFreeSpinsCounter runs the base update, then writes the counter to each custom text node.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common;
using TelmeRia.Slot.Footer.SpinButtons;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Slot.Footer
{
    class FooterWithOverlayPanel : SpinStopFooter, IFooterWithTotalWin
    {
        readonly string _freeSpinCounterName;
        readonly string _totalWinTextName;
        /// <summary>
        /// Holds at most the one button created per Initialize call; it stays empty if the helper
        /// returned null, and then the state overrides only run the base transition.
        /// </summary>
        readonly List<SpinButtonView> _customSpinButtons = new List<SpinButtonView>();
        /// <summary>
        /// Filled in Initialize with whatever FindById returned for _freeSpinCounterName.
        /// </summary>
        readonly List<AbstractTextRendererNode> _customFreeSpinsCounters = new List<AbstractTextRendererNode>();
        /// <summary>
        /// Stays null until Initialize assigns the node found under _totalWinTextName.
        /// </summary>
        public AbstractTextRendererNode TotalWinText { get; private set; }

        public FooterWithOverlayPanel(bool autoSpinEnabled, IEventAggregator eventAggregator, string freeSpinCounterName, string totalWinTextName, IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _freeSpinCounterName = freeSpinCounterName;
            _totalWinTextName = totalWinTextName;
        }

        /// <summary>
        /// The scene must contain nodes with the ids passed to the constructor. Each call adds
        /// another button and another counter entry, so repeated calls drive duplicates.
        /// </summary>
        public void Initialize(ContainerNode scene)
        {
            AddSpinButton(scene);
            AddFreeSpinsCounter(scene.FindById<AbstractTextRendererNode>(_freeSpinCounterName));
            AddTotalWinField(scene.FindById<AbstractTextRendererNode>(_totalWinTextName));
        }

        public void SetActiveFreeSpinsTexts(bool enable)
        {
        }

        private void AddSpinButton(ContainerNode scene)
        {
            var spinButtonView = TelmeRia.Slot.Footer.SpinButtons.SpinButtonViewHelper.CreateSpinButtonView(scene);
            // With a null view, no click handler is attached and nothing is added to
            // _customSpinButtons.
            if (spinButtonView != null)
            {
                spinButtonView.Click += DoClick;
                _customSpinButtons.Add(spinButtonView);
            }
        }

        private void AddTotalWinField(AbstractTextRendererNode totalWinText)
        {
            TotalWinText = totalWinText;
        }

        private void AddFreeSpinsCounter(AbstractTextRendererNode freeSpinsCounter)
        {
            _customFreeSpinsCounters.Add(freeSpinsCounter);
        }

        public override void ToIdleSpin()
        {
            base.ToIdleSpin();
            foreach (var button in _customSpinButtons)
            {
                button.ToEnabledSpin();
            }
        }

        public override void ToBusySpin()
        {
            base.ToBusySpin();
            foreach (var button in _customSpinButtons)
            {
                button.ToDisabledSpin();
            }
        }

        public override void ToIdleStop()
        {
            base.ToIdleStop();
            foreach (var button in _customSpinButtons)
            {
                button.ToEnabledStop();
            }
        }

        public override void ToBusyStop()
        {
            base.ToBusyStop();
            foreach (var button in _customSpinButtons)
            {
                button.ToDisabledStop();
            }
        }

        /// <summary>
        /// Only the current counter reaches the custom nodes, while totalFreeSpins and the
        /// multiplier go to the base only. For example, counter 3 with 10 total writes "3".
        /// </summary>
        public override void SetFreeSpinsCounter(int counter, long totalFreeSpins, int increasingFreeSpinMultiplier = 1)
        {
            base.SetFreeSpinsCounter(counter, totalFreeSpins, increasingFreeSpinMultiplier);

            foreach (var textRenderer in _customFreeSpinsCounters)
            {
                textRenderer.TextRenderer.Text = counter.ToString();
            }
        }
    }
}
