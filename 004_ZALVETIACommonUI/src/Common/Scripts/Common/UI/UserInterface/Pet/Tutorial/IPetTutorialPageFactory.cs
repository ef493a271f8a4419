/*
 * Adds to the async page factory a setter for page asset nodes and a read-write long
 * EndFeatureDateTs.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Tutorial
{
    public interface IPetTutorialPageFactory : ITutorialPageFactoryAsync
    {
        void SetPagesAssets(IList<AbstractNode> pagesAssets);
        long EndFeatureDateTs { get; set; }
    }
}
