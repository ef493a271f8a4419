/*
 * Joins the popup, orientation and tutorial contracts, all typed with Unit, and adds page creation
 * from a long timestamp; pages defaults to null, so callers may omit it.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Navigation;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Tutorial
{
    public interface IPetTutorialPopup : IPopupV3<Unit>, IChangeOrientationSupport, ITutorialPopup<Unit>
    {
        void CreateTutorialPages(long endFeatureDateTs, IList<AbstractNode> pages = null);
    }
}
