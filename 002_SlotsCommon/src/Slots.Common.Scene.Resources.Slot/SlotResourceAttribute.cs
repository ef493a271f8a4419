/*
 * Marks a class with its slot scene resource path, always with AsyncStates.No loading.
 */
namespace Slots.Common.Scene.Resources.Slot
{
    public class SlotResourceAttribute : SceneResourceAttribute
    {
        public SlotResourceAttribute(string resourcePath) : base(resourcePath, AsyncStates.No)
        {
        }
    }
}
