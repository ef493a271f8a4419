/*
 * Declares the payloads of the slot's events, which a sender publishes and a listener matches by
 * type. Each is a plain carrier. Get-only properties are fixed by a constructor, and settable ones
 * are filled by the sender, usually with an object initializer. A few let the sender wait for the
 * listener: EndProgressBonus carries an Awaiter, and ShowPopupV3Event carries a
 * TaskCompletionSource.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.ScatterGame;

namespace TelmeRia.Shared.Slot.Events
{
    // The slot's own events, sent through the event aggregator (SlotEvents.Win, SlotEvents.PopupIsOpened...).
    public partial class SlotEvents
    {
        public class Win
        {
            public long Count { get; }
            public double FreeSpinsAmount { get; }

            /// <summary>
            /// The second argument is 0 when omitted and is stored as FreeSpinsAmount. Neither
            /// value can change after construction.
            /// </summary>
            public Win(long win, double winCurrency = 0)
            {
                Count = win;
                FreeSpinsAmount = winCurrency;
            }
        }

        public class UpdateUserBalance
        {
            public long Count { get; }
            public double FreeSpinsAmount { get; }

            /// <summary>
            /// Same shape as Win: the second argument, 0 when omitted, is stored as
            /// FreeSpinsAmount.
            /// </summary>
            public UpdateUserBalance(long win, double winCurrency = 0)
            {
                Count = win;
                FreeSpinsAmount = winCurrency;
            }
        }

        /// <summary>
        /// GemsCount is a settable int, so it is 0 unless the sender sets it.
        /// </summary>
        public class PopupIsOpened { public int GemsCount { get; set; } }
        public class PopupIsClosed { public int GemsCount { get; set; } }
        /// <summary>
        /// These carry no data: a listener reacts to the event type alone.
        /// </summary>
        public class SlotCanceled { }
        public class SlotCrashed { }
        public class SlotClosed { }
        public class TutorialPassed { }
        public class FreeSpinInResult { }
        public class ScatterInResult { }
        public class BonusInResult { }
        public class ReSpinInResult { }

        /// <summary>
        /// FreeSpinModeId is 0 unless the sender sets it.
        /// </summary>
        public class BonusStarted { public int FreeSpinModeId { get; set; } }

        /// <summary>A progress bonus game is over: its end popup (the scene at PopupPath) shows the prize; Awaiter waits for it.</summary>
        public class EndProgressBonus
        {
            public TelmeRia.Core.Awaiter Awaiter { get; }
            public double Multiplier { get; }
            public double ProgressivePrize { get; }
            public long WinAmount { get; }
            public string PopupPath { get; }

            public EndProgressBonus(TelmeRia.Core.Awaiter awaiter, double multiplier, double progressivePrize, long winAmount, string popupPath)
            {
                Awaiter = awaiter;
                Multiplier = multiplier;
                ProgressivePrize = progressivePrize;
                WinAmount = winAmount;
                PopupPath = popupPath;
            }
        }

        public class ProgressiveBonusFinished
        {
            /// <summary>
            /// This StartGameResponse comes from TelmeRia.Core.ReelNetAPI.
            /// ProgressiveBonusCompleted uses the one from Slots.Common.API.Model.Machine, so the
            /// two payloads are not interchangeable.
            /// </summary>
            public TelmeRia.Core.ReelNetAPI.StartGameResponse StartGame { get; }
            public Slots.Common.Machines.MinigameStartParams StartParams { get; }

            public ProgressiveBonusFinished(TelmeRia.Core.ReelNetAPI.StartGameResponse startGame, Slots.Common.Machines.MinigameStartParams startParams)
            {
                StartGame = startGame;
                StartParams = startParams;
            }
        }

        public class ProgressiveBonusCompleted
        {
            public Slots.Common.API.Model.Machine.StartGameResponse StartGame { get; }

            public ProgressiveBonusCompleted(Slots.Common.API.Model.Machine.StartGameResponse startGame)
            {
                StartGame = startGame;
            }
        }

        public class BonusFinished
        {
            public int BonusId { get; set; }
            public long WinAmount { get; set; }
            public double TotalBet { get; set; }
        }

        public class BonusCanceled
        {
            public int BonusId { get; }
            /// <summary>
            /// With the parameterless constructor, BonusId stays 0.
            /// </summary>
            public BonusCanceled() { }
            public BonusCanceled(int bonusId) { BonusId = bonusId; }
        }

        public class BonusEnded
        {
            public double WinAmount { get; set; }
            /// <summary>
            /// With the parameterless constructor, WinAmount stays 0. Unlike BonusFinished, the
            /// amount here is a double.
            /// </summary>
            public BonusEnded() { }
            public BonusEnded(double winAmount) { WinAmount = winAmount; }
        }

        public class BonusExtraWin
        {
            public string WinType { get; }
            public BonusExtraWin(string winType) { WinType = winType; }
        }

        public class BonusRespinsWon
        {
            public int RespinsAmount { get; }
            public BonusRespinsWon(int respinsAmount) { RespinsAmount = respinsAmount; }
        }

        public class ScatterIsStarted
        {
            public ScatterType ScatterType { get; }
            /// <summary>
            /// Worked out on every read; it is null when no ScatterType was given, for example
            /// after the parameterless constructor.
            /// </summary>
            public string ScatterInfo => ScatterType?.Title;
            public ScatterIsStarted() { }
            public ScatterIsStarted(ScatterType scatterType) { ScatterType = scatterType; }
        }

        public class ScatterIsFinished { public int FreeSpinModeId { get; set; } }

        public class SlotFooterEnableControls
        {
            public bool Enable { get; }
            public SlotFooterEnableControls(bool enable) { Enable = enable; }
        }

        public class ShowPopupV3Event
        {
            public Monosyne.Components.GameComponent Popup { get; }
            /// <summary>
            /// The sender can await Completion.Task. It finishes only when a listener sets a
            /// result, cancels it or sets an exception on it.
            /// </summary>
            public TaskCompletionSource<bool> Completion { get; }

            public ShowPopupV3Event(Monosyne.Components.GameComponent popup, TaskCompletionSource<bool> completion)
            {
                Popup = popup;
                Completion = completion;
            }
        }
    }
}
