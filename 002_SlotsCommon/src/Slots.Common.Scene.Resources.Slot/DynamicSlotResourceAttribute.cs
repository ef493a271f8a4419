/*
 * Marks a class with a dynamic slot scene resource path, always with AsyncStates.No loading.
 */
namespace Slots.Common.Scene.Resources.Slot
{
    public class DynamicSlotResourceAttribute : DynamicSceneResourceAttribute
    {
        public DynamicSlotResourceAttribute(string resourcePath) : base(resourcePath, AsyncStates.No)
        {
        }
    }
}
