/*
 * Keeps a lock-guarded list of overlay entries: each ShowGlobalOverlay call adds one, and
 * disposing the returned handle removes it. CurrentOverlayContext reports the oldest entry's
 * context name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Slots.Common.Controllers;
using Slots.Common.Helpers;

namespace ZALVETIA.Common.UserInterface.Overlay
{
    /// <summary>
    /// The global loading overlay lock: each ShowGlobalOverlay call stacks an overlay that stays until its handle is
    /// disposed; stacked overlays are shown one by one in FIFO order, the first one being the current.
    /// </summary>
    public class LoadingOverlayController : ILoadingOverlayController
    {
        private readonly List<OverlayEntry> _overlays = new List<OverlayEntry>();

        public string CurrentOverlayContext
        {
            get
            {
                lock (_overlays)
                {
                    // Null when no overlay is held.
                    return _overlays.Count > 0 ? _overlays[0].ContextName : null;
                }
            }
        }

        public IDisposable ShowGlobalOverlay(
            string contextName = null,
            OverlaySettings overlaySettings = null,
            [CallerFilePath] string filePath = null,
            [CallerLineNumber] int lineNumber = 0,
            [CallerMemberName] string memberName = "")
        {
            // Without a context name, the caller's location names the entry, for example
            // Lobby.cs:42 OpenShop; without settings, the spinner overlay is used.
            var entry = new OverlayEntry(contextName ?? $"{filePath}:{lineNumber} {memberName}",
                overlaySettings ?? OverlaySettings.SpinnerOverlay);
            lock (_overlays)
            {
                _overlays.Add(entry);
            }

            return new DisposableAction(() =>
            {
                lock (_overlays)
                {
                    // Removes this exact entry object, so two overlays with the same name do not
                    // remove each other; once the entry is gone, further removals change nothing.
                    _overlays.Remove(entry);
                }
            });
        }

        public Task InitializeAsync()
        {
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            lock (_overlays)
            {
                // Drops every entry; handles disposed after this find nothing to remove.
                _overlays.Clear();
            }
        }

        private sealed class OverlayEntry
        {
            public OverlayEntry(string contextName, OverlaySettings settings)
            {
                ContextName = contextName;
                Settings = settings;
            }

            public string ContextName { get; }

            public OverlaySettings Settings { get; }
        }
    }
}
