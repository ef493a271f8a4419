/*
 * Owns a single icon layer that feature animations draw into, and wipes it whenever the runner
 * calls this component. Initialize must run before Clear or Run, because it creates the node and
 * attaches it under the "feature_icons_holder" container of the slot scene.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Components;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot231.Features
{
    public class IconsNodeProviderComponent : SlotComponent, IIconsNodeProvider, IRunnerComponent
    {
        public IconsNode IconsNode { get; private set; }
        public override void Initialize()
        {
            base.Initialize();
            // The node is created only here, so IconsNode stays null until Initialize has run.
            IconsNode = new IconsNode(MachineEnvironment.Game);
            IconsNode.DrawOrder = 2;
            // With a null comparer, no custom comparison is set for the order in which icons are
            // drawn.
            IconsNode.IconDrawOrderComparer = null;
            MachineEnvironment.SlotScene.FindById<ContainerNode>("feature_icons_holder").AddChild(IconsNode);
        }

        public void Clear() => IconsNode.DrawableIcons.Clear();
        /// <summary>
        /// Each runner pass empties the drawable icons, so icons left by a previous feature do not
        /// carry over into the next one.
        /// </summary>
        public void Run(Awaiter<bool> awaiter)
        {
            Clear();
        }
    }
}
