/*
 * Wraps an ISlotFooter scene control as the IFooter used by the bottom panel. It writes bet, total
 * bet and line counts into the footer's optional text nodes, holds the spin button view and a
 * MaxBetView, and toggles the footer's controls together. SetFooterOptions must run before
 * SetMaxBetValue or EnableControls, since it creates the max bet view both of them use.
 * SetMaxBetValue compares against the last value given to SetTotalBet, so total bet should be set
 * first.
 */
using System;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.FreeSpin;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using TelmeRia.Slot.Footer.SpinButtons.MaxBetViews;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Shared.SharedSlot.Environment.Footer
{
    public class SharedSlotFooter : IFooter, IDisposable
    {
        private readonly IEventAggregator _eventAggregator;
        private IFreeSpinsPanelStrategy _freeSpinsPanelStrategy;
        private ISlotFooter _slotFooter;
        private MaxBetView _maxBetView;

        public event Action<bool> ControlsEnabled;
        
        public ISlotFooter SlotFooter => _slotFooter;
        public bool IsCustomFreeSpinsCounter { get; }        
        public SpinButtonView View { get; set; }
      
        private long _currentBet;
        private long _totalBet;
        private long _maxBet;
        
        public SharedSlotFooter(ISlotFooter footer,
            IEventAggregator eventAggregator)
        {
            _slotFooter = footer;
            _eventAggregator = eventAggregator;
        }

        public void SetBet(long bet)
        {
            if (_slotFooter.BetText != null)
            {
                // Text nodes are optional in the scene, so missing ones are skipped while the
                // value is still stored.
                _slotFooter.BetText.TextRenderer.Text = bet.ToCommaSeparatedString();
            }
            _currentBet = bet;
        }

        public void SetTotalBet(long totalBet)
        {
            if (_slotFooter.TotalBetText != null)
            {
                _slotFooter.TotalBetText.TextRenderer.Text = totalBet.ToCommaSeparatedString();
            }
            _totalBet = totalBet;
        }

        public void SetMaxBetValue(long maxBet)
        {
            _maxBet = maxBet;
            // The max bet toggle is on when the stored total bet reaches the maximum; for example
            // a total of 500 with a max of 500 turns it on, and a total of 400 turns it off.
            _maxBetView.SetToggleState(_totalBet >= _maxBet);
        }

        public void SetLinesCount(long cnt)
        {
            if (_slotFooter.LinesText != null)
            {
                _slotFooter.LinesText.TextRenderer.Text = cnt.ToString();
            }
        }

        public void SetFreeSpinsPanelStrategy(IFreeSpinsPanelStrategy panelStrategy)
        {
            _freeSpinsPanelStrategy = panelStrategy;
        }

        public void SetFooterOptions(bool isAutoSpinsFeatureEnabled)
        {
            _slotFooter.InterfaceStates_Bigbet();
            _slotFooter.WinFolderStates_Bigbet();
            // The auto spin view receives the event aggregator, while the plain spin view is built
            // with null in that slot.
            View = isAutoSpinsFeatureEnabled
                ? CreateAutoSpinButtonView(_slotFooter.SpinButton)
                : CreateSpinButtonView(_slotFooter.SpinButton);
            _maxBetView = new MaxBetView(_slotFooter.MaxLinesButton);
        }

        protected SpinButtonView CreateSpinButtonView(Monosyne.Scene.V3.Widgets.ButtonNode button)
        {
            return new SpinButtonView(button, null);
        }

        protected SpinButtonView CreateAutoSpinButtonView(Monosyne.Scene.V3.Widgets.ButtonNode button)
        {
            return new AutoSpinButtonView(button, _eventAggregator);
        }
        
        public void EnableControls(bool enable)
        {
            _slotFooter.PaytableButton.EnableControl(enable);
            if (_slotFooter.SkinButton != null)
            {
                _slotFooter.SkinButton.EnableControl(enable);
            }
            // Disabled is the inverse of enable, and the bet button visuals switch between their
            // up and disabled states to match.
            _slotFooter.BetIncreaseButton.Disabled = !enable;
            _slotFooter.BetDecreaseButton.Disabled = !enable;
            if (enable)
            {
                _slotFooter.BetButton_Upbigbet();
                _slotFooter.BetDecreaseButton_Upbigbet();
            }
            else
            {
                _slotFooter.BetButton_Disbigbet();
                _slotFooter.BetDecreaseButton_Disbigbet();
            }
            
            _maxBetView.Enable(enable);
            // Raised after all controls have changed; the bottom panel controller forwards it to
            // the aggregator.
            ControlsEnabled?.Invoke(enable);
        }

        public void Dispose()
        {
            // An ObjectDisposedException from the footer scene is swallowed, so tearing down an
            // already disposed scene does not propagate.
            try
            {
                _slotFooter?.Dispose();
            }
            catch (ObjectDisposedException)
            {}
        }
    }
}
