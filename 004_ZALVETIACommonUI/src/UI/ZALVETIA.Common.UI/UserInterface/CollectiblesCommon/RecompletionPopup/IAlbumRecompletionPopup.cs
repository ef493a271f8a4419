/*
 * The recompletion popup returns a Unit result, supports back navigation and orientation changes,
 * and raises LetsGoClicked or LaterClicked.
 */
using System;
using Monosyne;
using Slots.Common.Navigation;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.RecompletionPopup
{
    public interface IAlbumRecompletionPopup
        : IPopupV3<Unit>
            , INavigationBackSupport, IChangeOrientationSupport
    {
        event Action LetsGoClicked;
        event Action LaterClicked;
    }
}
