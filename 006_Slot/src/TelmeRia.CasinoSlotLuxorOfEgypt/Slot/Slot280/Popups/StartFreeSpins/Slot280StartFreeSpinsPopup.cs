/*
 * Defines the start free spins popup and its super variant. The base popup binds its scene nodes,
 * writes the spin count into each freespin_text node, selects the freespins page and picks a
 * game_1 to game_4 mode from the free spin mode. The super subclass overrides only SetMode,
 * sending super_1 to super_4 instead. Slot280SuperFreeSpinsStartPopupController overrides only
 * CreatePopupAsync so that it builds the super popup. Because SetMode is virtual, any SetMode call
 * on the returned popup reaches the super override even though the popup is typed as the base
 * class.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using static TelmeRia.Shared.Utils;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.Common.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.Popups.StartFreeSpins
{
    /// <summary>
    /// The retrigger popup uses this same scene file, so changing node ids here affects both
    /// classes.
    /// </summary>
    [SceneResource("game280/slot/popups/start_freespins/scene.object", AsyncStates.Default)]
    public class Slot280StartFreeSpinsPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// These names are repeated as literal strings in the methods below; a rename must change
        /// both places.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Freespins = "freespins";
            public const string FreespinsAdd = "freespins_add";
            public const string Up = "up";
            public const string Game1 = "game_1";
            public const string Game2 = "game_2";
            public const string Game3 = "game_3";
            public const string Game4 = "game_4";
            public const string Super1 = "super_1";
            public const string Super2 = "super_2";
            public const string Super3 = "super_3";
            public const string Super4 = "super_4";
        }
        
        
#pragma warning disable 0169
#pragma warning disable 0649
        protected ControlNode _page;
        protected ButtonNode _start_button;
        protected ControlNode _mode;
        protected IReadOnlyCollection<BitmapTextNode> _pagefreespin_text;
#pragma warning restore 0169
#pragma warning restore 0649
        
        public Slot280StartFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Selects the freespins page, while the retrigger popup selects freespins_add on the same
        /// scene.
        /// </summary>
        public void SetPopupShowState() => Page_Freespins();
        
        /// <summary>
        /// This is virtual so the super subclass can swap in its own mode events; modes other than
        /// the four free spin modes send no event.
        /// </summary>
        public virtual void SetMode(Slot280GameMode mode)
        {
            switch (mode)
            {
                case Slot280GameMode.FreeSpinsMode1:
                    Mode_Game1();
                    break;
                case Slot280GameMode.FreeSpinsMode2:
                    Mode_Game2();
                    break;
                case Slot280GameMode.FreeSpinsMode3:
                    Mode_Game3();
                    break;
                case Slot280GameMode.FreeSpinsMode4:
                    Mode_Game4();
                    break;
            }
        }
        
        /// <summary>
        /// Writes the plain integer text, for example 10 becomes "10", into every collected node;
        /// if the collection is empty, nothing is written.
        /// </summary>
        public void SetFreeSpinCount(int count) => _pagefreespin_text.ForEach(x => x.TextRenderer.Text = count.ToString());
        
        public void Page_Default()
        {
            _page.StateMachine.SendEvent("default");
        }
        public void Page_Freespins()
        {
            _page.StateMachine.SendEvent("freespins");
        }
        public void Page_FreespinsAdd()
        {
            _page.StateMachine.SendEvent("freespins_add");
        }
        public void StartButton_Up()
        {
            _start_button.StateMachine.SendEvent("up");
        }
        public void Mode_Game1()
        {
            _mode.StateMachine.SendEvent("game_1");
        }
        public void Mode_Game2()
        {
            _mode.StateMachine.SendEvent("game_2");
        }
        public void Mode_Game3()
        {
            _mode.StateMachine.SendEvent("game_3");
        }
        public void Mode_Game4()
        {
            _mode.StateMachine.SendEvent("game_4");
        }
        public void Mode_Super1()
        {
            _mode.StateMachine.SendEvent("super_1");
        }
        public void Mode_Super2()
        {
            _mode.StateMachine.SendEvent("super_2");
        }
        public void Mode_Super3()
        {
            _mode.StateMachine.SendEvent("super_3");
        }
        public void Mode_Super4()
        {
            _mode.StateMachine.SendEvent("super_4");
        }
        /// <summary>
        /// The child nodes are searched under _page, so _page must be assigned first, and the base
        /// initialization runs only after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _page = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("page");
            _start_button = _page.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("start_button");
            _mode = _page.FindById<Monosyne.Scene.V3.ControlNode>("mode");
            _pagefreespin_text = _page.FindAllById<Monosyne.Scene.V3.BitmapTextNode>("freespin_text");
            base.InitializeComponents();
        }
    }
    
    /// <summary>
    /// Inherits all nodes, page logic and count handling; only the mode events differ from the base
    /// popup.
    /// </summary>
    public class Slot280StartSuperFreeSpinsPopup : Slot280StartFreeSpinsPopup
    {
        public Slot280StartSuperFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }
        
        /// <summary>
        /// Maps each free spin mode to its super event, for example FreeSpinsMode3 sends super_3
        /// where the base sends game_3; other modes still send nothing.
        /// </summary>
        public override void SetMode(Slot280GameMode mode)
        {
            switch (mode)
            {
                case Slot280GameMode.FreeSpinsMode1:
                    Mode_Super1();
                    break;
                case Slot280GameMode.FreeSpinsMode2:
                    Mode_Super2();
                    break;
                case Slot280GameMode.FreeSpinsMode3:
                    Mode_Super3();
                    break;
                case Slot280GameMode.FreeSpinsMode4:
                    Mode_Super4();
                    break;
            }
        }
    }

    /// <summary>
    /// Differs from its base controller only in the popup type it creates; it takes the same
    /// Slot280StartFreeSpinDto.
    /// </summary>
    internal class Slot280SuperFreeSpinsStartPopupController : Slot280FreeSpinsStartPopupController
    {
        public Slot280SuperFreeSpinsStartPopupController(
            ISlotUiControlFactory slotUiControlFactory, 
            IStageHolder stageHolder,
            Slot280StartFreeSpinDto freeSpinDto)
            : base(slotUiControlFactory, stageHolder, freeSpinDto)
        {
        }

        /// <summary>
        /// Creates and initializes the super popup with the given token and returns it as the base
        /// popup type, so later SetMode calls dispatch to the super mapping.
        /// </summary>
        protected override async Task<Slot280StartFreeSpinsPopup> CreatePopupAsync(CancellationToken token)
        {
            return await _slotUiControlFactory.CreateAndInitializeAsync<Slot280StartSuperFreeSpinsPopup>(token);
        }
    }
}
