/*
 * Binds the custom cheat panel scene to code and drives its parts through their state machines.
 * InitializeComponents resolves each node by id once, descending from the scene root into the
 * menu, icons placeholder and navigation containers, and the other members rely on the fields it
 * assigns. Each Name_Event method sends one event string synchronously to that node's state
 * machine, and the States constants repeat those strings. The two checkboxes, the no-icon node and
 * the two icon containers are exposed so callers can wire and fill them.
 */
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.Common.Widgets;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace Slots.Common.SlotUi.Footer.Cheats
{
    [SceneResource("SlotCheatPanel/CustomCheat/scene.object", AsyncStates.No)]
    public class CheatPanelUiControl : UiControl
    {
        protected CheckBoxNode _current_cheat_btn;
        protected CheckBoxNode _all_icons_btn;
        protected ControlNode _menu;
        protected ControlNode _iconsPlaceholder;
        protected ControlNode _cheatsPanel;
        protected ControlNode _navigationContorls;
        protected ControlNode _no_icon;
        protected ButtonNode _minusMoreBtn;
        protected ButtonNode _plusMoreBtn;
        protected ButtonNode _minusOneBtn;
        protected ButtonNode _plusOneBtn;
        protected BitmapTextNode _indicatorTxt;
        protected ButtonNode _startStopBtn;
        protected ContainerNode _cheat_holder;
        protected ContainerNode _icons_holder;
        protected ButtonNode _addBtn;
        protected ButtonNode _removeBtn;
        protected ButtonNode _spinsBtn;
        protected BitmapTextNode _minusMoreBtnCountTxt;
        protected BitmapTextNode _plusMoreBtnCountTxt;
        protected BitmapTextNode _minusOneBtnCountTxt;
        protected BitmapTextNode _plusOneBtnCountTxt;

        /// <summary>
        /// Only these five nodes are public; the rest stay protected and are reachable from
        /// subclasses.
        /// </summary>
        public CheckBoxNode AllIconsButton => _all_icons_btn;

        public CheckBoxNode CurrentCheatButton => _current_cheat_btn;

        public ControlNode NoIcon => _no_icon;

        public ContainerNode IconsHolder => _icons_holder;

        public ContainerNode CheatHolder => _cheat_holder;

        public CheatPanelUiControl(AbstractNode rootSceneObject)
          : base(rootSceneObject)
        {
        }

        public void CurrentCheatBtn_Up()
        {
            _current_cheat_btn.StateMachine.SendEvent("up");
        }

        public void AllIconsBtn_Up()
        {
            _all_icons_btn.StateMachine.SendEvent("up");
        }

        public void Menu_Empty()
        {
            _menu.StateMachine.SendEvent("empty");
        }

        public void Menu_Show()
        {
            _menu.StateMachine.SendEvent("show");
        }

        public void Menu_Hide()
        {
            _menu.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// Each of the four stepper buttons takes up or dis, and each method changes that one
        /// button's state machine only.
        /// </summary>
        public void MinusMoreBtn_Up()
        {
            _minusMoreBtn.StateMachine.SendEvent("up");
        }

        public void MinusMoreBtn_Dis()
        {
            _minusMoreBtn.StateMachine.SendEvent("dis");
        }

        public void PlusMoreBtn_Up()
        {
            _plusMoreBtn.StateMachine.SendEvent("up");
        }

        public void PlusMoreBtn_Dis()
        {
            _plusMoreBtn.StateMachine.SendEvent("dis");
        }

        public void MinusOneBtn_Up()
        {
            _minusOneBtn.StateMachine.SendEvent("up");
        }

        public void MinusOneBtn_Dis()
        {
            _minusOneBtn.StateMachine.SendEvent("dis");
        }

        public void PlusOneBtn_Up()
        {
            _plusOneBtn.StateMachine.SendEvent("up");
        }

        public void PlusOneBtn_Dis()
        {
            _plusOneBtn.StateMachine.SendEvent("dis");
        }

        public void StartStopBtn_Up()
        {
            _startStopBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// A second up event for the same button; what it shows is set by the scene's state
        /// machine, not here.
        /// </summary>
        public void StartStopBtn_Up2()
        {
            _startStopBtn.StateMachine.SendEvent("up2");
        }

        /// <summary>
        /// Switches the icons placeholder between its current_cheat and all_icons events; the
        /// matching checkboxes are driven separately through CurrentCheatBtn_Up and AllIconsBtn_Up.
        /// </summary>
        public void IconsPlaceholder_CurrentCheat()
        {
            _iconsPlaceholder.StateMachine.SendEvent("current_cheat");
        }

        public void IconsPlaceholder_AllIcons()
        {
            _iconsPlaceholder.StateMachine.SendEvent("all_icons");
        }

        public void AddBtn_Up()
        {
            _addBtn.StateMachine.SendEvent("up");
        }

        public void AddBtn_Dis()
        {
            _addBtn.StateMachine.SendEvent("dis");
        }

        public void RemoveBtn_Up()
        {
            _removeBtn.StateMachine.SendEvent("up");
        }

        public void RemoveBtn_Dis()
        {
            _removeBtn.StateMachine.SendEvent("dis");
        }

        public void SpinsBtn_Up()
        {
            _spinsBtn.StateMachine.SendEvent("up");
        }

        public void SpinsBtn_Dis()
        {
            _spinsBtn.StateMachine.SendEvent("dis");
        }

        
        /// <summary>
        /// Root-level nodes are resolved first because later lookups search inside them; moving a
        /// child lookup above its parent's would call FindById on a null field.
        /// </summary>
        protected override void InitializeComponents()
        {
            _current_cheat_btn = _sceneObject.FindById<CheckBoxNode>("current_cheat_btn");
            _all_icons_btn = _sceneObject.FindById<CheckBoxNode>("all_icons_btn");
            _menu = _sceneObject.FindById<ControlNode>("Menu");
            _iconsPlaceholder = _sceneObject.FindById<ControlNode>("iconsPlaceholder");
            _cheatsPanel = _sceneObject.FindById<ControlNode>("cheatsPanel");
            _navigationContorls = _sceneObject.FindById<ControlNode>("navigationContorls");
            _no_icon = _sceneObject.FindById<ControlNode>("no_icon");
            // These searches are scoped to the menu node, so these ids need only be unique within
            // it.
            _minusMoreBtn = _menu.FindById<ButtonNode>("MinusMoreBtn");
            _plusMoreBtn = _menu.FindById<ButtonNode>("PlusMoreBtn");
            _minusOneBtn = _menu.FindById<ButtonNode>("MinusOneBtn");
            _plusOneBtn = _menu.FindById<ButtonNode>("PlusOneBtn");
            _indicatorTxt = _menu.FindById<BitmapTextNode>("IndicatorTxt");
            _startStopBtn = _menu.FindById<ButtonNode>("StartStopBtn");
            // Both holders are looked up inside the icons placeholder rather than the whole scene.
            _cheat_holder = _iconsPlaceholder.FindById<ContainerNode>("cheat_holder");
            _icons_holder = _iconsPlaceholder.FindById<ContainerNode>("icons_holder");
            _addBtn = _navigationContorls.FindById<ButtonNode>("AddBtn");
            _removeBtn = _navigationContorls.FindById<ButtonNode>("RemoveBtn");
            _spinsBtn = _navigationContorls.FindById<ButtonNode>("SpinsBtn");
            // All four stepper buttons contain a child with the same id CountTxt, so each lookup
            // is scoped to its own button to reach the right text node.
            _minusMoreBtnCountTxt = _minusMoreBtn.FindById<BitmapTextNode>("CountTxt");
            _plusMoreBtnCountTxt = _plusMoreBtn.FindById<BitmapTextNode>("CountTxt");
            _minusOneBtnCountTxt = _minusOneBtn.FindById<BitmapTextNode>("CountTxt");
            _plusOneBtnCountTxt = _plusOneBtn.FindById<BitmapTextNode>("CountTxt");
            base.InitializeComponents();
        }

        /// <summary>
        /// Event names for the state machines above; the methods pass the same strings as literals,
        /// so renaming an event means editing both places.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Dis = "dis";
            public const string Up2 = "up2";
            public const string CurrentCheat = "current_cheat";
            public const string AllIcons = "all_icons";
        }
    }
}
