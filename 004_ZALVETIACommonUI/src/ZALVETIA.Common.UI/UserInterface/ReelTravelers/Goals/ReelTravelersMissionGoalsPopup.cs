/*
 * Drives a mission goals popup scene. InitializeComponents resolves the named nodes under popUp,
 * and most public methods send one fixed event name to one node's state machine. SetMilestoneGoals
 * fills up to five line holders with each goal's title and description controls, sends done to
 * lines whose status is TASK_ACHIEVED, and picks the content layout from the goal count. The play
 * and close buttons both await the popup's outro event before closing, with true or false as the
 * popup result. OnStartAsTutorial swaps the opening event to the tooltip intro and wires the
 * tooltip button to move to the popup and raise OnTutorialMissionBtnClicked.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.ReelTravelers.Goals;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers.Goals
{
    [SceneResource("ReelTravelers/MissionPopup/sceneMain.object")]
    public class ReelTravelersMissionGoalsPopup : PopupV3Layout<bool>
    {


        protected ControlNode _popUp;
        protected ContainerNode _iconAnimation;
        protected ContainerNode _endpoint;
        protected ControlNode _difficultyIcon;
        protected ButtonNode _playBtn;
        protected ControlNode _content;
        protected MultilineBitmapTextNode _machineNameText;
        protected ButtonNode _closeBtn;
        protected ContainerNode _characterHolder;
        protected ControlNode _animation;
        protected ControlNode _line_1;
        protected ControlNode _line_2;
        protected ControlNode _line_3;
        protected ControlNode _line_4;
        protected ControlNode _line_5;
        protected ControlNode _shine;
        protected ContainerNode _machineIconHolder;
        protected ControlNode _buttonStates;
        protected ButtonNode _tooltipButton;
        /// <summary>
        /// Each line's goal text holder has the same id, missionItemTextHolder, and is found under
        /// its own line node.
        /// </summary>
        protected Monosyne.Scene.V3.Layout.LinearLayoutGroupNode _line_1missionItemTextHolder;
        protected Monosyne.Scene.V3.Layout.LinearLayoutGroupNode _line_2missionItemTextHolder;
        protected Monosyne.Scene.V3.Layout.LinearLayoutGroupNode _line_3missionItemTextHolder;
        protected Monosyne.Scene.V3.Layout.LinearLayoutGroupNode _line_4missionItemTextHolder;
        protected Monosyne.Scene.V3.Layout.LinearLayoutGroupNode _line_5missionItemTextHolder;
        protected ControlNode _tooltip;
        protected ButtonNode _spinBtn;

        /// <summary>
        /// Raised by OnTutorialButtonClicked, which is hooked to the tooltip button only inside
        /// OnStartAsTutorial.
        /// </summary>
        public event Action OnTutorialMissionBtnClicked;
        public ContainerNode IconStartAnimationHolder => this._iconAnimation;
        
        public ContainerNode IconDestinationPoint => this._endpoint;
        
        /// <summary>
        /// Equals the number of line slots that TakeNextGoalUiElementPairInTurn can return.
        /// </summary>
        public int MaxGoalsAccept { get; } = 5;

        public ReelTravelersMissionGoalsPopup(ContainerNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            // The normal intro is subscribed here; OnStartAsTutorial swaps it for the tooltip
            // intro, so it has to run before the popup opens for the swap to take effect.
            this.OnOpened += this.PopUp_Intro;
            // The play button closes with result true, while the close button below uses OnClose's
            // default of false.
            this._playBtn.Clicked += (() =>
            {
                this.OnClose(true);
            });
            this._closeBtn.Clicked += (() =>
            {
                this.OnClose();
            });
            
        }
        /// <summary>
        /// Close is reached only after the awaited outro event completes, and it receives
        /// playBtnClicked as the popup result.
        /// </summary>
        private async void OnClose(bool playBtnClicked = false)
        {
            await this._popUp.PostStateMachineEventAsync("outro");
            Close(playBtnClicked);
        }
        public void SetTooltipToPopupState()
        {
            PopUp_TooltipToPopup();
        }
        /// <summary>
        /// Handlers are added on every call, so repeated calls stack them on the tooltip button,
        /// while removing PopUp_Intro a second time has no further effect.
        /// </summary>
        public void OnStartAsTutorial()
        {
            this.OnOpened -= this.PopUp_Intro;
            this.OnOpened += this.PopUp_IntroTooltip;
            this.Shine_On();
            this.Tooltip_Intro();
            this.ButtonStates_Show();
            // One tooltip click both sends tooltipToPopup to the popup and raises
            // OnTutorialMissionBtnClicked.
            this._tooltipButton.Clicked += this.PopUp_TooltipToPopup;
            this._tooltipButton.Clicked += this.OnTutorialButtonClicked;
        }

        private void OnTutorialButtonClicked()
        {
            this.OnTutorialMissionBtnClicked?.Invoke();
        }

        public void StartScale()
        {
            this.Animation_Scale();
        }
        /// <summary>
        /// Each call adds another child to the icon holder, and any earlier children stay in place.
        /// </summary>
        public void SetIcon(AbstractNode node)
        {
            this._machineIconHolder.AddChild(node);
        }
        public void SetMilestoneGoals(IEnumerable<ReelTravelersMissionGoalsInfo> goalsInfos)
        {
            var itemIndex = 1;
            foreach (var goalsInfo in goalsInfos)
            {
                var nextLineInTurn = TakeNextGoalUiElementPairInTurn(itemIndex);
                var (action, goalHolder) = nextLineInTurn;
                // Indexes 1 to 5 return both parts non-null and any other index returns both null,
                // so this check skips only goals past the fifth.
                if (action != null || goalHolder != null)
                {
                    goalHolder.AddLayoutElementAsChild(goalsInfo.TitleControl);
                    goalHolder.AddLayoutElementAsChild(goalsInfo.DescriptionControl);
                    // The comparison ignores case. A null, empty or different status leaves the
                    // line in whatever state it already had.
                    if (!string.IsNullOrEmpty(goalsInfo.Status)
                        && goalsInfo.Status.Equals("TASK_ACHIEVED", 
                            StringComparison.OrdinalIgnoreCase))
                    {
                        // Item1 is the same done method held in action, for example Line3_Done for
                        // the third goal.
                        nextLineInTurn.Item1?.Invoke();
                    }
                }
                itemIndex++;
            }
            // itemIndex - 1 equals the number of goals enumerated.
            SetActiveContentLines(itemIndex-1);
        }

        /// <summary>
        /// Maps a 1-based goal position to that line's done method and its text holder.
        /// </summary>
        private (Action,Monosyne.Scene.V3.Layout.LinearLayoutGroupNode) TakeNextGoalUiElementPairInTurn(int index)
        {
            switch (index)
            {
                case 1:
                    return (Line1_Done, this._line_1missionItemTextHolder);
                case 2:
                    return (Line2_Done, this._line_2missionItemTextHolder);
                case 3:
                    return (Line3_Done, this._line_3missionItemTextHolder);
                case 4:
                    return (Line4_Done, this._line_4missionItemTextHolder);
                case 5:
                    return (Line5_Done, this._line_5missionItemTextHolder);
                default:
                    return (null,null);
            }
        }

        /// <summary>
        /// Zero or negative counts send nothing, and counts above five share the five-line layout.
        /// </summary>
        private void SetActiveContentLines(int goalsCount)
        {
            if (goalsCount < 1)
            {
                return;
            }
            switch (goalsCount)
            {
                case 1:
                    Content_OneLine();
                    break;
                case 2:
                    Content_TwoLine();
                    break;
                case 3:
                    Content_ThreeLine();
                    break;
                case 4:
                    Content_FourLine();
                    break;
                case 5:
                    Content_FiveLine();
                    break;
                default:
                    Content_FiveLine();
                    break;
            }
        }
        public void SetMachineName(string name)
        {
            // Replaces any earlier name instead of appending to it.
            this._machineNameText.TextRenderer.Text = name;
        }
        
        /// <summary>
        /// Like SetIcon, each call adds a further child without removing earlier ones.
        /// </summary>
        public void SetCharacterImage(AbstractNode node)
        {
            this._characterHolder.AddChild(node);
        }


        /// <summary>
        /// From here on, each method sends one literal event name to one node's state machine
        /// through SendEvent, without awaiting it as OnClose does.
        /// </summary>
        public void PopUp_Default()
        {
            this._popUp.StateMachine.SendEvent("default");
        }
        public void PopUp_Intro()
        {
            this._popUp.StateMachine.SendEvent("intro");
        }
        public void PopUp_Outro()
        {
            this._popUp.StateMachine.SendEvent("outro");
        }
        public void PopUp_IntroTooltip()
        {
            this._popUp.StateMachine.SendEvent("introTooltip");
        }
        /// <summary>
        /// Reached both from SetTooltipToPopupState and from the tooltip button once
        /// OnStartAsTutorial has wired it.
        /// </summary>
        public void PopUp_TooltipToPopup()
        {
            this._popUp.StateMachine.SendEvent("tooltipToPopup");
        }
        public void Animation_Default()
        {
            this._animation.StateMachine.SendEvent("default");
        }
        public void Animation_Scale()
        {
            this._animation.StateMachine.SendEvent("scale");
        }
        public void Shine_Off()
        {
            this._shine.StateMachine.SendEvent("off");
        }
        public void Shine_On()
        {
            this._shine.StateMachine.SendEvent("on");
        }
        public void Shine_Hide()
        {
            this._shine.StateMachine.SendEvent("hide");
        }
        public void Tooltip_Default()
        {
            this._tooltip.StateMachine.SendEvent("default");
        }
        public void Tooltip_Intro()
        {
            this._tooltip.StateMachine.SendEvent("intro");
        }
        public void Tooltip_Anim()
        {
            this._tooltip.StateMachine.SendEvent("anim");
        }
        public void ButtonStates_Default()
        {
            this._buttonStates.StateMachine.SendEvent("default");
        }
        public void ButtonStates_Show()
        {
            this._buttonStates.StateMachine.SendEvent("show");
        }
        public void SpinBtn_Up()
        {
            this._spinBtn.StateMachine.SendEvent("up");
        }
        public void TooltipButton_Up()
        {
            this._tooltipButton.StateMachine.SendEvent("up");
        }
        public void DifficultyIcon_None()
        {
            this._difficultyIcon.StateMachine.SendEvent("none");
        }
        public void DifficultyIcon_Easy()
        {
            this._difficultyIcon.StateMachine.SendEvent("easy");
        }
        public void DifficultyIcon_Medium()
        {
            this._difficultyIcon.StateMachine.SendEvent("medium");
        }
        public void DifficultyIcon_Hard()
        {
            this._difficultyIcon.StateMachine.SendEvent("hard");
        }
        public void PlayBtn_Up()
        {
            this._playBtn.StateMachine.SendEvent("up");
        }
        public void PlayBtn_Dis()
        {
            this._playBtn.StateMachine.SendEvent("dis");
        }
        /// <summary>
        /// SetActiveContentLines picks one of these five layout events from the goal count.
        /// </summary>
        public void Content_OneLine()
        {
            this._content.StateMachine.SendEvent("oneLine");
        }
        public void Content_TwoLine()
        {
            this._content.StateMachine.SendEvent("twoLine");
        }
        public void Content_ThreeLine()
        {
            this._content.StateMachine.SendEvent("threeLine");
        }
        public void Content_FourLine()
        {
            this._content.StateMachine.SendEvent("fourLine");
        }
        public void Content_FiveLine()
        {
            this._content.StateMachine.SendEvent("fiveLine");
        }
        public void Line1_Default()
        {
            this._line_1.StateMachine.SendEvent("default");
        }
        /// <summary>
        /// The LineN_Done methods are handed out by TakeNextGoalUiElementPairInTurn and called for
        /// achieved goals.
        /// </summary>
        public void Line1_Done()
        {
            this._line_1.StateMachine.SendEvent("done");
        }
        public void Line2_Default()
        {
            this._line_2.StateMachine.SendEvent("default");
        }
        public void Line2_Done()
        {
            this._line_2.StateMachine.SendEvent("done");
        }
        public void Line3_Default()
        {
            this._line_3.StateMachine.SendEvent("default");
        }
        public void Line3_Done()
        {
            this._line_3.StateMachine.SendEvent("done");
        }
        public void Line4_Default()
        {
            this._line_4.StateMachine.SendEvent("default");
        }
        public void Line4_Done()
        {
            this._line_4.StateMachine.SendEvent("done");
        }
        public void Line5_Default()
        {
            this._line_5.StateMachine.SendEvent("default");
        }
        public void Line5_Done()
        {
            this._line_5.StateMachine.SendEvent("done");
        }
        public void CloseBtn_Up()
        {
            this._closeBtn.StateMachine.SendEvent("up");
        }
        public void CloseBtn_Dis()
        {
            this._closeBtn.StateMachine.SendEvent("dis");
        }



        /// <summary>
        /// The methods above use their own string literals, not these constants, so editing a
        /// constant here does not change what they send.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string IntroTooltip = "introTooltip";
            public const string TooltipToPopup = "tooltipToPopup";
            public const string Scale = "scale";
            public const string Off = "off";
            public const string On = "on";
            public const string Hide = "hide";
            public const string Anim = "anim";
            public const string Show = "show";
            public const string Up = "up";
            public const string None = "none";
            public const string Easy = "easy";
            public const string Medium = "medium";
            public const string Hard = "hard";
            public const string Dis = "dis";
            public const string OneLine = "oneLine";
            public const string TwoLine = "twoLine";
            public const string ThreeLine = "threeLine";
            public const string FourLine = "fourLine";
            public const string FiveLine = "fiveLine";
            public const string Done = "done";
        }


        /// <summary>
        /// Order matters because most lookups search under a node found earlier: popUp first, then
        /// iconAnimation before animation, content before the lines, animation before shine,
        /// buttonStates and tooltipButton, shine before tooltip, and buttonStates before spinBtn.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._popUp = _sceneObject.FindById<ControlNode>("popUp");
            this._iconAnimation = _popUp.FindById<ContainerNode>("iconAnimation");
            this._endpoint = _popUp.FindById<ContainerNode>("endpoint");
            this._difficultyIcon = _popUp.FindById<ControlNode>("difficultyIcon");
            this._playBtn = _popUp.FindById<ButtonNode>("playBtn");
            this._content = _popUp.FindById<ControlNode>("content");
            this._machineNameText = _popUp.FindById<MultilineBitmapTextNode>("machineNameText");
            this._closeBtn = _popUp.FindById<ButtonNode>("closeBtn");
            this._characterHolder = _popUp.FindById<ContainerNode>("characterHolder");
            this._animation = _iconAnimation.FindById<ControlNode>("animation");
            this._line_1 = _content.FindById<ControlNode>("line_1");
            this._line_2 = _content.FindById<ControlNode>("line_2");
            this._line_3 = _content.FindById<ControlNode>("line_3");
            this._line_4 = _content.FindById<ControlNode>("line_4");
            this._line_5 = _content.FindById<ControlNode>("line_5");
            this._shine = _animation.FindById<ControlNode>("shine");
            this._machineIconHolder = _animation.FindById<ContainerNode>("machineIconHolder");
            this._buttonStates = _animation.FindById<ControlNode>("buttonStates");
            this._tooltipButton = _animation.FindById<ButtonNode>("tooltipButton");
            // Searching from each line node keeps the five lookups of the shared id distinct.
            this._line_1missionItemTextHolder = _line_1.FindById<Monosyne.Scene.V3.Layout.LinearLayoutGroupNode>("missionItemTextHolder");
            this._line_2missionItemTextHolder = _line_2.FindById<Monosyne.Scene.V3.Layout.LinearLayoutGroupNode>("missionItemTextHolder");
            this._line_3missionItemTextHolder = _line_3.FindById<Monosyne.Scene.V3.Layout.LinearLayoutGroupNode>("missionItemTextHolder");
            this._line_4missionItemTextHolder = _line_4.FindById<Monosyne.Scene.V3.Layout.LinearLayoutGroupNode>("missionItemTextHolder");
            this._line_5missionItemTextHolder = _line_5.FindById<Monosyne.Scene.V3.Layout.LinearLayoutGroupNode>("missionItemTextHolder");
            this._tooltip = _shine.FindById<ControlNode>("tooltip");
            this._spinBtn = _buttonStates.FindById<ButtonNode>("spinBtn");
            base.InitializeComponents();
        }
    }
}
