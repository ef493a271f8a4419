/*
 * Controls a chest element loaded from a scene resource whose path contains a columnGold
 * placeholder. It switches the chest between its show and default states by sending events to the
 * columnGoldStates node, which InitializeComponents finds.
 */
using Monosyne.Fsm;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    [DynamicSceneResource("Legions2/{columnGold}Chest/chest.object")]
    public class Legions2FinalResultsChestUiControl : UiControl
    {
        public static class States
        {
            public const string Show = "show";
            public const string Default = "default";
        }

        #region Controls

        protected ControlNode _columnGoldStates;

        #endregion

        #region ControlConstructor

        public Legions2FinalResultsChestUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        #endregion

        #region StateMachines

        public void ColumnGoldStates_Show() => _columnGoldStates.StateMachine.SendEvent("show");

        public void ColumnGoldStates_Default() => _columnGoldStates.StateMachine.SendEvent("default");

        #endregion

        protected override void InitializeComponents()
        {
            // Both ColumnGoldStates_Show and ColumnGoldStates_Default dereference this field, so
            // neither may be called before this assignment.
            _columnGoldStates = _sceneObject.FindById<ControlNode>("columnGoldStates");

            base.InitializeComponents();
        }
    }
}
