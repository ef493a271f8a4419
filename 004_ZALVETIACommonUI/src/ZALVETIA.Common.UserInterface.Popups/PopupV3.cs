using Monosyne.Scene.V3;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.Model.SceneBehaviors;

namespace ZALVETIA.Common.UserInterface.Popups
{
    /// <summary>
    /// A V3 popup shown in the middle of the screen (the layout popups, <c>PopupV3Layout</c>, also scale and turn with the screen).
    /// </summary>
    public class PopupV3<T> : PopupV3Base<T>, ISceneBehaviorTarget<CenterOnScreenLayoutBehavior>
    {
        protected PopupV3(ContainerNode node) : base(node)
        {
        }

        /// <summary>The sound manager that plays the popup's clicks (the popup's creator sets it).</summary>
        public Slots.Common.ISoundManager SoundManager { get; set; }
    }
}
