/*
 * Two ticker contracts with identical members: a read-only int MachineId, an Initialize that takes
 * a SharedSlotSocialJackpotModel, and Dispose.
 */
using System;

namespace TelmeRia.Shared.SharedSlot.SocialJackpot
{
    /// <summary>
    /// Any use of this interface produces a build warning whose message names the V2 interface as
    /// its replacement.
    /// </summary>
    [Obsolete("This interface will be replaced by ISharedSlotSocialJackpotTickerV2Controller after LobbyCustomization goes live!")]
    public interface ISharedSlotSocialJackpotTickerController : IDisposable
    {
        int MachineId { get; }
        
        void Initialize(SharedSlotSocialJackpotModel jackpot);
    }
    
    /// <summary>
    /// Has the same members as the interface above, so one class with these public members can
    /// implement both.
    /// </summary>
    public interface ISharedSlotSocialJackpotTickerV2Controller : IDisposable
    {
        int MachineId { get; }
        
        void Initialize(SharedSlotSocialJackpotModel jackpot);
    }
}
