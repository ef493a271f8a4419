/*
 * Disposable slot preloader view: its scene node and a method that takes loading progress.
 */
using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UserInterface.Slot
{
    public interface ISlotPreloaderControl : IDisposable
    {
        AbstractNode Node { get; }

        void UpdateLoadingStatus(float progress);
    }
}
