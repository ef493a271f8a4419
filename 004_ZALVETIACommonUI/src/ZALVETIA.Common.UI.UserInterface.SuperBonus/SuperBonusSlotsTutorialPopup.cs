/*
 * Runs a three-page walkthrough popup whose page and elements are switched by sending event names
 * to state machines on nodes in its scene. InitializeComponents resolves every node by id, walking
 * down from the scene object through WalktroughLookStates and pageStates, and only then calls the
 * base. OnInitialize wires each page's got-it button to Close with that page's
 * SuperBonusTutorialType. Callers choose the visible page with Configure and the look with
 * SetLobbyCustomizationState. The public one-line helpers let other code drive each element's off,
 * intro and outro states directly.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Controls;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Assets;
using Slots.Common.Scene.Resources;
using Slots.Common.API.Model.Bonus;
using Slots.Common.Screen;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    /// <summary>
    /// The attribute names the scene resource for this popup. Every id looked up in
    /// InitializeComponents has to exist in that scene, at the nesting depth the lookups assume.
    /// </summary>
    [SceneResource("SuperBonus/SuperBonusSlotsWalktrough/scene.object")]
    public class SuperBonusSlotsTutorialPopup : PopupV3Layout<SuperBonusTutorialType>
    {
        /// <summary>
        /// Within this class, _fakeBtn receives only the "up" event, through FakeBtn_Up, and gets
        /// no Clicked handler.
        /// </summary>
        protected ButtonNode _fakeBtn;
        protected ControlNode _walktroughLookStates;
        /// <summary>
        /// _pageStates selects the visible page. It is looked up inside _walktroughLookStates, and
        /// every per-page node below it is looked up inside _pageStates.
        /// </summary>
        protected ControlNode _pageStates;
        protected ControlNode _pageOneBackgroundStates;
        protected ControlNode _pageOneTextStates;
        protected ControlNode _gotItOneBtnStates;
        protected ControlNode _arrowStates;
        protected ControlNode _pageTwoBackgroundStates;
        protected ControlNode _pageTwoTextStates;
        protected ControlNode _gotItTwoBtnStates;
        protected ControlNode _arrow2States;
        protected ControlNode _pageThreeBackgroundStates;
        protected ControlNode _pageThreeTextStates;
        protected ControlNode _gotItThreeBtnStates;
        protected ControlNode _arrow3States;
        /// <summary>
        /// These three buttons are the only nodes given click handlers; each is found inside its
        /// page's got-it wrapper node.
        /// </summary>
        protected ButtonNode _gotitBtnOne;
        protected ButtonNode _gotitBtnTwo;
        protected ButtonNode _gotitBtnThree;

        /// <summary>
        /// Only hands the container to the base. No nodes are resolved here, so every field stays
        /// null until InitializeComponents runs.
        /// </summary>
        public SuperBonusSlotsTutorialPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Sends "v2" to the walkthrough look node. The "v1" look is reached only by calling
        /// WalktroughLookStates_V1 directly.
        /// </summary>
        public void SetLobbyCustomizationState()
        {
            WalktroughLookStates_V2();
        }

        /// <summary>
        /// Sends only the page event. The per-page background, text, button and arrow nodes keep
        /// whatever state they already had, so calling it again on the same instance switches page
        /// without resetting them.
        /// </summary>
        public void Configure(SuperBonusTutorialType tutorialType)
        {
            SetTutorialType(tutorialType);
        }

        /// <summary>
        /// base.OnInitialize runs before the handlers are attached. Each subscription dereferences
        /// a button field immediately, so InitializeComponents must already have set them or a
        /// NullReferenceException follows. The lambdas are not kept, so these handlers cannot be
        /// unsubscribed, and a second call would add a second handler to each button.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _gotitBtnOne.Clicked += () => GotItBtnClicked(SuperBonusTutorialType.Page1);
            _gotitBtnTwo.Clicked += () => GotItBtnClicked(SuperBonusTutorialType.Page2);
            _gotitBtnThree.Clicked += () => GotItBtnClicked(SuperBonusTutorialType.Page3);
        }

        /// <summary>
        /// Passes Close the page value bound to the pressed button; the button on page two, for
        /// example, passes Page2.
        /// </summary>
        private void GotItBtnClicked(SuperBonusTutorialType tutorialType)
        {
            Close(tutorialType);
        }

        /// <summary>
        /// Only Page1, Page2 and Page3 send an event. The switch has no default, so any other value
        /// sends nothing and the page node keeps its current page.
        /// </summary>
        private void SetTutorialType(SuperBonusTutorialType tutorialType)
        {
            switch (tutorialType)
            {
                case SuperBonusTutorialType.Page1:
                    PageStates_Page1();
                    break;

                case SuperBonusTutorialType.Page2:
                    PageStates_Page2();
                    break;

                case SuperBonusTutorialType.Page3:
                    PageStates_Page3();
                    break;
            }
        }

        /// <summary>
        /// These values equal the literals the helpers below send, but the helpers use literals
        /// rather than these names, so editing a value here does not change what any helper sends.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string V1 = "v1";
            public const string V2 = "v2";
            public const string Page1 = "page1";
            public const string Page2 = "page2";
            public const string Page3 = "page3";
            public const string Off = "off";
            public const string Intro = "intro";
            public const string Outro = "outro";
        }

        /// <summary>
        /// Each helper sends one fixed event to one node's state machine and returns. None checks
        /// the current state, so what an unexpected event does depends on that node's own machine.
        /// </summary>
        public void FakeBtn_Up()
        {
            _fakeBtn.StateMachine.SendEvent("up");
        }
        public void WalktroughLookStates_V1()
        {
            _walktroughLookStates.StateMachine.SendEvent("v1");
        }
        public void WalktroughLookStates_V2()
        {
            _walktroughLookStates.StateMachine.SendEvent("v2");
        }
        /// <summary>
        /// SetTutorialType calls these three page helpers. The Off, Intro and Outro helpers after
        /// them address individual elements nested under the page node.
        /// </summary>
        public void PageStates_Page1()
        {
            _pageStates.StateMachine.SendEvent("page1");
        }
        public void PageStates_Page2()
        {
            _pageStates.StateMachine.SendEvent("page2");
        }
        public void PageStates_Page3()
        {
            _pageStates.StateMachine.SendEvent("page3");
        }
        public void PageOneBackgroundStates_Off()
        {
            _pageOneBackgroundStates.StateMachine.SendEvent("off");
        }
        public void PageOneBackgroundStates_Intro()
        {
            _pageOneBackgroundStates.StateMachine.SendEvent("intro");
        }
        public void PageOneBackgroundStates_Outro()
        {
            _pageOneBackgroundStates.StateMachine.SendEvent("outro");
        }
        public void PageOneTextStates_Off()
        {
            _pageOneTextStates.StateMachine.SendEvent("off");
        }
        public void PageOneTextStates_Intro()
        {
            _pageOneTextStates.StateMachine.SendEvent("intro");
        }
        public void PageOneTextStates_Outro()
        {
            _pageOneTextStates.StateMachine.SendEvent("outro");
        }
        public void GotItOneBtnStates_Off()
        {
            _gotItOneBtnStates.StateMachine.SendEvent("off");
        }
        public void GotItOneBtnStates_Intro()
        {
            _gotItOneBtnStates.StateMachine.SendEvent("intro");
        }
        public void GotItOneBtnStates_Outro()
        {
            _gotItOneBtnStates.StateMachine.SendEvent("outro");
        }
        public void GotitBtnOne_Up()
        {
            _gotitBtnOne.StateMachine.SendEvent("up");
        }
        public void ArrowStates_Off()
        {
            _arrowStates.StateMachine.SendEvent("off");
        }
        public void ArrowStates_Intro()
        {
            _arrowStates.StateMachine.SendEvent("intro");
        }
        public void ArrowStates_Outro()
        {
            _arrowStates.StateMachine.SendEvent("outro");
        }
        public void PageTwoBackgroundStates_Off()
        {
            _pageTwoBackgroundStates.StateMachine.SendEvent("off");
        }
        public void PageTwoBackgroundStates_Intro()
        {
            _pageTwoBackgroundStates.StateMachine.SendEvent("intro");
        }
        public void PageTwoBackgroundStates_Outro()
        {
            _pageTwoBackgroundStates.StateMachine.SendEvent("outro");
        }
        public void PageTwoTextStates_Off()
        {
            _pageTwoTextStates.StateMachine.SendEvent("off");
        }
        public void PageTwoTextStates_Intro()
        {
            _pageTwoTextStates.StateMachine.SendEvent("intro");
        }
        public void PageTwoTextStates_Outro()
        {
            _pageTwoTextStates.StateMachine.SendEvent("outro");
        }
        public void GotItTwoBtnStates_Off()
        {
            _gotItTwoBtnStates.StateMachine.SendEvent("off");
        }
        public void GotItTwoBtnStates_Intro()
        {
            _gotItTwoBtnStates.StateMachine.SendEvent("intro");
        }
        public void GotItTwoBtnStates_Outro()
        {
            _gotItTwoBtnStates.StateMachine.SendEvent("outro");
        }
        public void GotitBtnTwo_Up()
        {
            _gotitBtnTwo.StateMachine.SendEvent("up");
        }
        public void Arrow2States_Off()
        {
            _arrow2States.StateMachine.SendEvent("off");
        }
        public void Arrow2States_Intro()
        {
            _arrow2States.StateMachine.SendEvent("intro");
        }
        public void Arrow2States_Outro()
        {
            _arrow2States.StateMachine.SendEvent("outro");
        }
        public void PageThreeBackgroundStates_Off()
        {
            _pageThreeBackgroundStates.StateMachine.SendEvent("off");
        }
        public void PageThreeBackgroundStates_Intro()
        {
            _pageThreeBackgroundStates.StateMachine.SendEvent("intro");
        }
        public void PageThreeBackgroundStates_Outro()
        {
            _pageThreeBackgroundStates.StateMachine.SendEvent("outro");
        }
        public void PageThreeTextStates_Off()
        {
            _pageThreeTextStates.StateMachine.SendEvent("off");
        }
        public void PageThreeTextStates_Intro()
        {
            _pageThreeTextStates.StateMachine.SendEvent("intro");
        }
        public void PageThreeTextStates_Outro()
        {
            _pageThreeTextStates.StateMachine.SendEvent("outro");
        }
        public void GotItThreeBtnStates_Off()
        {
            _gotItThreeBtnStates.StateMachine.SendEvent("off");
        }
        public void GotItThreeBtnStates_Intro()
        {
            _gotItThreeBtnStates.StateMachine.SendEvent("intro");
        }
        public void GotItThreeBtnStates_Outro()
        {
            _gotItThreeBtnStates.StateMachine.SendEvent("outro");
        }
        public void GotitBtnThree_Up()
        {
            _gotitBtnThree.StateMachine.SendEvent("up");
        }
        public void Arrow3States_Off()
        {
            _arrow3States.StateMachine.SendEvent("off");
        }
        public void Arrow3States_Intro()
        {
            _arrow3States.StateMachine.SendEvent("intro");
        }
        public void Arrow3States_Outro()
        {
            _arrow3States.StateMachine.SendEvent("outro");
        }
        
        
        /// <summary>
        /// Lookups run parent first: each FindById is called on a node set by an earlier line, so
        /// reordering these lines would call FindById on a null field. base.InitializeComponents
        /// runs last, after every field is assigned.
        /// </summary>
        protected override void InitializeComponents()
        {        
            _fakeBtn = _sceneObject.FindById<ButtonNode>("fakeBtn");
            _walktroughLookStates = _sceneObject.FindById<ControlNode>("WalktroughLookStates");
            _pageStates = _walktroughLookStates.FindById<ControlNode>("pageStates");
            _pageOneBackgroundStates = _pageStates.FindById<ControlNode>("pageOneBackgroundStates");
            _pageOneTextStates = _pageStates.FindById<ControlNode>("pageOneTextStates");
            _gotItOneBtnStates = _pageStates.FindById<ControlNode>("gotItOneBtnStates");
            _arrowStates = _pageStates.FindById<ControlNode>("arrowStates");
            _pageTwoBackgroundStates = _pageStates.FindById<ControlNode>("pageTwoBackgroundStates");
            _pageTwoTextStates = _pageStates.FindById<ControlNode>("pageTwoTextStates");
            _gotItTwoBtnStates = _pageStates.FindById<ControlNode>("gotItTwoBtnStates");
            _arrow2States = _pageStates.FindById<ControlNode>("arrow2States");
            _pageThreeBackgroundStates = _pageStates.FindById<ControlNode>("pageThreeBackgroundStates");
            _pageThreeTextStates = _pageStates.FindById<ControlNode>("pageThreeTextStates");
            _gotItThreeBtnStates = _pageStates.FindById<ControlNode>("gotItThreeBtnStates");
            _arrow3States = _pageStates.FindById<ControlNode>("arrow3States");
            // The buttons are searched inside their wrapper nodes rather than under _pageStates
            // directly, so moving a button in the scene means changing which node searches for it.
            _gotitBtnOne = _gotItOneBtnStates.FindById<ButtonNode>("gotitBtnOne");
            _gotitBtnTwo = _gotItTwoBtnStates.FindById<ButtonNode>("gotitBtnTwo");
            _gotitBtnThree = _gotItThreeBtnStates.FindById<ButtonNode>("gotitBtnThree");
            base.InitializeComponents();
        }
    }
}
