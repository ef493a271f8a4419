using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Slots.Common.Controllers;

namespace ZALVETIA.Common.UserInterface.Overlay
{
    public interface ILoadingOverlayController : IDisposable
    {
        string CurrentOverlayContext { get; }

        /// <summary>
        /// Shows global overlay lock. It will be visible until any other scene
        /// is not closed. NOTE: stacked overlays will be visible one by one
        /// in FIFO (First in - First out) manner
        /// </summary>
        IDisposable ShowGlobalOverlay(
            string contextName = null,
            OverlaySettings overlaySettings = null,
            [CallerFilePath] string filePath = null,
            [CallerLineNumber] int lineNumber = 0,
            [CallerMemberName] string memberName = "");

        Task InitializeAsync();
    }
}
