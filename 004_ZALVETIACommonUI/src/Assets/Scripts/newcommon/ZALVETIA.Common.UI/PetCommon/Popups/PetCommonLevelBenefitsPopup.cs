/*
 * Binds a level-benefits popup scene to code. InitializeComponents looks up the scene's named
 * nodes into fields, and the public setters then fill those nodes with images, numbers and
 * state-machine events supplied by the caller. The image setters add WebImageNode children into
 * holder containers and skip null input. The two pet-level slots switch between their "on" and
 * "empty" states depending on whether an asset was given. Three level labels, a highlighted column
 * and a progress bar with a "current/max" label show the level track, and the holder properties
 * expose the same containers so outside code can add content itself.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Pet.Popups;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Navigation;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.Popups
{
    /// <summary>
    /// The popup closes with Unit, so it hands no result back to whoever opened it.
    /// </summary>
    [SceneResource("PetCommon/LevelBenefits/dragonBenefits.object")]
    public class PetCommonLevelBenefitsPopup : PopupV3Layout<Unit>, IPetLevelBenefitsPopup
    {
        /// <summary>
        /// These properties return the nodes InitializeComponents found. PetLeftRockHolder and
        /// PetRightRockHolder map to the current-level and next-level rock holders respectively.
        /// </summary>
        public LinearLayoutGroupNode ItemsHolder => _itemsHolder;
        public NinePatchScrollBarNode ScrollBar => _scrollBar;
        public ContainerNode PetCurrentLevelCharacterHolder => _petCurrentLevelpetCharacterHolder;
        public ContainerNode PetNextLevelCharacterHolder => _petNextLevelpetCharacterHolder;
        public ContainerNode PetLeftRockHolder => _petCurrentLevelrockHolder;
        public ContainerNode PetRightRockHolder => _petNextLevelrockHolder;
        public ContainerNode LogoHolder => _logoHolder;
        public ControlNode BackgroundHolder => _backgroundHolder;
        public ContainerNode ProgressBgHolder => _progressBgHolder;
        public ContainerNode ProgressLineHolder => _progressLineHolder;
        public ControlNode EliteIconHolder => _eliteIconHolder;

        /// <summary>
        /// Event names sent to node state machines. On and Empty go to the two pet-level slots,
        /// Column1 to Column3 go to the column highlight, and Up goes to the close button.
        /// </summary>
        public static class States
        {
            public const string On = "on";
            public const string Empty = "empty";
            public const string Column1 = "column1";
            public const string Column2 = "column2";
            public const string Column3 = "column3";
            public const string Up = "up";
        }

        public PetCommonLevelBenefitsPopup(ContainerNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Subscribing to _closeBtn here relies on InitializeComponents having already assigned it.
        /// A click closes the popup with no result.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _closeBtn.Clicked += Close;
        }

        public void SetBackground(WebImageNode background)
        {
            if (background == null)
                return;

            _backgroundHolder.AddChild(background);
        }

        /// <summary>
        /// Each rock is checked on its own, so a null left rock still lets the right one be added,
        /// unlike the all-or-nothing rule in SetProgressBarAssets.
        /// </summary>
        public void SetRocks(WebImageNode leftRock, WebImageNode rightRock)
        {
            if (leftRock != null)
                _petCurrentLevelrockHolder.AddChild(leftRock);
            if (rightRock != null)
                _petNextLevelrockHolder.AddChild(rightRock);
        }

        public void SetLogo(WebImageNode logo)
        {
            if (logo == null)
                return;

            _logoHolder.AddChild(logo);
        }

        /// <summary>
        /// If either image is null neither is added, so the bar never gets a filler without its
        /// background or the reverse.
        /// </summary>
        public void SetProgressBarAssets(WebImageNode filler, WebImageNode background)
        {
            if (filler == null || background == null)
                return;

            _progressBgHolder.AddChild(background);
            _progressLineHolder.AddChild(filler);
        }

        /// <summary>
        /// Each slot gets its state event first and then its asset. A non-null asset sends On and
        /// is added as a child, while a null one sends Empty and adds nothing. For example, (image,
        /// null) leaves the current slot on with the image and the next slot empty.
        /// </summary>
        public void SetCharacterLevelAssets(WebImageNode currentLevelAsset, WebImageNode nextLevelAsset)
        {
            if (currentLevelAsset != null)
            {
                PetCurrentLevel_On();
                _petCurrentLevelpetCharacterHolder.AddChild(currentLevelAsset);
            }
            else
            {
                PetCurrentLevel_Empty();
            }

            if (nextLevelAsset != null)
            {
                PetNextLevel_On();
                _petNextLevelpetCharacterHolder.AddChild(nextLevelAsset);
            }
            else
            {
                PetNextLevel_Empty();
            }
        }

        /// <summary>
        /// Does the same state switching as SetCharacterLevelAssets but adds no children. The
        /// strings are only tested for null: each ternary picks one of two Action delegates, which
        /// is then invoked at once.
        /// </summary>
        public void SetPetLevelState(string currentLevelAsset, string nextLevelAsset)
        {
            (currentLevelAsset != null ? (System.Action) PetCurrentLevel_On : (System.Action) PetCurrentLevel_Empty)();
            (nextLevelAsset != null ? (System.Action) PetNextLevel_On : (System.Action) PetNextLevel_Empty)();
        }

        public void SetWheelIconUiControl(UiControl wheelIcon)
        {
            _wheelHolder.AddChild(wheelIcon);
        }

        /// <summary>
        /// The three level labels are set independently, with levelValue1, levelValue2 and
        /// levelValue3 backing the left, central and right columns.
        /// </summary>
        public void SetLeftColumnLevel(int level)
        {
            _levelValue1.TextRenderer.Number = level;
        }

        public void SetCentralColumnLevel(int level)
        {
            _levelValue2.TextRenderer.Number = level;
        }

        public void SetRightColumnLevel(int level)
        {
            _levelValue3.TextRenderer.Number = level;
        }

        /// <summary>
        /// Forwards the caller's string as given through PostStateMachineEvent. The
        /// SelectedColumns_ helpers below send the Column constants through StateMachine.SendEvent
        /// instead.
        /// </summary>
        public void SetHighlightedColumn(string state)
        {
            _selectedColumns.PostStateMachineEvent(state);
        }

        public void SetCurrentProgress(int currentProgress, int maxProgress)
        {
            // The cast to float happens before the division, so 3 of 10 gives 0.3 rather than the
            // integer result 0. A maxProgress of 0 yields infinity or NaN instead of throwing. The
            // label shows the raw pair, here "3/10".
            _progressBar.Numeric.Value = (float)currentProgress / maxProgress;
            _progressValue.TextRenderer.Text = $"{currentProgress}/{maxProgress}";
        }

        public void SetPetLevel(int currentPetLevel)
        {

        }

        /// <summary>
        /// Each of these wrappers sends one States constant to one node's state machine.
        /// </summary>
        public void PetCurrentLevel_On() => _petCurrentLevel.StateMachine.SendEvent(States.On);

        public void PetCurrentLevel_Empty() => _petCurrentLevel.StateMachine.SendEvent(States.Empty);

        public void PetNextLevel_On() => _petNextLevel.StateMachine.SendEvent(States.On);

        public void PetNextLevel_Empty() => _petNextLevel.StateMachine.SendEvent(States.Empty);

        public void SelectedColumns_Column1() => _selectedColumns.StateMachine.SendEvent(States.Column1);

        public void SelectedColumns_Column2() => _selectedColumns.StateMachine.SendEvent(States.Column2);

        public void SelectedColumns_Column3() => _selectedColumns.StateMachine.SendEvent(States.Column3);

        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent(States.Up);

        /// <summary>
        /// Parents are looked up before the children searched inside them. _petContainer,
        /// _itemHolder, _progressBar, _holder, _scrollBarVertical and the two pet-level nodes must
        /// therefore be assigned before the lines that use them. Both pet-level nodes contain
        /// children called "rockHolder" and "petCharacterHolder", and searching within each node
        /// keeps the current-level and next-level copies apart.
        /// </summary>
        protected override void InitializeComponents()
        {
            _backgroundHolder = _sceneObject.FindById<ControlNode>("backgroundHolder");
            _petContainer = _sceneObject.FindById<ControlNode>("petContainer");
            _selectedColumns = _sceneObject.FindById<ControlNode>("selectedColumns");
            _itemHolder = _sceneObject.FindById<ControlNode>("itemHolder");
            _levelValue3 = _sceneObject.FindById<BitmapTextNode>("levelValue3");
            _levelValue2 = _sceneObject.FindById<BitmapTextNode>("levelValue2");
            _levelValue1 = _sceneObject.FindById<BitmapTextNode>("levelValue1");
            _scrollBarVertical = _sceneObject.FindById<ControlNode>("ScrollBarVertical");
            _progressBar = _sceneObject.FindById<ProgressBarNode>("progressBar");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            _logoHolder = _sceneObject.FindById<LinearLayoutGroupNode>("logoHolder");
            _holder = _sceneObject.FindById<ControlNode>("holder");
            _petCurrentLevel = _petContainer.FindById<ControlNode>("petCurrentLevel");
            _petNextLevel = _petContainer.FindById<ControlNode>("petNextLevel");
            _itemsHolder = _itemHolder.FindById<LinearLayoutGroupNode>("itemsHolder");
            _progressBgHolder = _progressBar.FindById<ContainerNode>("progressBgHolder");
            _progressLineHolder = _progressBar.FindById<ContainerNode>("progressLineHolder");
            _wheelHolder = _progressBar.FindById<ContainerNode>("wheelHolder");
            _progressValue = _progressBar.FindById<BitmapTextNode>("progressValue");
            _eliteIconHolder = _holder.FindById<ControlNode>("eliteIconHolder");
            // FindAllById returns every matching node, hence the read-only collection rather than
            // a single node.
            _scrollBarVerticalScrollBarContainer = _scrollBarVertical.FindAllById<ControlNode>("ScrollBarContainer");
            _scrollBar = _sceneObject.FindById<NinePatchScrollBarNode>("ScrollBar");
            _petCurrentLevelrockHolder = _petCurrentLevel.FindById<ContainerNode>("rockHolder");
            _petNextLevelrockHolder = _petNextLevel.FindById<ContainerNode>("rockHolder");
            _petCurrentLevelpetCharacterHolder = _petCurrentLevel.FindById<ContainerNode>("petCharacterHolder");
            _petNextLevelpetCharacterHolder = _petNextLevel.FindById<ContainerNode>("petCharacterHolder");
            // The base call runs only after every field here has been assigned.
            base.InitializeComponents();
        }

        protected ControlNode _backgroundHolder;
        protected ControlNode _petContainer;
        protected ControlNode _selectedColumns;
        protected ControlNode _itemHolder;
        protected BitmapTextNode _levelValue3;
        protected BitmapTextNode _levelValue2;
        protected BitmapTextNode _levelValue1;
        protected ControlNode _scrollBarVertical;
        protected ProgressBarNode _progressBar;
        protected ButtonNode _closeBtn;
        protected LinearLayoutGroupNode _logoHolder;
        protected ControlNode _holder;
        protected ControlNode _petCurrentLevel;
        protected ControlNode _petNextLevel;
        protected LinearLayoutGroupNode _itemsHolder;
        protected ContainerNode _progressBgHolder;
        protected ContainerNode _progressLineHolder;
        protected ContainerNode _wheelHolder;
        protected BitmapTextNode _progressValue;
        protected ControlNode _eliteIconHolder;
        protected IReadOnlyCollection<ControlNode> _scrollBarVerticalScrollBarContainer;
        protected NinePatchScrollBarNode _scrollBar;
        protected ContainerNode _petCurrentLevelrockHolder;
        protected ContainerNode _petNextLevelrockHolder;
        protected ContainerNode _petCurrentLevelpetCharacterHolder;
        protected ContainerNode _petNextLevelpetCharacterHolder;
    }
}
