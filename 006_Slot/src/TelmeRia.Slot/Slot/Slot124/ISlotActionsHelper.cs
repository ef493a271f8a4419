using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot124
{
    /// <summary>
    /// What a slot plays on the reels around a nudge (moving reels): before the reels move and after they moved
    /// (Slot124 freezes and unfreezes them; NullSlotActionsHelper plays nothing).
    /// </summary>
    public interface ISlotActionsHelper
    {
        void Initialize(ContainerNode gameScene, ContainerNode soundScene);

        void Deinitialize();

        Task ExecuteActionsBeforeReelsMovingAsync(IEnumerable<int> reels);

        Task ExecuteActionsAfterReelsMovingAsync(IEnumerable<int> reels);
    }
}
