/*
 * Shows or hides a scene component: activation initialises before unhiding, and deactivation hides
 * before deinitialising.
 */
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot178
{
    public class Slot178Helper
    {
        public static void ActivateObject(GameComponent item)
        {
            item.Initialize();
            item.Hidden = false;
        }

        public static void DeactivateObject(GameComponent item)
        {
            item.Hidden = true;
            item.Deinitialize();
        }
    }
}
