/*
 * Binds the pet walkthrough overlay scene to the step logic in its base class.
 * InitializeComponents finds the steps control and the buttons and text nodes nested under it.
 * OnInitialize then forwards button presses to the overridden events, hands the steps and name
 * nodes to the base class, and fills the step and hide-step maps that ShowStep and HideStepAsync
 * read. The Steps_ methods and the button _Up and _Disable methods each send one fixed event name
 * to one node's state machine, giving direct control next to the map-driven path.
 */
namespace ZALVETIA.Common.UI.UserInterface.Pet.Walkthrough
{
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Utils;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [DynamicSceneResource("{PetDino}/Walkthrough/overlay.object")]
    public class PetWalkthroughOverlayUiControl : PetWalkthroughOverlayUiControlBase
    {
        /// <summary>
        /// Root of the walkthrough steps; every step event goes to its state machine, and the base
        /// class gets it as Steps.
        /// </summary>
        protected ControlNode _steps;
        /// <summary>
        /// The nodes form a tree. bubble_txt sits under steps. txt, menu, egg_Button and
        /// level_Button sit under bubble_txt. letsgo sits under menu, and the other buttons and the
        /// name text sit under txt.
        /// </summary>
        protected ContainerNode _bubble_txt;
        protected RenderStatesNode _txt;
        protected ButtonNode _egg_Button;
        protected RenderStatesNode _menu;
        protected ButtonNode _level_Button;
        protected ButtonNode _yesButton;
        protected ButtonNode _nameButton;
        /// <summary>
        /// Handed to the base class as Name, which is the node ProvideName writes text into.
        /// </summary>
        protected MultilineBitmapTextNode _name;
        protected ButtonNode _nextButton;
        protected ButtonNode _letsgo0;
        protected ButtonNode _okButton;
        protected ButtonNode _tnxButton;
        protected ButtonNode _letsgo;
        /// <summary>
        /// Event names for the state machines. The step names are also written as literals in the
        /// maps built in OnInitialize, so renaming one here means changing it there too.
        /// </summary>
        public static class States
        {
            public const string Default = "default";

            public const string Step1 = "step_1";

            public const string Step1Hide = "step_1_hide";

            public const string Step2 = "step_2";

            public const string Step2Hide = "step_2_hide";

            public const string Step3 = "step_3";

            public const string Step3Hide = "step_3_hide";

            public const string Step4 = "step_4";

            public const string Step4Hide = "step_4_hide";

            public const string Step5 = "step_5";

            public const string Step5Hide = "step_5_hide";

            public const string Step6 = "step_6";

            public const string Step6Hide = "step_6_hide";

            /// <summary>
            /// Sent for step id 0 and, through the base class's ShowStep, for any step id missing
            /// from StepMap.
            /// </summary>
            public const string Empty = "empty";

            public const string Step7 = "step_7";

            public const string Step7Hide = "step_7_hide";

            public const string Step8 = "step_8";

            public const string Step8Hide = "step_8_hide";

            public const string Step9 = "step_9";

            public const string Step9Hide = "step_9_hide";

            public const string Step10 = "step_10";

            public const string Step10Hide = "step_10_hide";

            public const string Step11 = "step_11";

            public const string Step11Hide = "step_11_hide";

            public const string Step12 = "step_12";

            public const string Step12Hide = "step_12_hide";

            public const string Step13 = "step_13";

            public const string Step13Hide = "step_13_hide";

            public const string Step14 = "step_14";

            public const string Step14Hide = "step_14_hide";

            public const string Step15 = "step_15";

            public const string Step15Hide = "step_15_hide";

            public const string Step16 = "step_16";

            public const string Step16Hide = "step_16_hide";

            /// <summary>
            /// Step17 has no Hide counterpart in this class.
            /// </summary>
            public const string Step17 = "step_17";

            public const string Step18 = "step_18";

            public const string Step18Hide = "step_18_hide";

            /// <summary>
            /// Up and Disable go to individual button nodes rather than to the steps control.
            /// </summary>
            public const string Up = "up";

            public const string Disable = "disable";
        }

        /// <summary>
        /// These override the base class's virtual events, so a subscriber holding a base-class
        /// reference is added to these events, which are the ones the handlers in OnInitialize
        /// raise.
        /// </summary>
        public override event System.Action EggClick;

        public override event System.Action YesClick;

        public override event System.Action NameIntroClick;

        public override event System.Action NextClick;

        public override event System.Action LevelRewardsClick;

        public override event System.Action BonusClick;

        public override event System.Action LetsGoClick;

        public override event System.Action LetsGo0Click;

        public override event System.Action WowClick;

        public PetWalkthroughOverlayUiControl(AbstractNode rootNode)
            : base(rootNode)
        { }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // egg_Button gets two handlers: this one and the one raising BonusClick further down.
            // Handlers run in the order they were added, so each egg press raises EggClick and
            // then BonusClick.
            this._egg_Button.Clicked += () => { this.EggClick?.Invoke(); };
            this._yesButton.Clicked += () => { this.YesClick?.Invoke(); };
            this._nameButton.Clicked += () => { this.NameIntroClick?.Invoke(); };
            this._nextButton.Clicked += () => { this.NextClick?.Invoke(); };
            // okButton raises NextClick as well, so a NextClick subscriber cannot tell an ok press
            // from a next press.
            this._okButton.Clicked += () => { this.NextClick?.Invoke(); };
            this._level_Button.Clicked += () => { this.LevelRewardsClick?.Invoke(); };
            this._egg_Button.Clicked += () => { this.BonusClick?.Invoke(); };
            this._letsgo.Clicked += () => { this.LetsGoClick?.Invoke(); };
            this._letsgo0.Clicked += () => { this.LetsGo0Click?.Invoke(); };
            this._tnxButton.Clicked += () => { this.WowClick?.Invoke(); };

            // ProvideName, ShowStep and HideStepAsync in the base class work only on these
            // properties, so they must be set before any of those methods is called.
            this.Name = this._name;
            this.Steps = this._steps;

            // Dictionary.Add throws on a key that already exists, so clearing first keeps a
            // repeated initialization from failing. The keys are the states the steps control may
            // be in when a hide is requested.
            this.HideStepMap.Clear();
            this.HideStepMap.Add("step_1", "step_1_hide");
            this.HideStepMap.Add("step_2", "step_2_hide");
            this.HideStepMap.Add("step_3", "step_3_hide");
            this.HideStepMap.Add("step_4", "step_4_hide");
            this.HideStepMap.Add("step_5", "step_5_hide");
            this.HideStepMap.Add("step_6", "step_6_hide");
            this.HideStepMap.Add("step_7", "step_7_hide");
            this.HideStepMap.Add("step_8", "step_8_hide");
            this.HideStepMap.Add("step_9", "step_9_hide");
            this.HideStepMap.Add("step_10", "step_10_hide");
            this.HideStepMap.Add("step_11", "step_11_hide");
            this.HideStepMap.Add("step_12", "step_12_hide");
            this.HideStepMap.Add("step_13", "step_13_hide");
            this.HideStepMap.Add("step_14", "step_14_hide");
            this.HideStepMap.Add("step_15", "step_15_hide");
            this.HideStepMap.Add("step_16", "step_16_hide");
            // step_17 is skipped, as are empty and default, so HideStepAsync posts nothing while
            // the steps control is in one of those states.
            this.HideStepMap.Add("step_18", "step_18_hide");

            // Maps the integer given to ShowStep to a state name. Ids 1 to 18 map to step_1
            // through step_18 and 0 maps to empty. Entry 0 must stay, because ShowStep falls back
            // to it for unknown ids; ShowStep(25), for example, posts empty.
            this.StepMap.Clear();
            this.StepMap.Add(0, "empty");
            this.StepMap.Add(1, "step_1");
            this.StepMap.Add(2, "step_2");
            this.StepMap.Add(3, "step_3");
            this.StepMap.Add(4, "step_4");
            this.StepMap.Add(5, "step_5");
            this.StepMap.Add(6, "step_6");
            this.StepMap.Add(7, "step_7");
            this.StepMap.Add(8, "step_8");
            this.StepMap.Add(9, "step_9");
            this.StepMap.Add(10, "step_10");
            this.StepMap.Add(11, "step_11");
            this.StepMap.Add(12, "step_12");
            this.StepMap.Add(13, "step_13");
            this.StepMap.Add(14, "step_14");
            this.StepMap.Add(15, "step_15");
            this.StepMap.Add(16, "step_16");
            this.StepMap.Add(17, "step_17");
            this.StepMap.Add(18, "step_18");
        }

        /// <summary>
        /// Default has no StepMap entry, so only this method sends it.
        /// </summary>
        public void Steps_Default()
        {
            this._steps.StateMachine.SendEvent(States.Default);
        }

        /// <summary>
        /// Each Steps_ method sends one fixed event through StateMachine.SendEvent, bypassing both
        /// maps, whereas ShowStep goes through PostStateMachineEvent with a name looked up in
        /// StepMap.
        /// </summary>
        public void Steps_Step1()
        {
            this._steps.StateMachine.SendEvent(States.Step1);
        }

        public void Steps_Step1Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step1Hide);
        }

        public void Steps_Step2()
        {
            this._steps.StateMachine.SendEvent(States.Step2);
        }

        public void Steps_Step2Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step2Hide);
        }

        public void Steps_Step3()
        {
            this._steps.StateMachine.SendEvent(States.Step3);
        }

        public void Steps_Step3Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step3Hide);
        }

        public void Steps_Step4()
        {
            this._steps.StateMachine.SendEvent(States.Step4);
        }

        public void Steps_Step4Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step4Hide);
        }

        public void Steps_Step5()
        {
            this._steps.StateMachine.SendEvent(States.Step5);
        }

        public void Steps_Step5Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step5Hide);
        }

        public void Steps_Step6()
        {
            this._steps.StateMachine.SendEvent(States.Step6);
        }

        public void Steps_Step6Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step6Hide);
        }

        /// <summary>
        /// The same event name ShowStep uses for id 0 and for any unmapped id.
        /// </summary>
        public void Steps_Empty()
        {
            this._steps.StateMachine.SendEvent(States.Empty);
        }

        public void Steps_Step7()
        {
            this._steps.StateMachine.SendEvent(States.Step7);
        }

        public void Steps_Step7Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step7Hide);
        }

        public void Steps_Step8()
        {
            this._steps.StateMachine.SendEvent(States.Step8);
        }

        public void Steps_Step8Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step8Hide);
        }

        public void Steps_Step9()
        {
            this._steps.StateMachine.SendEvent(States.Step9);
        }

        public void Steps_Step9Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step9Hide);
        }

        public void Steps_Step10()
        {
            this._steps.StateMachine.SendEvent(States.Step10);
        }

        public void Steps_Step10Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step10Hide);
        }

        public void Steps_Step11()
        {
            this._steps.StateMachine.SendEvent(States.Step11);
        }

        public void Steps_Step11Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step11Hide);
        }

        public void Steps_Step12()
        {
            this._steps.StateMachine.SendEvent(States.Step12);
        }

        public void Steps_Step12Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step12Hide);
        }

        public void Steps_Step13()
        {
            this._steps.StateMachine.SendEvent(States.Step13);
        }

        public void Steps_Step13Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step13Hide);
        }

        public void Steps_Step14()
        {
            this._steps.StateMachine.SendEvent(States.Step14);
        }

        public void Steps_Step14Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step14Hide);
        }

        public void Steps_Step15()
        {
            this._steps.StateMachine.SendEvent(States.Step15);
        }

        public void Steps_Step15Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step15Hide);
        }

        public void Steps_Step16()
        {
            this._steps.StateMachine.SendEvent(States.Step16);
        }

        public void Steps_Step16Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step16Hide);
        }

        /// <summary>
        /// The only step without a matching hide method.
        /// </summary>
        public void Steps_Step17()
        {
            this._steps.StateMachine.SendEvent(States.Step17);
        }

        public void Steps_Step18()
        {
            this._steps.StateMachine.SendEvent(States.Step18);
        }

        public void Steps_Step18Hide()
        {
            this._steps.StateMachine.SendEvent(States.Step18Hide);
        }

        /// <summary>
        /// Each _Up method targets a single button's state machine and leaves the steps control
        /// unchanged.
        /// </summary>
        public void YesButton_Up()
        {
            this._yesButton.StateMachine.SendEvent(States.Up);
        }

        public void NameButton_Up()
        {
            this._nameButton.StateMachine.SendEvent(States.Up);
        }

        public void NextButton_Up()
        {
            this._nextButton.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Among these methods, Disable is sent only to nextButton and letsgo0.
        /// </summary>
        public void NextButton_Disable()
        {
            this._nextButton.StateMachine.SendEvent(States.Disable);
        }

        public void Letsgo0_Up()
        {
            this._letsgo0.StateMachine.SendEvent(States.Up);
        }

        public void Letsgo0_Disable()
        {
            this._letsgo0.StateMachine.SendEvent(States.Disable);
        }

        public void OkButton_Up()
        {
            this._okButton.StateMachine.SendEvent(States.Up);
        }

        public void TnxButton_Up()
        {
            this._tnxButton.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Acts on egg_Button, whose press raises both EggClick and BonusClick.
        /// </summary>
        public void EggButton_Up()
        {
            this._egg_Button.StateMachine.SendEvent(States.Up);
        }

        public void Letsgo_Up()
        {
            this._letsgo.StateMachine.SendEvent(States.Up);
        }

        public void LevelButton_Up()
        {
            this._level_Button.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // Every later lookup searches below a node found earlier, so this order must be kept:
            // steps, then bubble_txt, then txt and menu, then their children.
            this._steps = this._sceneObject.FindById<ControlNode>("steps");
            this._bubble_txt = this._steps.FindById<ContainerNode>("bubble_txt");
            this._txt = this._bubble_txt.FindById<RenderStatesNode>("txt");
            // egg_Button and level_Button are direct children of bubble_txt, not of txt.
            this._egg_Button = this._bubble_txt.FindById<ButtonNode>("egg_Button");
            this._menu = this._bubble_txt.FindById<RenderStatesNode>("menu");
            this._level_Button = this._bubble_txt.FindById<ButtonNode>("level_Button");
            // The following seven nodes, up to tnxButton, are all looked up inside txt.
            this._yesButton = this._txt.FindById<ButtonNode>("yesButton");
            this._nameButton = this._txt.FindById<ButtonNode>("nameButton");
            this._name = this._txt.FindById<MultilineBitmapTextNode>("name");
            this._nextButton = this._txt.FindById<ButtonNode>("nextButton");
            this._letsgo0 = this._txt.FindById<ButtonNode>("letsgo0");
            this._okButton = this._txt.FindById<ButtonNode>("okButton");
            this._tnxButton = this._txt.FindById<ButtonNode>("tnxButton");
            // letsgo is found inside menu; letsgo0 is a separate node inside txt and raises its
            // own event, LetsGo0Click.
            this._letsgo = this._menu.FindById<ButtonNode>("letsgo");
            base.InitializeComponents();
        }
    }
}
