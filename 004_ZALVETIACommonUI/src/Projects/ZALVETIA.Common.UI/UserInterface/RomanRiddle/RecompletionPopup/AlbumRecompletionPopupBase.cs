/*
 * Abstract popup layout for the album recompletion choice. It passes its scene node to the base
 * layout and leaves both choice events abstract, so each concrete popup declares and raises them
 * itself.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.RecompletionPopup;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Slots.Common.Navigation;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.RecompletionPopup
{
    public abstract class AlbumRecompletionPopupBase : PopupV3Layout<Monosyne.Unit>, IAlbumRecompletionPopup
    {
        protected AlbumRecompletionPopupBase(ContainerNode node) : base(node)
        {
        }

        public abstract event Action LetsGoClicked;
        public abstract event Action LaterClicked;
    }
}
