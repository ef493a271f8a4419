/*
 * Drives the crafting progress-bar scene, showing or hiding its content and displaying a star
 * rating from one to five. InitializeComponents finds the two state-machine nodes. OnInitialize
 * builds a table of star methods that SetNumberOfStars indexes by star count. Show and Hide toggle
 * the content, and Hide also clears the stars.
 */
namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Crafting
{
    using Monosyne.Fsm;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
#pragma warning disable 1591

    [SceneResource("WidgetSidebar/ProgressBars/craftingPb.object", AsyncStates.StartLoaded)]
    public class CraftingWidgetProgressBarUiControl : UiControl
    {
        /// <summary>
        /// Index i holds the method for i + 1 stars. It is built in OnInitialize, so
        /// SetNumberOfStars before that point reads a null array.
        /// </summary>
        private System.Action[] _rarityStates;

        #region SceneObject ids

        public static class States
        {
            public const string HideContent = /*state*/"hideContent";
            public const string ShowContent = /*state*/"showContent";
            public const string N1star = /*state*/"1star";
            public const string N2stars = /*state*/"2stars";
            public const string N3stars = /*state*/"3stars";
            public const string N4stars = /*state*/"4stars";
            public const string N5stars = /*state*/"5stars";
            public const string Hide = /*state*/"hide";
        }
        protected ControlNode _craftingPbStates;
        protected ControlNode _starStates;

        #endregion

        public CraftingWidgetProgressBarUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The order of entries matters: SetNumberOfStars maps a count to its slot by
            // subtracting one.
            _rarityStates = new System.Action[]
            {
                StarStates_1star,
                StarStates_2stars,
                StarStates_3stars,
                StarStates_4stars,
                StarStates_5stars
            };
        }

        /// <summary>
        /// Only reveals the content; it does not restore the stars that Hide cleared, so call
        /// SetNumberOfStars afterwards to show a rating.
        /// </summary>
        public void Show()
        {
            CraftingPbStates_ShowContent();
        }

        /// <summary>
        /// Hides both the content and the stars, so a later Show needs a fresh SetNumberOfStars.
        /// </summary>
        public void Hide()
        {
            CraftingPbStates_HideContent();
            StarStates_Hide();
        }

        /// <summary>
        /// Counts outside 1 to the table length (5 here) are ignored and leave the current stars
        /// unchanged, so 0 or 6 does nothing. For example, 3 selects index 2 and sends "3stars".
        /// </summary>
        public void SetNumberOfStars(int stars)
        {
            if (stars >= 1 && stars <= _rarityStates.Length)
            {
                _rarityStates[stars - 1]();
            }
        }        


        public void CraftingPbStates_HideContent()
        {
            _craftingPbStates.StateMachine.SendEvent("hideContent");
        }

        public void CraftingPbStates_ShowContent()
        {
            _craftingPbStates.StateMachine.SendEvent("showContent");
        }

        public void StarStates_1star()
        {
            _starStates.StateMachine.SendEvent("1star");
        }

        public void StarStates_2stars()
        {
            _starStates.StateMachine.SendEvent("2stars");
        }

        public void StarStates_3stars()
        {
            _starStates.StateMachine.SendEvent("3stars");
        }

        public void StarStates_4stars()
        {
            _starStates.StateMachine.SendEvent("4stars");
        }

        public void StarStates_5stars()
        {
            _starStates.StateMachine.SendEvent("5stars");
        }

        public void StarStates_Hide()
        {
            _starStates.StateMachine.SendEvent("hide");
        }

        #region ISceneLink Implementation

        /// <summary>
        /// _starStates is searched inside _craftingPbStates, so that lookup must come second; base
        /// runs after both fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _craftingPbStates = _sceneObject.FindById<ControlNode>(/*name*/"craftingPbStates");
            _starStates = _craftingPbStates.FindById<ControlNode>(/*name*/"starStates");
            base.InitializeComponents();
        }

        #endregion
    }
#pragma warning restore 1591
}
