/*
 * Plain message classes for footer controls, grouped under a Buttons region. Most carry no data,
 * so only their type tells a receiver what was pressed. A few carry the values a handler needs: a
 * line count, a free-spin flag, an upgrade state with orientation, or a bet callback with its
 * change type. ShowGlobalOverlayEvent sits outside the FooterEvents namespace and carries a
 * disposable overlay.
 */
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Screen;
using System;

namespace TelmeRia.Slot.Events
{
    namespace FooterEvents
    {
        #region Buttons

        public class SpinPressed
        {
            /// <summary>
            /// Settable, so a receiver can mark the press as consumed. It starts false.
            /// </summary>
            public bool Handled { get; set; }
        }

        public class StopPressed
        { }

        public class LongSpinPressed
        { }

        public class StopAutoSpinPressed
        { }

        public class DoForceSpin
        { }

        public class PaytablePressed
        { }

        /// <summary>
        /// Both values are set only through the constructor, because the setters are private, so
        /// they are fixed once the message exists.
        /// </summary>
        public class MaxLinesPressed
        {
            public bool IsSpinPressed { get; private set; }
            public FooterType FooterType { get; private set; }

            public MaxLinesPressed(bool isSpinPressed, FooterType footerType)
            {
                IsSpinPressed = isSpinPressed;
                FooterType = footerType;
            }
        }

        public class MaxBetPressed
        { }

        public class LinesDecreasePressed
        { }

        public class LinesIncreasePressed
        { }

        public class LinesIncreaseMaxPressed
        { }

        public class LinesDecreaseMaxPressed
        { }

        public class LinesSetPressed
        {
            /// <summary>
            /// A public mutable field, unlike the read-only properties of the other messages, so
            /// any receiver can change the count after construction.
            /// </summary>
            public int LineCount;

            public LinesSetPressed(int lineCount)
            {
                LineCount = lineCount;
            }
        }

        public class BetDecreasePressed
        { }

        public class BetIncreasePressed
        { }

        public class BetIncreaseMaxPressed
        { }

        public class BetDecreaseMaxPressed
        { }
 
        public class FooterModeEvent
        {
            public bool FreeSpin;

            public FooterModeEvent(bool freeSpin)
            {
                FreeSpin = freeSpin;
            }
        }

        public class UpgradeButtonPressed
        {
            public int State { get; }

            public GameOrientation Orientation { get; }

            public UpgradeButtonPressed(int state, GameOrientation orientation)
            {
                State = state;
                Orientation = orientation;
            }
        }

        public class ShowChestTooltip
        { }

        /// <summary>
        /// The callback is stored as given and is not checked for null. Nothing in this class
        /// invokes it.
        /// </summary>
        public class BetChangeRequest
        {
            public Action ChangeBetAction { get; }

            public BetChangeType BetChangeType { get; }

            public BetChangeRequest(Action action, BetChangeType type)
            {
                ChangeBetAction = action;
                BetChangeType = type;
            }
        }
        #endregion
    }

    public class ShowGlobalOverlayEvent
    {
        /// <summary>
        /// A public field that stays null until a sender assigns it.
        /// </summary>
        public IDisposable Overlay;
    }
}
