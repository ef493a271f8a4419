/*
 * Forwards the environment's icons render object. Both the getter and the setter of
 * IconDrawOrderComparer go to that object, so a comparer set here changes the draw order for every
 * user of it.
 */
using Monosyne.Scene.V3;
using ReelsEngine.ReelsSceneObjects;
using System.Collections.Generic;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The slot's icons render object as a service, read from the machine environment.</summary>
    public class IconRendererDecoratorComponent : SlotComponent, IReelsIconsObject
    {
        /// <summary>
        /// Looked up on each access, so a replaced render object is followed without rebuilding
        /// this component.
        /// </summary>
        private IReelsIconsObject RenderObject => MachineEnvironment.IconRenderObject;

        public ContainerNode Node => RenderObject.Node;
        public List<IconsInfo> DrawableIcons => RenderObject.DrawableIcons;

        public IComparer<IconsInfo> IconDrawOrderComparer
        {
            get => RenderObject.IconDrawOrderComparer;
            set => RenderObject.IconDrawOrderComparer = value;
        }
    }
}
