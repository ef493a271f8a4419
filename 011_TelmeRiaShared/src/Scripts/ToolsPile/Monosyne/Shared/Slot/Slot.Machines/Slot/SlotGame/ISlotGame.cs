/*
 * Defines a disposable slot machine. It owns a scene node and exposes loading, balance, bet,
 * footer, orientation and state-data parts. It can be loaded, shown, closed and asked for a
 * preloader. Two events report that the slot has started and that its state machine is
 * initializing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Slot;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.SlotGame.Balance;
using TelmeRia.Shared.SlotGame.Loading;
using TelmeRia.Shared.Slot.Footer;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace TelmeRia.Shared.SlotGame
{
    /// <summary>
    /// Slot machine interface
    /// </summary>
    public interface ISlotGame : IDisposable
    {
        int GameId { get; }
        /// <summary>
        /// This is the only settable property here; every other property is read-only.
        /// </summary>
        bool Active { get; set; }
        ContainerNode GameNode { get; }
        ISlotLoading Loading { get; }
        ISlotBalance Balance { get; }
        GameFeatureManager BetManager { get; }
        IFooter Footer { get; }
        GameOrientation InitialOrientation { get; }
        ISlotGameStateDataProvider SlotData { get; }
        /// <summary>
        /// Only the load step accepts a cancellation token; ShowSlotAsync and Close take none.
        /// </summary>
        Task LoadAsync(CancellationToken token);
        void Close();
        Task ShowSlotAsync();
        ISlotPreloaderControl GetPreloader();

        event Action SlotStarted;
        event Action InitializingStateMachine;
    }
}
