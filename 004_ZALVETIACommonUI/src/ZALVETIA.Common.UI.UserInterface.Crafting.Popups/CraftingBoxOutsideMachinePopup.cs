/*
 * Drives a crafting-box reward popup built from a scene asset: it looks up named scene nodes, then
 * shows a box type, a source label and a resource-count animation by sending string events to each
 * node's state machine. A caller fills the popup through SetBoxReward, SetBoxDescription,
 * SetBoxSource, SetResourcesCount and SetResourcesTotalAmount, then listens for
 * NavigationButtonClicked, which reports -1 or +1 from the arrow buttons. The popup closes with a
 * CraftingBoxCloseAction result: OpenCraftingMainPage from the go-to button, or the stored
 * _closeAction from the close button. The field _closeAction is the one piece of state shared
 * between setup and closing, and the walkthrough setup changes it.
 */
namespace ZALVETIA.Common.UI.UserInterface.Crafting.Popups
{
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.API.Model.Crafting;
    using Slots.Common.Crafting.Enums;
    using Slots.Common.Scene.Resources;
    using System;
    using System.Collections.Generic;

using static Slots.Common.API.Model.Crafting.CraftingTriggerType;

    /// <summary>
    /// The attribute names the scene asset the popup is built from; every id searched for in
    /// InitializeComponents has to exist in that scene at the expected nesting.
    /// </summary>
    [SceneResource("Crafting/BoxPopup/scene.object")]
    public class CraftingBoxOutsideMachinePopup : PopupV3Layout<CraftingBoxCloseAction>
    {
        /// <summary>
        /// Filled in OnInitialize with resource1 to resource10 in that order, so index 0 is
        /// resource1 and index 9 is resource10; it is null until then. The two node types are
        /// stored in one list as ContainerNode.
        /// </summary>
        public List<ContainerNode> Resources { get; set; }
        /// <summary>
        /// Result handed to Close when the close button is pressed. OnInitialize sets it to None,
        /// and SetStatesForWalkthrough switches it to WalkthroughCollect.
        /// </summary>
        CraftingBoxCloseAction _closeAction;

        /// <summary>
        /// Scene nodes filled by InitializeComponents. Several are found inside other fields rather
        /// than in the scene root, for example _box inside _boxType and the resource nodes inside
        /// _resources.
        /// </summary>
        protected ControlNode _boxType;
        protected ControlNode _resources;
        protected RenderStatesNode _boxName;
        protected ControlNode _sourceStates;
        protected ControlNode _arrowsStates;
        protected ButtonNode _goToButton;
        protected ControlNode _closeButtonStates;
        protected ControlNode _popUpSoundStates;
        protected ControlNode _ingredientsRotationSoundStates;
        protected BitmapTextNode _animationResourceCountTxt;
        protected ContainerNode _box;
        /// <summary>
        /// The first five resource slots are ColorCorrectionNode and the last five are
        /// RenderStatesNode, matching the types asked for in InitializeComponents.
        /// </summary>
        protected ColorCorrectionNode _resource1;
        protected ColorCorrectionNode _resource2;
        protected ColorCorrectionNode _resource3;
        protected ColorCorrectionNode _resource4;
        protected ColorCorrectionNode _resource5;
        protected RenderStatesNode _resource6;
        protected RenderStatesNode _resource7;
        protected RenderStatesNode _resource8;
        protected RenderStatesNode _resource9;
        protected RenderStatesNode _resource10;
        protected BitmapTextNode _boxNameText;
        protected BitmapTextNode _sourceTxt;
        protected ButtonNode _arrowLeft;
        protected ButtonNode _arrowRight;
        protected ControlNode _btnUpStates;
        protected ControlNode _btnDownStates;
        protected ControlNode _btnHoverStates;
        protected ButtonNode _closeBtn;
        protected ControlNode _specialXLstates;
        protected ControlNode _memorialStates;
        protected ControlNode _craveStates;

        /// <summary>
        /// Raised with -1 from the left arrow and +1 from the right arrow. Nothing happens if no
        /// handler is attached, and the popup itself does not act on the value.
        /// </summary>
        public event Action<int> NavigationButtonClicked;

        public CraftingBoxOutsideMachinePopup(ContainerNode node) : base(node) { }

        /// <summary>
        /// Subscribes the button handlers and builds Resources. It dereferences the node fields, so
        /// InitializeComponents must already have filled them; a null button here would throw on
        /// the subscription.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _goToButton.Clicked += OnGoToTruckButtonClicked;
            // Detaches Close from the close button before OnCloseBtnClicked is attached. A click
            // then goes only through OnCloseBtnClicked, which closes with the current
            // _closeAction.
            _closeBtn.Clicked -= Close;
            _closeBtn.Clicked += OnCloseBtnClicked;
            _arrowLeft.Clicked += OnLeftBtnClicked;
            _arrowRight.Clicked += OnRightBtnClicked;

            // Resets the close result on each initialization, so a WalkthroughCollect left over
            // from earlier setup does not carry into a fresh popup.
            _closeAction = CraftingBoxCloseAction.None;

            Resources = new List<ContainerNode>
            {
                _resource1,
                _resource2,
                _resource3,
                _resource4,
                _resource5,
                _resource6,
                _resource7,
                _resource8,
                _resource9,
                _resource10
            };
        }

        private void OnRightBtnClicked()
        {
            NavigationButtonClicked?.Invoke(1);
        }

        private void OnLeftBtnClicked()
        {
            NavigationButtonClicked?.Invoke(-1);
        }

        /// <summary>
        /// The go-to button always closes with OpenCraftingMainPage, whatever _closeAction holds.
        /// </summary>
        private void OnGoToTruckButtonClicked()
        {
            Close(CraftingBoxCloseAction.OpenCraftingMainPage);
        }

        private void OnCloseBtnClicked()
        {
            Close(_closeAction);
        }

        /// <summary>
        /// Maps the box type enum to one boxType state. Any value not listed, including a future
        /// enum member, falls back to the Large visual. Only boxType changes here; the animated or
        /// static variants for SpecialXL, Memorial and Crave are sent by separate calls.
        /// </summary>
        public void SetBoxReward(CraftingBoxTypes boxType)
        {
            switch (boxType)
            {
                case CraftingBoxTypes.Large:
                    BoxType_Large();
                    break;
                case CraftingBoxTypes.Small:
                    BoxType_Small();
                    break;
                case CraftingBoxTypes.Chunky:
                    BoxType_Chunky();
                    break;
                case CraftingBoxTypes.Jumbo:
                    BoxType_Jumbo();
                    break;
                case CraftingBoxTypes.Supreme:
                    BoxType_Supreme();
                    break;
                case CraftingBoxTypes.Ultimate:
                    BoxType_Ultimate();
                    break;
                case CraftingBoxTypes.Luxe:
                    BoxType_Luxe();
                    break;
                case CraftingBoxTypes.Deluxe:
                    BoxType_Deluxe();
                    break;
                case CraftingBoxTypes.Special:
                    BoxType_Special();
                    break;
                case CraftingBoxTypes.Christmas:
                    BoxType_Christmas();
                    break;
                case CraftingBoxTypes.SpecialXL:
                    BoxType_SpecialXL();
                    break;
                case CraftingBoxTypes.Memorial:
                    BoxType_Memorial();
                    break;
                case CraftingBoxTypes.Sweet:
                    BoxType_Sweet();
                    break;
                case CraftingBoxTypes.Black:
                    BoxType_Black();
                    break;
                case CraftingBoxTypes.Elite:
                    BoxType_Elite();
                    break;
                case CraftingBoxTypes.Crave:
                    BoxType_Crave();
                    break;
                default:
                    BoxType_Large();
                    break;
            }
        }

        /// <summary>
        /// Shows the description in upper case using the current culture, so "small box" becomes
        /// "SMALL BOX". A null argument throws at ToUpper before the text node is touched.
        /// </summary>
        public void SetBoxDescription(string boxDescription)
        {
            _boxNameText.TextRenderer.Text = boxDescription.ToUpper();
        }

        /// <summary>
        /// Turns the popup into a walkthrough collect screen. It hides the source label and the
        /// close button, switches the up, down and hover visuals of the go-to button to their
        /// Collect variants, and makes a later close-button click return WalkthroughCollect.
        /// </summary>
        void SetStatesForWalkthrough()
        {
            SourceStates_Hide();
            CloseButtonStates_Hide();
            BtnDownStates_Collect();
            BtnUpStates_Collect();
            BtnHoverStates_Collect();

            _closeAction = CraftingBoxCloseAction.WalkthroughCollect;
        }

        /// <summary>
        /// Shows the source area first, then sets its text. Venue and any trigger type not listed
        /// hide it again, so those two paths end with the area hidden and the label text left as it
        /// was.
        /// </summary>
        public void SetBoxSource(CraftingTriggerType triggerType)
        {
            SourceStates_Show();
            switch (triggerType)
            {
                case PiggyBank:
                    _sourceTxt.TextRenderer.Text = "PAYMENT";
                    break;
                // Five challenge-style trigger types share one label, so adding another challenge
                // type only needs a new case line here.
                case CommunityChallenge:
                case BonusChallenge:
                case JJChallenge:
                case ChampionChallenge:
                case LuckyStamp:
                    _sourceTxt.TextRenderer.Text = "CHALLENGE";
                    break;
                case MooveBonus:
                    _sourceTxt.TextRenderer.Text = "VIDEO ADS";
                    break;
                case IapShop:
                    _sourceTxt.TextRenderer.Text = "PADDY'S TREASURE";
                    break;
                case DailyQuest:
                    _sourceTxt.TextRenderer.Text = "DAILY QUEST";
                    break;
                case Chase:
                    _sourceTxt.TextRenderer.Text = "CHASE";
                    break;
                case Venue:
                    SourceStates_Hide();
                    break;
                // The label is written and then SetStatesForWalkthrough hides the source area, so
                // the Tutorial path ends with that area hidden and the walkthrough button and
                // close states applied.
                case Tutorial:
                    _sourceTxt.TextRenderer.Text = "WALKTHROUGH";
                    SetStatesForWalkthrough();
                    break;
                case FortunePalace:
                    _sourceTxt.TextRenderer.Text = "FORTUNE PALACE";
                    break;
                default:
                    SourceStates_Hide();
                    break;
            }
        }

        /// <summary>
        /// Picks a resource animation from the slide direction and the count. Previous uses the
        /// Right variants, Next uses the Left variants, and any other state uses the In variants.
        /// Counts 1 to 4 pick their matching animation. A count of 0 picks the five-item animation
        /// without arrows, and any other value, such as 7 or a negative number, picks the five-item
        /// animation and also shows the arrows. For example, count 7 with Next sends FiveLeft and
        /// then arrows Show. The arrows are never set back to Default here, so a later call with a
        /// smaller count leaves them showing.
        /// </summary>
        public void SetResourcesCount(int count, BoxPopupState state)
        {
            switch (state)
            {
                case BoxPopupState.Previous:
                    switch (count)
                    {
                        case 1:
                            Resources_OneRight();
                            break;
                        case 2:
                            Resources_TwoRight();
                            break;
                        case 3:
                            Resources_ThreeRight();
                            break;
                        case 4:
                            Resources_FourRight();
                            break;
                        case 0:
                            Resources_FiveRight();
                            break;
                        default:
                            Resources_FiveRight();
                            ArrowsStates_Show();
                            break;
                    }
                    break;
                case BoxPopupState.Next:
                    switch (count)
                    {
                        case 1:
                            Resources_OneLeft();
                            break;
                        case 2:
                            Resources_TwoLeft();
                            break;
                        case 3:
                            Resources_ThreeLeft();
                            break;
                        case 4:
                            Resources_FourLeft();
                            break;
                        case 0:
                            Resources_FiveLeft();
                            break;
                        default:
                            Resources_FiveLeft();
                            ArrowsStates_Show();
                            break;
                    }
                    break;
                default:
                    switch (count)
                    {
                        case 1:
                            Resources_OneIn();
                            break;
                        case 2:
                            Resources_TwoIn();
                            break;
                        case 3:
                            Resources_ThreeIn();
                            break;
                        case 4:
                            Resources_FourIn();
                            break;
                        case 0:
                            Resources_FiveIn();
                            break;
                        default:
                            Resources_FiveIn();
                            ArrowsStates_Show();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the number with the default int format, so 1250 is shown as "1250" with no
        /// grouping.
        /// </summary>
        public void SetResourcesTotalAmount(int amount)
        {
            _animationResourceCountTxt.TextRenderer.Text = amount.ToString();
        }

        /// <summary>
        /// Detaches the close and go-to handlers before the base disposal. The arrow handlers
        /// attached in OnInitialize are not detached here.
        /// </summary>
        public void Dispose()
        {
            _closeBtn.Clicked -= OnCloseBtnClicked;
            _goToButton.Clicked -= OnGoToTruckButtonClicked;

            base.Dispose();
        }

        /// <summary>
        /// Each helper below sends one named event from States to the state machine of one node.
        /// Which visual results depends on the states defined in the scene asset.
        /// </summary>
        public void BoxType_Small() => _boxType.StateMachine.SendEvent(States.Small);
        public void BoxType_Large() => _boxType.StateMachine.SendEvent(States.Large);
        public void BoxType_Chunky() => _boxType.StateMachine.SendEvent(States.Chunky);
        public void BoxType_Jumbo() => _boxType.StateMachine.SendEvent(States.Jumbo);
        public void BoxType_Supreme() => _boxType.StateMachine.SendEvent(States.Supreme);
        public void BoxType_Ultimate() => _boxType.StateMachine.SendEvent(States.Ultimate);
        public void BoxType_Luxe() => _boxType.StateMachine.SendEvent(States.Luxe);
        public void BoxType_Deluxe() => _boxType.StateMachine.SendEvent(States.Deluxe);
        public void BoxType_Special() => _boxType.StateMachine.SendEvent(States.Special);
        public void BoxType_Christmas() => _boxType.StateMachine.SendEvent(States.Christmas);
        public void BoxType_SpecialXL() => _boxType.StateMachine.SendEvent(States.SpecialXL);
        public void BoxType_Sweet() => _boxType.StateMachine.SendEvent(States.Sweet);
        public void BoxType_Black() => _boxType.StateMachine.SendEvent(States.Black);
        public void BoxType_Elite() => _boxType.StateMachine.SendEvent(States.Elite);
        public void BoxType_Memorial() => _boxType.StateMachine.SendEvent(States.Memorial);
        public void BoxType_Crave() => _boxType.StateMachine.SendEvent(States.Crave);

        /// <summary>
        /// The SpecialXL, Memorial and Crave boxes each have their own child node inside _box with
        /// an animated and a static state. Callers choose between them after SetBoxReward.
        /// </summary>
        public void SpecialXLstates_SpecialAnim() => _specialXLstates.StateMachine.SendEvent(States.SpecialAnim);
        public void SpecialXLstates_SpecialStatic() => _specialXLstates.StateMachine.SendEvent(States.SpecialStatic);

        public void MemorialStates_MemorialAnim() => _memorialStates.StateMachine.SendEvent(States.MemorialAnim);
        public void MemorialStates_MemorialStatic() => _memorialStates.StateMachine.SendEvent(States.MemorialStatic);

        public void CraveStates_CraveAnim() => _craveStates.StateMachine.SendEvent(States.CraveAnim);
        public void CraveStates_CraveStatic() => _craveStates.StateMachine.SendEvent(States.CraveStatic);

        /// <summary>
        /// The In, Left and Right families are the direction variants that SetResourcesCount
        /// chooses between. Each family has five counts.
        /// </summary>
        public void Resources_OneIn() => _resources.StateMachine.SendEvent(States.OneIn);
        public void Resources_TwoIn() => _resources.StateMachine.SendEvent(States.TwoIn);
        public void Resources_ThreeIn() => _resources.StateMachine.SendEvent(States.ThreeIn);
        public void Resources_FourIn() => _resources.StateMachine.SendEvent(States.FourIn);
        public void Resources_FiveIn() => _resources.StateMachine.SendEvent(States.FiveIn);
        public void Resources_OneLeft() => _resources.StateMachine.SendEvent(States.OneLeft);
        public void Resources_TwoLeft() => _resources.StateMachine.SendEvent(States.TwoLeft);
        public void Resources_ThreeLeft() => _resources.StateMachine.SendEvent(States.ThreeLeft);
        public void Resources_FourLeft() => _resources.StateMachine.SendEvent(States.FourLeft);
        public void Resources_FiveLeft() => _resources.StateMachine.SendEvent(States.FiveLeft);
        public void Resources_OneRight() => _resources.StateMachine.SendEvent(States.OneRight);
        public void Resources_TwoRight() => _resources.StateMachine.SendEvent(States.TwoRight);
        public void Resources_ThreeRight() => _resources.StateMachine.SendEvent(States.ThreeRight);
        public void Resources_FourRight() => _resources.StateMachine.SendEvent(States.FourRight);
        public void Resources_FiveRight() => _resources.StateMachine.SendEvent(States.FiveRight);

        /// <summary>
        /// The source area shares the Show and Hide event names with the close button states.
        /// </summary>
        public void SourceStates_Show() => _sourceStates.StateMachine.SendEvent(States.Show);
        public void SourceStates_Hide() => _sourceStates.StateMachine.SendEvent(States.Hide);

        /// <summary>
        /// Default is the only event here that undoes ArrowsStates_Show. SetResourcesCount never
        /// sends it.
        /// </summary>
        public void ArrowsStates_Default() => _arrowsStates.StateMachine.SendEvent(States.Default);
        public void ArrowsStates_Show() => _arrowsStates.StateMachine.SendEvent(States.Show);

        /// <summary>
        /// Up and Disabled let a caller turn off an arrow at the end of a range. The popup itself
        /// still raises NavigationButtonClicked on click, whatever visual state the arrow is in.
        /// </summary>
        public void ArrowLeft_Up() => _arrowLeft.StateMachine.SendEvent(States.Up);
        public void ArrowLeft_Disabled() => _arrowLeft.StateMachine.SendEvent(States.Disabled);
        public void ArrowRight_Up() => _arrowRight.StateMachine.SendEvent(States.Up);
        public void ArrowRight_Disabled() => _arrowRight.StateMachine.SendEvent(States.Disabled);

        /// <summary>
        /// Sends Up to the go-to button, and CloseBtn_Up below does the same for the close button,
        /// so callers can put either button back in its resting look.
        /// </summary>
        public void GoToButton_Up() => _goToButton.StateMachine.SendEvent(States.Up);

        /// <summary>
        /// The go-to button holds three child state nodes for its up, down and hover looks. Each
        /// must be switched separately to keep them consistent, as SetStatesForWalkthrough does for
        /// Collect.
        /// </summary>
        public void BtnUpStates_GotoTrucks() => _btnUpStates.StateMachine.SendEvent(States.GotoTrucks);
        public void BtnUpStates_Collect() => _btnUpStates.StateMachine.SendEvent(States.Collect);
        public void BtnDownStates_GotoTrucks() => _btnDownStates.StateMachine.SendEvent(States.GotoTrucks);
        public void BtnDownStates_Collect() => _btnDownStates.StateMachine.SendEvent(States.Collect);
        public void BtnHoverStates_GotoTrucks() => _btnHoverStates.StateMachine.SendEvent(States.GotoTrucks);
        public void BtnHoverStates_Collect() => _btnHoverStates.StateMachine.SendEvent(States.Collect);

        public void CloseButtonStates_Show() => _closeButtonStates.StateMachine.SendEvent(States.Show);
        public void CloseButtonStates_Hide() => _closeButtonStates.StateMachine.SendEvent(States.Hide);

        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent(States.Up);

        /// <summary>
        /// The sound nodes are switched only by callers. Nothing in this class triggers them.
        /// </summary>
        public void PopUpSoundStates_On() => _popUpSoundStates.StateMachine.SendEvent(States.On);
        public void PopUpSoundStates_Default() => _popUpSoundStates.StateMachine.SendEvent(States.Default);

        public void IngredientsRotationSoundStates_Default() => _ingredientsRotationSoundStates.StateMachine.SendEvent(States.Default);
        public void IngredientsRotationSoundStates_On() => _ingredientsRotationSoundStates.StateMachine.SendEvent(States.On);

        /// <summary>
        /// Resolves every node field from the scene by id. Order matters: each child lookup reads a
        /// parent field set earlier in this method, such as _box from _boxType, the resource nodes
        /// from _resources, _closeBtn from _closeButtonStates, and the three special state nodes
        /// from _box. Moving a child lookup above its parent would call FindById on null. The base
        /// call comes after all lookups.
        /// </summary>
        protected override void InitializeComponents()
        {
            _boxType = _sceneObject.FindById<ControlNode>("boxType");
            _resources = _sceneObject.FindById<ControlNode>("resources");
            _boxName = _sceneObject.FindById<RenderStatesNode>("boxName");
            _sourceStates = _sceneObject.FindById<ControlNode>("sourceStates");
            _arrowsStates = _sceneObject.FindById<ControlNode>("arrowsStates");
            _goToButton = _sceneObject.FindById<ButtonNode>("goToButton");
            _closeButtonStates = _sceneObject.FindById<ControlNode>("closeButtonStates");
            _popUpSoundStates = _sceneObject.FindById<ControlNode>("popUpSoundStates");
            _ingredientsRotationSoundStates = _sceneObject.FindById<ControlNode>("ingredientsRotationSoundStates");
            _animationResourceCountTxt = _sceneObject.FindById<BitmapTextNode>("animationResourceCountTxt");
            _box = _boxType.FindById<ContainerNode>("box");
            _resource1 = _resources.FindById<ColorCorrectionNode>("resource1");
            _resource2 = _resources.FindById<ColorCorrectionNode>("resource2");
            _resource3 = _resources.FindById<ColorCorrectionNode>("resource3");
            _resource4 = _resources.FindById<ColorCorrectionNode>("resource4");
            _resource5 = _resources.FindById<ColorCorrectionNode>("resource5");
            _resource6 = _resources.FindById<RenderStatesNode>("resource6");
            _resource7 = _resources.FindById<RenderStatesNode>("resource7");
            _resource8 = _resources.FindById<RenderStatesNode>("resource8");
            _resource9 = _resources.FindById<RenderStatesNode>("resource9");
            _resource10 = _resources.FindById<RenderStatesNode>("resource10");
            _boxNameText = _boxName.FindById<BitmapTextNode>("boxNameText");
            _sourceTxt = _sourceStates.FindById<BitmapTextNode>("sourceTxt");
            _arrowLeft = _arrowsStates.FindById<ButtonNode>("arrowLeft");
            _arrowRight = _arrowsStates.FindById<ButtonNode>("arrowRight");
            _btnUpStates = _goToButton.FindById<ControlNode>("btnUpStates");
            _btnDownStates = _goToButton.FindById<ControlNode>("btnDownStates");
            _btnHoverStates = _goToButton.FindById<ControlNode>("btnHoverStates");
            _closeBtn = _closeButtonStates.FindById<ButtonNode>("CloseBtn");
            _specialXLstates = _box.FindById<ControlNode>("specialXLstates");
            _memorialStates = _box.FindById<ControlNode>("memorialStates");
            _craveStates = _box.FindById<ControlNode>("craveStates");

            base.InitializeComponents();
        }

        #region States

        /// <summary>
        /// Event names sent to the scene state machines. Each value has to match a name defined in
        /// the scene asset exactly. A mismatch is not caught at compile time and the event simply
        /// targets a name the scene does not have.
        /// </summary>
        public static class States
        {
            // boxType
            public const string Small = "small";
            public const string Large = "large";
            public const string Chunky = "chunky";
            public const string Jumbo = "jumbo";
            public const string Supreme = "supreme";
            public const string Ultimate = "ultimate";
            public const string Luxe = "luxe";
            public const string Deluxe = "deluxe";
            public const string Special = "special";
            public const string Christmas = "christmas";
            public const string SpecialXL = "specialXL";
            public const string Sweet = "sweet";
            public const string Black = "black";
            public const string Elite = "elite";
            public const string Memorial = "memorial";
            public const string Crave = "crave";
            // specialXLstates
            public const string SpecialAnim = "specialAnim";
            public const string SpecialStatic = "specialStatic";
            // memorialStates
            public const string MemorialAnim = "memorialAnim";
            public const string MemorialStatic = "memorialStatic";
            // craveStates
            public const string CraveAnim = "craveAnim";
            public const string CraveStatic = "craveStatic";
            // boxResources
            public const string OneIn = "oneIn";
            public const string TwoIn = "twoIn";
            public const string ThreeIn = "threeIn";
            public const string FourIn = "fourIn";
            public const string FiveIn = "fiveIn";
            public const string OneLeft = "oneLeft";
            public const string TwoLeft = "twoLeft";
            public const string ThreeLeft = "threeLeft";
            public const string FourLeft = "fourLeft";
            public const string FiveLeft = "fiveLeft";
            public const string OneRight = "oneRight";
            public const string TwoRight = "twoRight";
            public const string ThreeRight = "threeRight";
            public const string FourRight = "fourRight";
            public const string FiveRight = "fiveRight";
            // sourceStates
            public const string Show = "show";
            public const string Hide = "hide";
            // arrowsStates
            public const string Default = "default";
            // leftArrow
            public const string Up = "up";
            public const string Disabled = "disabled";
            //goToBtn
            public const string GotoTrucks = "gotoTrucks";
            public const string Collect = "collect";
            // popUpSound
            public const string On = "on";
        }
        #endregion
    }
}
