/*
 * Defines slot event payloads that carry an Awaiter together with the data the receivers need.
 * Each class is an immutable holder: its values are fixed in the constructor and exposed as
 * get-only properties.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using Slots.Common.Machines;

namespace TelmeRia.Shared.Slot.Events
{
    // Slot events that carry an awaiter: the sender awaits it until the receivers release it.
    public partial class SlotEvents
    {
        /// <summary>
        /// OpenStoreAfterPopup is chosen by the sender and only carried here for the receivers to
        /// read.
        /// </summary>
        public class OutOfCoinsPopup
        {
            public Awaiter Awaiter { get; }
            public bool OpenStoreAfterPopup { get; }

            public OutOfCoinsPopup(Awaiter awaiter, bool openStoreAfterPopup)
            {
                Awaiter = awaiter;
                OpenStoreAfterPopup = openStoreAfterPopup;
            }
        }

        /// <summary>
        /// Adds no members: it carries the same awaiter and flag as its base, and it can be used
        /// wherever an OutOfCoinsPopup is expected.
        /// </summary>
        public class OutOfCoins : OutOfCoinsPopup
        {
            public OutOfCoins(Awaiter awaiter, bool openStoreAfterPopup) : base(awaiter, openStoreAfterPopup) { }
        }

        public class StartSlotPopup
        {
            public Awaiter Awaiter { get; }
            public string Animation { get; }
            public bool IsFirstStart { get; }

            /// <summary>
            /// isFirstStart defaults to false, so StartSlotPopup(awaiter, "intro") describes a
            /// start that is not the first.
            /// </summary>
            public StartSlotPopup(Awaiter awaiter, string animation, bool isFirstStart = false)
            {
                Awaiter = awaiter;
                Animation = animation;
                IsFirstStart = isFirstStart;
            }
        }

        public class EndScatterGame
        {
            public long TotalWin { get; }
            public int IconId { get; }
            public Awaiter Awaiter { get; }

            public EndScatterGame(long totalWin, int iconId, Awaiter awaiter)
            {
                TotalWin = totalWin;
                IconId = iconId;
                Awaiter = awaiter;
            }
        }

        public class ShowGenericPopup
        {
            public Awaiter Awaiter { get; }
            public string Title { get; }
            public IEnumerable<string> Messages { get; }
            public IEnumerable<string> Buttons { get; }

            /// <summary>
            /// Messages and Buttons are kept as given, not copied. A lazy sequence is therefore
            /// enumerated only when receivers read it, and later changes to a passed list show
            /// through.
            /// </summary>
            public ShowGenericPopup(Awaiter awaiter, string title, IEnumerable<string> messages, IEnumerable<string> buttons)
            {
                Awaiter = awaiter;
                Title = title;
                Messages = messages;
                Buttons = buttons;
            }
        }

        /// <summary>
        /// Awaiter&lt;bool&gt; lets the receiver release the sender with a bool result; this class
        /// fixes no meaning for that value.
        /// </summary>
        public class OnBonus
        {
            public Awaiter<bool> Awaiter { get; }
            public MinigameStartParams StartParams { get; }

            public OnBonus(Awaiter<bool> awaiter, MinigameStartParams startParams)
            {
                Awaiter = awaiter;
                StartParams = startParams;
            }
        }
    }
}
