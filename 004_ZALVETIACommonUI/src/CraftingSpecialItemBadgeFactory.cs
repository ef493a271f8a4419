/*
 * Builds a crafting special-item badge on request, but only once the main remote asset package is
 * downloaded. GetSpecialItemBadgeAsync checks the assets commander, creates and initializes the
 * badge through the UI control factory, then sets its look from the rarity. It returns null when
 * the package is missing or the creation is cancelled, so callers must handle null.
 */
#pragma warning disable CS1591
using System;
using System.Threading;
using Autofac;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.SpecialItems;
using Slots.Common.API.Model.Crafting;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.RemoteResource.Assets.Model;
using Slots.Common.Screen;
using System.Threading.Tasks;
using Monosyne.Scene.V3;


namespace ZALVETIA.Common.UI.UserInterface.Crafting.SpecialItems
{
    public class CraftingSpecialItemBadgeFactory : ICraftingSpecialItemBadgeFactory
    {
        private readonly IUiControlFactory _uiControlFactory;
        private readonly IRemoteAssetsCommander _remoteAssetsCommander;

        public CraftingSpecialItemBadgeFactory(IUiControlFactory uiControlFactory, IRemoteAssetsCommander remoteAssetsCommander)
        {
            _uiControlFactory = uiControlFactory;
            _remoteAssetsCommander = remoteAssetsCommander;
        }

        /// <summary>
        /// Defaults to Special and no cancellation. For example, Special calls
        /// ItemCrafting_Special, while any other rarity falls to the default branch and calls
        /// ItemCrafting_Regular.
        /// </summary>
        public async Task<CraftingSpecialItemBadgeUiControl> GetSpecialItemBadgeAsync(CraftingBoxResourceRarity craftingBoxResourceRarity = CraftingBoxResourceRarity.Special, CancellationToken cancellationToken = default)
        {
            try
            {
                // Checked before anything is created, so no control is built without the main
                // package.
                var downloaded = _remoteAssetsCommander.IsDownloaded(RemoteAssetsType.MainPackage);
                if (!downloaded)
                {
                    return null;
                }

                var specialItemBadgeUiControl =
                    await _uiControlFactory.CreateAndInitializeAsync<CraftingSpecialItemBadgeUiControl>(
                        cancellationToken);

                switch (craftingBoxResourceRarity)
                {
                    case CraftingBoxResourceRarity.Special:
                        specialItemBadgeUiControl.ItemCrafting_Special();
                        break;
                    default:
                        specialItemBadgeUiControl.ItemCrafting_Regular();
                        break;
                }

                return specialItemBadgeUiControl;
            }
            catch (OperationCanceledException)
            {

            }

            // Reached only after an OperationCanceledException is caught. Other exceptions are not
            // caught here and reach the caller.
            return null;
        }
    }
}
