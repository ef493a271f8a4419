/*
 * Loads the preloader scene from its fixed path through the caller's resource factory on every
 * call and wraps that scene's root container node in a new slot preloader UI control.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using TelmeRia.Shared.SlotGame.Preloader;
using ZALVETIA.Common.UserInterface.Slot;

namespace TelmeRia.Slot.Preloader
{
    /// <summary>Makes the slot's preloader (its loading screen) from the slot's own resources.</summary>
    public static class PreloaderControlFactory
    {
        private const string PreloaderScene = "SlotPreloader/Preloader/scene.object";

        public static ISlotPreloaderControl Create(Game game, IResourceFactory resourceFactory)
        {
            var rootNode = resourceFactory.Load<ContainerNode>(PreloaderScene);
            return new SlotPreloaderUiControl(rootNode);
        }
    }
}
