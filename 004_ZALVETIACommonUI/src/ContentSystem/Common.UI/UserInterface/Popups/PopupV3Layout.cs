/*
 * Base for layout popups that adds no members of its own. It only declares itself a target for
 * centering, orientation-change and scalable layout behaviors, so those behaviors can attach to
 * derived popups.
 */
using ZALVETIA.Common.UI.Model.SceneBehaviors;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne;
using Monosyne.Components;
using Monosyne.Core;
using Monosyne.Fsm;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    public class PopupV3Layout<T> : PopupV3Base<T>,
        ISceneBehaviorTarget<CenterOnScreenLayoutBehavior>,
        ISceneBehaviorTarget<ChangeOrientationLayoutBehavior>,
        ISceneBehaviorTarget<ScalableLayoutBehavior>
    {
        /// <summary>
        /// The constructor is protected, so only derived popups can be created from this type.
        /// </summary>
        protected PopupV3Layout(ContainerNode node) : base(node)
        {
        }
    }
}
