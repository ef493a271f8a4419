/*
 * Spin button that knows whether auto-spin and free spins are running and swaps its state-id set
 * to match. Auto-spin events put it in stop mode and show the remaining count, and free-spin
 * events (Recovery, UpdateCount, End) choose the free-spin set. While auto-spin runs, a click
 * stops it and sends StopAutoSpinPressed, a long click is ignored, and the disable and enable-spin
 * overrides show the enabled stop state instead. The button registers with the aggregator on
 * construction and unregisters when the base class raises Disposing.
 */
using System.Globalization;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using TelmeRia.Slot.Events;
using Slots.Common;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;

namespace TelmeRia.Slot.Footer.SpinButtons.AutoSpin
{
    public class AutoSpinButtonView : SpinButtonView, 
        IListener<AutoSpinEvents.CountUpdate>,
        IListener<AutoSpinEvents.Start>,
        IListener<AutoSpinEvents.Resume>,
        IListener<AutoSpinEvents.End>,
        IListener<Recovery>,
        IListener<UpdateCount>,
        IListener<End>,
        IListener<SlotEvents.OutOfCoinsPopup>
    {
        readonly BitmapTextNode _spinsCountText;

        protected readonly IEventAggregator _eventAggregator;

        protected bool _isInAutoSpin;
        protected bool _isInFreeSpin;

        /// <summary>
        /// These are three state-id sets. DisabledInRegular is the same AutoSpin set the
        /// constructor passes to the base.
        /// </summary>
        SpinButtonStateIds DisabledInFreeSpin { get { return SpinButtonStateIds.AutoSpinOnFreeSpins; } }
        SpinButtonStateIds DisabledInRegular { get { return SpinButtonStateIds.AutoSpin; } }
        SpinButtonStateIds EnableState { get { return SpinButtonStateIds.ActiveAutoSpin; } }

        public AutoSpinButtonView(ButtonNode button, IEventAggregator eventAggregator) : base(button, SpinButtonStateIds.AutoSpin)
        {
            _eventAggregator = eventAggregator;

            _spinsCountText = button.FindById<BitmapTextNode>("SpinsCountText");

            // Listening starts in the constructor, and the Disposing handler added next is what
            // undoes it.
            _eventAggregator.AddListener(this);

            Disposing += AutoSpinButtonView_Disposing;
        }

        void AutoSpinButtonView_Disposing()
        {
            // The handler unsubscribes itself first, so it runs only once even if Disposing is
            // raised again.
            Disposing -= AutoSpinButtonView_Disposing;

            _eventAggregator.RemoveListener(this);
        }


        public void Handle(AutoSpinEvents.CountUpdate message)
        {
            _spinsCountText.TextRenderer.Text = message.Count.ToString(CultureInfo.InvariantCulture);
        }

        public void Handle(AutoSpinEvents.Start message)
        {
            // StateIds is changed before ToEnabledStop so that the posted stop state comes from
            // the active auto-spin set.
            StateIds = EnableState;
            ToEnabledStop();

            _isInAutoSpin = true;
            _spinsCountText.TextRenderer.Text = message.Count.ToString(CultureInfo.InvariantCulture);
        }

        public void Handle(AutoSpinEvents.Resume message)
        {
            StateIds = EnableState;
            ToEnabledStop();

            _isInAutoSpin = true;
            _spinsCountText.TextRenderer.Text = message.Count.ToString(CultureInfo.InvariantCulture);
        }

        public void Handle(AutoSpinEvents.End message)
        {
            // The state set and the flag are reset before ToEnabledSpin, so the override takes its
            // non-auto-spin branch and posts the regular enabled-spin state rather than stop.
            StateIds = DisabledInRegular;
            _isInAutoSpin = false;

            ToEnabledSpin();
            _spinsCountText.TextRenderer.Text = string.Empty;
        }

        public void Handle(SlotEvents.OutOfCoinsPopup message)
        {
            StateIds = DisabledInRegular;

            // StopAutoSpinPressed is sent only if auto-spin was running. No To* method is called
            // here, so the button's visible state waits for the next transition.
            if(_isInAutoSpin)
                _eventAggregator.SendMessageAsync<Events.FooterEvents.StopAutoSpinPressed>();

            _isInAutoSpin = false;
            _spinsCountText.TextRenderer.Text = string.Empty;
        }

        /// <summary>
        /// There are three cases. Outside auto-spin, this acts as a normal click. In auto-spin with
        /// skip showing, it shows the enabled stop state and still raises Click. Otherwise it
        /// leaves auto-spin and asks for it to stop.
        /// </summary>
        protected override void DoClick()
        {
            if (!_isInAutoSpin)
            {
                base.DoClick();

                return;
            }

            if (_isSkip)
            {
                // ToEnabledSpin clears _isSkip, and because auto-spin is still on it posts enabled
                // stop, not spin.
                ToEnabledSpin();

                base.DoClick();

                return;
            }

            _isInAutoSpin = false;
            _spinsCountText.TextRenderer.Text = string.Empty;
            // The next set depends on free spins. During free spins the AutoSpinOnFreeSpins set
            // applies, otherwise the regular AutoSpin set.
            StateIds = _isInFreeSpin ? DisabledInFreeSpin : DisabledInRegular;

            // The flag is already false here, so the ToDisabledStop override takes the base path
            // and really disables the button.
            ToDisabledStop();

            _eventAggregator.SendMessageAsync<Events.FooterEvents.StopAutoSpinPressed>();
        }

        protected override void DoLongClick()
        {
            if (!_isInAutoSpin)
            {
                base.DoLongClick();
            }
        }

        /// <summary>
        /// While auto-spin runs, this override and the two below all post the enabled stop state,
        /// so the button keeps offering stop.
        /// </summary>
        public override void ToDisabledSpin()
        {
            if (!_isInAutoSpin)
            {
                base.ToDisabledSpin();
            }
            else
            {
                base.ToEnabledStop();
            }
        }

        public override void ToEnabledSpin()
        {
            // _isSkip is cleared on both branches, so a skip state never outlives this call.
            _isSkip = false;
            if (!_isInAutoSpin)
            {
                base.ToEnabledSpin();
            }
            else
            {
                base.ToEnabledStop();
            }
        }

        public override void ToDisabledStop()
        {
            if (!_isInAutoSpin)
            {
                base.ToDisabledStop();
            }
            else
            {
                base.ToEnabledStop();
            }
        }

        /// <summary>
        /// Unlike UpdateCount, Recovery switches to the free-spin set even during auto-spin.
        /// StateIds only takes effect at the next To* call.
        /// </summary>
        public void Handle(Recovery message)
        {
            _isInFreeSpin = true;
            StateIds = DisabledInFreeSpin;
        }

        public void Handle(UpdateCount message)
        {
            _isInFreeSpin = true;
            // During auto-spin the active set is kept, so the stop state stays in use while free
            // spins count down.
            StateIds = _isInAutoSpin ? EnableState : DisabledInFreeSpin;
        }

        public void Handle(End message)
        {
            _isInFreeSpin = false;
            StateIds = _isInAutoSpin ? EnableState : DisabledInRegular;
        }
    }
}
