/*
 * Shortcuts that post one of two fixed states, "anim" or "default", to a jackpot panel item.
 * Synchronous and awaitable forms are provided.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Animation
{
    public static class JackpotPanelItemAnimationControllerExt
    {
        public static void Anim(this JackpotPanelItemAnimationController controller, int id)
        {
            controller.SetState(id, "anim");
        }
        public static void Default(this JackpotPanelItemAnimationController controller, int id)
        {
            controller.SetState(id, "default");
        }
        
        /// <summary>
        /// The returned task follows the controller's async post and observes the given token.
        /// </summary>
        public static Task AnimAsync(this JackpotPanelItemAnimationController controller, int id, CancellationToken token)
        {
            return controller.SetStateAsync(id, "anim", token);
        }
        
        public static Task DefaultAsync(this JackpotPanelItemAnimationController controller, int id, CancellationToken token)
        {
            return controller.SetStateAsync(id, "default", token);
        }
    }
}
