/*
 * Presents one craft item on the main page: a progress bar, a name label or special-dish name
 * button, a background image slot, a benefit icon slot, and state machines for the item body,
 * image, button variants, reward text, ordered badge and completion indicators.
 * InitializeComponents resolves the nodes down the scene tree, OnInitialize routes both clickable
 * buttons into CraftButtonClicked, and Dispose unhooks them. The public methods cover filling the
 * item (SetData, background image, benefit icon) and then either an animated intro
 * (PlayIntroAnimationAsync) or an immediate static look (ShowContent). The ribbon and hat methods
 * act only through the attached benefit icon.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons;
using ZALVETIA.Common.UI.UserInterface.Crafting.Interfaces;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Crafting.Enums;
using Slots.Common.Models;
using Slots.Common.Navigation;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    [NotUniquePerMoment(5)]
    [SceneResource("Crafting/MainPage/craftItem.object")]
    public class MainPageCraftItemUiControl : LayoutElementUiControl
    {
        /// <summary>
        /// These values match the literals passed to SendEvent below. Default is sent to both
        /// dish-button machines and to the completion indicators.
        /// </summary>
        public static class States
        {
            // craftItemStates
            public const string Empty = "empty";
            public const string Intro1 = "intro1";
            public const string Intro2 = "intro2";
            public const string Intro3 = "intro3";
            public const string Intro4 = "intro4";
            public const string Outro = "outro";
            public const string Static = "static";
            public const string StaticSpecial = "staticSpecial";
            public const string IntroSpecial = "introSpecial";

            // imageStates
            public const string Found = "found";
            public const string NotFound = "notFound";

            // craftBtn
            public const string Up = "up";

            // dishButtons1
            public const string Default = "default";
            public const string Prepare = "prepare";
            public const string PrepareWithPantry = "prepareWithPantry";

            // rewardTxtStates
            public const string CraftName = "craftName";
            public const string CraftNameGotoNext = "craftNameGotoNext";
            public const string Ready = "ready";
            public const string ReadyStatic = "readyStatic";

            // orderedStates
            public const string Hide = "hide";
            public const string Show = "show";

            // completionIndicatorsStates
            public const string Completed = "completed";
            public const string RC = "rC";
            public const string CompletedStatic = "completedStatic";
            public const string RCStatic = "rCStatic";
        }

        /// <summary>
        /// This is raised for clicks on either the regular craft button or the special name button,
        /// and subscribers cannot tell which one was pressed.
        /// </summary>
        public event Action CraftButtonClicked;

        /// <summary>
        /// Holds the last icon passed to SetBenefitIcon. The ribbon and hat methods inspect it, and
        /// while it is null they do nothing.
        /// </summary>
        private UiControl _benefitUiControl;

        // scene objects holders
        protected BoundsLayoutElementNode _craftItem;
        protected ControlNode _craftItemStates;
        protected ControlNode _imageStates;
        protected ProgressBarNode _progressBar;
        protected ButtonNode _craftBtn;
        protected ControlNode _orderedStates;
        protected ControlNode _completionIndicatorsStates;
        protected ContainerNode _cookingPointsPlaceholder;
        protected ContainerNode _specialItemContainer;
        protected ButtonNode _specialNameBtn;
        protected ContainerNode _imageItemContainer;
        protected ContainerNode _progressStates;
        protected ControlNode _rewardTxtStates;
        protected MultilineBitmapTextNode _specialDishName;
        protected ControlNode _craftBtndishButtons1;
        protected ControlNode _specialNameBtndishButtons1;
        protected MultilineBitmapTextNode _nameTxt;

        public MainPageCraftItemUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _craftBtn.Clicked += OnCraftBtnClicked;
            // Both buttons share one handler, so a special item's name button acts as its craft
            // button.
            _specialNameBtn.Clicked += OnCraftBtnClicked;
        }

        private void OnCraftBtnClicked()
        {
            CraftButtonClicked?.Invoke();
        }

        public void SetData(string name, float progress, CraftItemCompletionStates completionState, bool isSpecial, bool isOrdered)
        {
            // The cast truncates, so only progress in [1, 2) counts as ready. For example, 1.0 and
            // 1.5 give 1 and pick Prepare, 0.99 gives 0 and falls to the pantry check, and 2.0
            // gives 2 and also skips Prepare. Readiness takes priority over HasAtPantry. If
            // neither applies, no dish-button event is sent and both buttons keep their previous
            // state.
            if ((int) progress == 1)
            {
                CraftBtndishButtons1_Prepare();
                // Both button variants get the same event, so they stay in step whichever one the
                // item displays.
                SpecialNameBtndishButtons1_Prepare();
            }
            else if (completionState == CraftItemCompletionStates.HasAtPantry)
            {
                CraftBtndishButtons1_PrepareWithPantry();
                SpecialNameBtndishButtons1_PrepareWithPantry();
            }

            // Progress is written unchanged, so the bar shows the raw value even when the branch
            // above treated the item as ready.
            _progressBar.Numeric.Value = progress;

            // Special items put the upper-cased name on the special name button and leave _nameTxt
            // as it was. A null name throws here, as it does in the other branches, and ToUpper
            // uses the current culture.
            if (isSpecial)
            {
                _specialDishName.TextRenderer.Text = name.ToUpper();
                CraftItemStates_StaticSpecial();
            }
            else
            {
                // Both normal branches set the same text. Ordered items send show to the ordered
                // badge but skip CraftItemStates_Empty, so the body state machine is not touched
                // for them.
                if (isOrdered)
                {
                    _nameTxt.TextRenderer.Text = name.ToUpper();
                    OrderedStates_Show();
                }
                else
                {
                    _nameTxt.TextRenderer.Text = name.ToUpper();
                    CraftItemStates_Empty();
                }
            }
        }

        public void SetBackgroundImageState(bool imageLoaded)
        {
            if (imageLoaded)
            {
                ImageStates_Found();
            }
            else
            {
                ImageStates_NotFound();
            }
        }

        /// <summary>
        /// The normal container is found under imageStates, so its display follows the found and
        /// notFound events from SetBackgroundImageState. The special container sits directly under
        /// the item state machine.
        /// </summary>
        public ContainerNode GetBackgroundImageContainer(bool isSpecial)
        {
            return isSpecial ? _specialItemContainer : _imageItemContainer;
        }

        /// <summary>
        /// This is the static counterpart of PlayIntroAnimationAsync. It moves the body straight to
        /// static and applies the same split: the craft name text for items in inventory, and the
        /// default indicators otherwise, with nothing to await.
        /// </summary>
        public void ShowContent(CraftItemCompletionStates completionStates)
        {
            CraftItemStates_Static();
            if (completionStates == CraftItemCompletionStates.HasAtInventory)
            {
                RewardTxtStates_CraftName();
            }
            else
            {
                CompletionIndicatorsStates_Default();
            }
        }

        /// <summary>
        /// This posts without a cancellation token, so the caller cannot cancel the returned task;
        /// SetStaticSpecial is the non-animated alternative.
        /// </summary>
        public Task PlaySpecialIntroAnimationAsync()
        {
            return _craftItemStates.PostStateMachineEventAsync("introSpecial");
        }

        public void SetStaticSpecial()
        {
            CraftItemStates_StaticSpecial();
        }

        public Task PlayIntroAnimationAsync(int itemPosition, CraftItemCompletionStates completionStates, CancellationToken disposeToken)
        {
            // Positions 1 to 4 pick the matching intro; any other value, such as 0 or 5, keeps
            // intro1.
            var introState = "intro1";
            switch (itemPosition)
            {
                case 1:
                    introState = "intro1";
                    break;
                case 2:
                    introState = "intro2";
                    break;
                case 3:
                    introState = "intro3";
                    break;
                case 4:
                    introState = "intro4";
                    break;
            }

            // An empty value marks the case where there is no indicator event to await.
            var rewardTxtState = string.Empty;

            // Items in inventory switch the reward text at once with a fire-and-forget event. Only
            // the other case produces an awaitable event, and that event goes to the completion
            // indicators control, not to the reward text control.
            if (completionStates == CraftItemCompletionStates.HasAtInventory)
            {
                RewardTxtStates_CraftName();
            }
            else
            {
                rewardTxtState = "default";
            }

            var rewardTxtTask = string.IsNullOrEmpty(rewardTxtState)
                ? Task.CompletedTask
                : _completionIndicatorsStates.PostStateMachineEventAsync(rewardTxtState, disposeToken);
            // The returned task completes when both the body intro and the indicator event have
            // finished, and disposeToken is passed to both posts.
            return Task.WhenAll(
                _craftItemStates.PostStateMachineEventAsync(introState, disposeToken),
                rewardTxtTask
                );
        }

        protected override void Dispose(bool disposing)
        {
            // This removes the handlers added in OnInitialize before base disposal, so a disposed
            // item stops raising CraftButtonClicked.
            _craftBtn.Clicked -= OnCraftBtnClicked;
            _specialNameBtn.Clicked -= OnCraftBtnClicked;
            base.Dispose(disposing);
        }

        public void SetBenefitIcon(UiControl benefitUiControl)
        {
            _benefitUiControl = benefitUiControl;
            // Call this once per item: the field keeps only the latest icon, and this method adds
            // the icon to the placeholder without removing any earlier one.
            _cookingPointsPlaceholder.AddChild(benefitUiControl);
        }

        public void SetUsualHatState()
        {
            // This method and the four below act only when the attached icon is a
            // CraftPointsBenefitIconUiControl; for any other icon type, or no icon, they do
            // nothing.
            if (_benefitUiControl is CraftPointsBenefitIconUiControl craftPointsBenefitIconUiControl)
                craftPointsBenefitIconUiControl.RibbonAndDoubleAnimation_CraftingHatUsual();
        }

        public void ShowRibbonAnimation()
        {
            if (_benefitUiControl is CraftPointsBenefitIconUiControl craftPointsBenefitIconUiControl)
                craftPointsBenefitIconUiControl.RibbonAndDoubleAnimation_ShowRibbon();
        }

        public void MoveRibbonToHatAnimation()
        {
            if (_benefitUiControl is CraftPointsBenefitIconUiControl craftPointsBenefitIconUiControl)
                craftPointsBenefitIconUiControl.RibbonAndDoubleAnimation_MoveRibbonToHat();
        }

        public void BlowHatCyclicAnimation()
        {
            if (_benefitUiControl is CraftPointsBenefitIconUiControl craftPointsBenefitIconUiControl)
                craftPointsBenefitIconUiControl.RibbonAndDoubleAnimation_MoveRibbonToHatCyclic();
        }

        public void ShowHatAsDouble()
        {
            if (_benefitUiControl is CraftPointsBenefitIconUiControl craftPointsBenefitIconUiControl)
                craftPointsBenefitIconUiControl.RibbonAndDoubleAnimation_CraftingHatDouble();
        }

        /// <summary>
        /// Each method from here on sends one literal event to a single state machine and returns
        /// at once, without waiting for any animation.
        /// </summary>
        public void CraftItemStates_Empty()
        {
            _craftItemStates.StateMachine.SendEvent("empty");
        }

        public void CraftItemStates_Intro1()
        {
            _craftItemStates.StateMachine.SendEvent("intro1");
        }

        public void CraftItemStates_Intro2()
        {
            _craftItemStates.StateMachine.SendEvent("intro2");
        }

        public void CraftItemStates_Intro3()
        {
            _craftItemStates.StateMachine.SendEvent("intro3");
        }

        public void CraftItemStates_Intro4()
        {
            _craftItemStates.StateMachine.SendEvent("intro4");
        }

        public void CraftItemStates_Outro()
        {
            _craftItemStates.StateMachine.SendEvent("outro");
        }

        public void CraftItemStates_Static()
        {
            _craftItemStates.StateMachine.SendEvent("static");
        }

        public void CraftItemStates_StaticSpecial()
        {
            _craftItemStates.StateMachine.SendEvent("staticSpecial");
        }

        public void CraftItemStates_IntroSpecial()
        {
            _craftItemStates.StateMachine.SendEvent("introSpecial");
        }

        public void ImageStates_Found()
        {
            _imageStates.StateMachine.SendEvent("found");
        }

        public void ImageStates_NotFound()
        {
            _imageStates.StateMachine.SendEvent("notFound");
        }

        public void CraftBtn_Up()
        {
            _craftBtn.StateMachine.SendEvent("up");
        }

        public void CraftBtndishButtons1_Default()
        {
            _craftBtndishButtons1.StateMachine.SendEvent("default");
        }

        public void CraftBtndishButtons1_Prepare()
        {
            _craftBtndishButtons1.StateMachine.SendEvent("prepare");
        }

        public void CraftBtndishButtons1_PrepareWithPantry()
        {
            _craftBtndishButtons1.StateMachine.SendEvent("prepareWithPantry");
        }

        public void RewardTxtStates_CraftName()
        {
            _rewardTxtStates.StateMachine.SendEvent("craftName");
        }

        public void RewardTxtStates_CraftNameGotoNext()
        {
            _rewardTxtStates.StateMachine.SendEvent("craftNameGotoNext");
        }

        public void RewardTxtStates_Ready()
        {
            _rewardTxtStates.StateMachine.SendEvent("ready");
        }

        public void RewardTxtStates_ReadyStatic()
        {
            _rewardTxtStates.StateMachine.SendEvent("readyStatic");
        }

        public void OrderedStates_Hide()
        {
            _orderedStates.StateMachine.SendEvent("hide");
        }

        public void OrderedStates_Show()
        {
            _orderedStates.StateMachine.SendEvent("show");
        }

        public void CompletionIndicatorsStates_Default()
        {
            _completionIndicatorsStates.StateMachine.SendEvent("default");
        }

        public void CompletionIndicatorsStates_Completed()
        {
            _completionIndicatorsStates.StateMachine.SendEvent("completed");
        }

        public void CompletionIndicatorsStates_RC()
        {
            _completionIndicatorsStates.StateMachine.SendEvent("rC");
        }

        public void CompletionIndicatorsStates_CompletedStatic()
        {
            _completionIndicatorsStates.StateMachine.SendEvent("completedStatic");
        }

        public void CompletionIndicatorsStates_RCStatic()
        {
            _completionIndicatorsStates.StateMachine.SendEvent("rCStatic");
        }

        public void SpecialNameBtn_Up()
        {
            _specialNameBtn.StateMachine.SendEvent("up");
        }

        public void SpecialNameBtndishButtons1_Default()
        {
            _specialNameBtndishButtons1.StateMachine.SendEvent("default");
        }

        public void SpecialNameBtndishButtons1_Prepare()
        {
            _specialNameBtndishButtons1.StateMachine.SendEvent("prepare");
        }

        public void SpecialNameBtndishButtons1_PrepareWithPantry()
        {
            _specialNameBtndishButtons1.StateMachine.SendEvent("prepareWithPantry");
        }

        protected override void InitializeComponents()
        {
            // The lookups are chained from the root down, so a parent must be found before its
            // children. Most nodes hang under craftItemStates, so its events affect every node
            // found below it.
            _craftItem = _sceneObject.FindById<BoundsLayoutElementNode>("craftItem");
            _craftItemStates = _craftItem.FindById<ControlNode>("craftItemStates");
            _imageStates = _craftItemStates.FindById<ControlNode>("imageStates");
            _progressBar = _craftItemStates.FindById<ProgressBarNode>("progressBar");
            _craftBtn = _craftItemStates.FindById<ButtonNode>("craftBtn");
            _orderedStates = _craftItemStates.FindById<ControlNode>("orderedStates");
            _completionIndicatorsStates = _craftItemStates.FindById<ControlNode>("completionIndicatorsStates");
            _cookingPointsPlaceholder = _craftItemStates.FindById<ContainerNode>("cookingPointsPlaceholder");
            _specialItemContainer = _craftItemStates.FindById<ContainerNode>("specialItemContainer");
            _specialNameBtn = _craftItemStates.FindById<ButtonNode>("specialNameBtn");
            _imageItemContainer = _imageStates.FindById<ContainerNode>("imageItemContainer");
            _progressStates = _progressBar.FindById<ContainerNode>("progressStates");
            // rewardTxtStates, and nameTxt inside it, live within the craft button, so the plain
            // item name is shown as part of that button.
            _rewardTxtStates = _craftBtn.FindById<ControlNode>("rewardTxtStates");
            _specialDishName = _specialNameBtn.FindById<MultilineBitmapTextNode>("specialDishName");
            // Both buttons contain a child with the id dishButtons1, so each lookup is scoped to
            // its own button to get two separate state machines.
            _craftBtndishButtons1 = _craftBtn.FindById<ControlNode>("dishButtons1");
            _specialNameBtndishButtons1 = _specialNameBtn.FindById<ControlNode>("dishButtons1");
            _nameTxt = _rewardTxtStates.FindById<MultilineBitmapTextNode>("nameTxt");

            base.InitializeComponents();
        }
    }
}
