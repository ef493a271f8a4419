/*
 * Jackpot contracts for shared rooms, keyed by machine ids. The sticker controller is disposable,
 * takes ids in Initialize and has an update call. A shared room item is initialized with a holder
 * and ids, can be deinitialized, and reports whether its feature is enabled. The jackpot item adds
 * updates from prize pools.
 */
using ZALVETIA.Common.UI.Model.Jackpot;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.UserInterface.Jackpot
{
    public interface IJackpotStickerIconsController : IDisposable
    {
        void Initialize(IReadOnlyCollection<int> machineIds);
        void UpdateStickers();
    }

    public interface ISharedRoomItem
    {
        IReadOnlyCollection<int> MachineIds { get; }

        bool IsFeatureEnabled { get; }

        void Initialize(ContainerNode holder, IReadOnlyCollection<int> machineIds);

        void Deinitialize();
    }

    public interface ISharedRoomJackpot : ISharedRoomItem
    {
        void UpdateJackpot(IReadOnlyCollection<JackpotPoolInfo> prizePools);
    }
}
