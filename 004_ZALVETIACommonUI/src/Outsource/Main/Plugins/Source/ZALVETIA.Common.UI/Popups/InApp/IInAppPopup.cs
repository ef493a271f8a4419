/*
 * Base for in-app popups with a typed result. LoadAsync reports success as a bool, and Closed
 * delivers an InAppResult of the popup's type.
 */
using Slots.Common.StagesBase;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.Popups.InApp
{
    public interface IInAppPopup<T> : IPopupV3<T>
    {
        float FadeOut { get; }

        bool StopGameSounds { get; }

        event Action<InAppResult<T>> Closed;

        Task<bool> LoadAsync(CancellationToken cancellation = default);
    }
}
