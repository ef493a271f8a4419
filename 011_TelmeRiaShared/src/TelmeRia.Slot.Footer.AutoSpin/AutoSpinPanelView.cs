/*
 * Binds five footer buttons to fixed auto-spin counts of 10, 25, 50, 100 and 200. A click on one
 * of them sends AutoSpinEvents.Start with its count, and each button's label shows that count.
 * Show and Hide open and close the footer's spins panel, announce the change with
 * AutoSpinPanelShowEvent, and record it in Hidden.
 */
using System;
using System.Globalization;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Events;
using Slots.Common.SlotUi.Footer;
using TelmeRia.Slot.Events;

namespace TelmeRia.Slot.Footer.AutoSpin
{
    public class AutoSpinPanelView
    {
        private readonly ISlotFooter _slotFooter;
        private readonly IEventAggregator _eventAggregator;
        public const string AutoSpinsCountButtonIdFormat = "SpinsVal{0}Btn";

        public AutoSpinPanelView(ISlotFooter slotFooter, IEventAggregator eventAggregator)
        {
            // Only slotFooter is checked. eventAggregator is first used on Show, Hide or a button
            // click.
            if (slotFooter == null) throw new ArgumentNullException("slotFooter");

            _slotFooter = slotFooter;
            _eventAggregator = eventAggregator;

            // The first argument picks the footer button and label, and the second is the count it
            // sends. For example, a click on button 2 sends Start(50) and its label reads "50".
            SubscribeAutoSpinButton(0,10);
            SubscribeAutoSpinButton(1,25);
            SubscribeAutoSpinButton(2,50);
            SubscribeAutoSpinButton(3,100);
            SubscribeAutoSpinButton(4,200);

            // Hidden starts true without calling Hide, so construction sends no
            // AutoSpinPanelShowEvent.
            Hidden = true;
        }


        public bool Hidden { get; private set; }

        public void Show()
        {
            // Show sends the event before opening the panel, while Hide closes the panel before
            // sending. In both cases the flag changes last.
            _eventAggregator.SendMessageAsync(new AutoSpinPanelShowEvent(true));

            _slotFooter.SpinsPanel_ShowPanel();


            Hidden = false;
        }

        public void Hide()
        {
            _slotFooter.SpinsPanel_HidePanel();

            _eventAggregator.SendMessageAsync(new AutoSpinPanelShowEvent(false));

            Hidden = true;
        }

        /// <summary>
        /// Each case subscribes a lambda that captures spinsCount, so the click sends the count
        /// given for that index. An index outside 0 to 4 falls to default and binds nothing.
        /// Handlers are added with += and never removed in this class.
        /// </summary>
        void SubscribeAutoSpinButton(int index, int spinsCount)
        {
            switch (index)
            {
                case 0:
                    _slotFooter.SpinsVal0Button.Clicked += () =>
                    {
                        _eventAggregator.SendMessageAsync(new Events.AutoSpinEvents.Start(spinsCount));
                    };
                    // Invariant culture keeps the label text the same whatever the current culture
                    // is.
                    _slotFooter.SpinsText0.TextRenderer.Text = spinsCount.ToString(CultureInfo.InvariantCulture);
                    break;

                case 1:
                    _slotFooter.SpinsVal1Button.Clicked += () =>
                    {
                        _eventAggregator.SendMessageAsync(new Events.AutoSpinEvents.Start(spinsCount));
                    };
                    _slotFooter.SpinsText1.TextRenderer.Text = spinsCount.ToString(CultureInfo.InvariantCulture);
                    break;

                case 2:
                    _slotFooter.SpinsVal2Button.Clicked += () =>
                    {
                        _eventAggregator.SendMessageAsync(new Events.AutoSpinEvents.Start(spinsCount));
                    };
                    _slotFooter.SpinsText2.TextRenderer.Text = spinsCount.ToString(CultureInfo.InvariantCulture);
                    break;

                case 3:
                    _slotFooter.SpinsVal3Button.Clicked += () =>
                    {
                        _eventAggregator.SendMessageAsync(new Events.AutoSpinEvents.Start(spinsCount));
                    };
                    _slotFooter.SpinsText3.TextRenderer.Text = spinsCount.ToString(CultureInfo.InvariantCulture);
                    break;

                case 4:
                    _slotFooter.SpinsVal4Button.Clicked += () =>
                    {
                        _eventAggregator.SendMessageAsync(new Events.AutoSpinEvents.Start(spinsCount));
                    };
                    _slotFooter.SpinsText4.TextRenderer.Text = spinsCount.ToString(CultureInfo.InvariantCulture);
                    break;

                default:
                    break;
            }
        }
    }
  
}
