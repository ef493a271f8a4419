/*
 * Shows the popup that ends a free spin round. The controller creates the popup in
 * OnInitializeAsync using the current stage's cancellation token. It then fills in the spin count,
 * the win amount and the mode, and picks the super-win, win or lose page from the DTO. OnStart
 * shows the popup modally and completes once it closes, and OnDispose releases it. If creation is
 * cancelled, _popup stays null and OnStart completes at once without showing anything. The popup
 * binds its scene nodes by id in InitializeComponents and changes its look by sending named events
 * to those nodes' state machines.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.Popups.StartFreeSpins;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.Common.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using System;
using System.Threading;
using System.Threading.Tasks;
using static TelmeRia.Shared.Utils;
using Monosyne.Components;
using Slots.Common.Controllers;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using Unit = Monosyne.Unit;

namespace TelmeRia.Slot.Slot.Slot280.Popups.EndFreeSpins
{
    /// <summary>
    /// The node ids looked up in InitializeComponents must exist in this scene file.
    /// </summary>
    [SceneResource("game280/slot/popups/freespins/scene.object", AsyncStates.Default)]
    public class Slot280EndFreeSpinsPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// These are the event names the node state machines accept. The methods below send the
        /// same strings as literals, not these constants, so renaming an event means changing both
        /// places.
        /// </summary>
        public static class States
        {
            public const string Win = "win";
            public const string SuperWin = "super_win";
            public const string Lose = "lose";
            public const string Up = "up";
            public const string Game1 = "game_1";
            public const string Game2 = "game_2";
            public const string Game3 = "game_3";
            public const string Game4 = "game_4";
        }
        
        
#pragma warning disable 0169
#pragma warning disable 0649
        protected ControlNode _page;
        protected ButtonNode _back_button;
        protected BitmapTextNode _spinsWin_text;
        protected BitmapTextNode _totalwin_text;
        protected ControlNode _mode;
#pragma warning restore 0169
#pragma warning restore 0649
        
        public Slot280EndFreeSpinsPopup(ContainerNode node) : base(node)
        { }
        
        /// <summary>
        /// Only the four free spin modes send a mode event; any other mode sends nothing and leaves
        /// _mode in its current state.
        /// </summary>
        public void SetMode(Slot280GameMode mode)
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
        
        public void SetFreeSpinCount(int count) => _spinsWin_text.TextRenderer.Text = count.ToString();
        /// <summary>
        /// Positive amounts are formatted with ToCommaSeparatedString; zero and negative amounts
        /// both show "0".
        /// </summary>
        public void SetWinAmount(double amount) => _totalwin_text.TextRenderer.Text = amount > 0 ? amount.ToCommaSeparatedString() : "0";
        
        public void ShowWinState() => Page_Win();
        public void ShowSuperWinState() => Page_SuperWin();
        public void ShowLoseState() => Page_Lose();
        
        public void Page_Win()
        {
            _page.StateMachine.SendEvent("win");
        }
        public void Page_SuperWin()
        {
            _page.StateMachine.SendEvent("super_win");
        }
        public void Page_Lose()
        {
            _page.StateMachine.SendEvent("lose");
        }
        public void BackButton_Up()
        {
            _back_button.StateMachine.SendEvent("up");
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
        /// <summary>
        /// The button, text and mode nodes are searched under _page, so _page must be found first;
        /// the base call runs only after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _page = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("page");
            _back_button = _page.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("back_button");
            _spinsWin_text = _page.FindById<Monosyne.Scene.V3.BitmapTextNode>("spinsWin_text");
            _totalwin_text = _page.FindById<Monosyne.Scene.V3.BitmapTextNode>("totalwin_text");
            _mode = _page.FindById<Monosyne.Scene.V3.ControlNode>("mode");
            base.InitializeComponents();
        }
    }
    
    internal class Slot280FreeSpinsEndPopupController : ControllerWithResultBase
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly Slot280EndFreeSpinDto _freeSpinDto;
        private Slot280EndFreeSpinsPopup _popup;

        public Slot280FreeSpinsEndPopupController(
            ISlotUiControlFactory slotUiControlFactory, 
            IStageHolder stageHolder,
            Slot280EndFreeSpinDto freeSpinDto)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            _freeSpinDto = freeSpinDto;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // Taking the token from the current stage means leaving the stage cancels popup
                // creation.
                CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;
                _popup =
                    await _slotUiControlFactory.CreateAndInitializeAsync<Slot280EndFreeSpinsPopup>(token);

                // Setup continues only with a popup; an OperationCanceledException raised here or
                // by the await is swallowed below, leaving _popup as it was.
                _popup.ThrowCanceledIfNull();
                
                _popup.SetFreeSpinCount(_freeSpinDto.TotalFreeSpinsCount);
                _popup.SetWinAmount(_freeSpinDto.FreeSpinsWinAmount);
                _popup.SetMode(_freeSpinDto.Mode);
                
                // The super-win page needs both a positive win and the super flag. For example, a
                // win of 250 with the flag shows super_win, 250 without it shows win, and 0 shows
                // lose whatever the flag.
                if (_freeSpinDto.FreeSpinsWinAmount > 0 && _freeSpinDto.IsSuperFreeSpins)
                {
                    _popup.ShowSuperWinState();
                }
                else if (_freeSpinDto.FreeSpinsWinAmount > 0)
                {
                    _popup.ShowWinState();
                }
                else
                {
                    _popup.ShowLoseState();
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// The method is async void, so the controller's caller is not awaiting this work;
        /// completion is signalled only through Complete.
        /// </summary>
        protected override async void OnStart()
        {
            if (_popup != null)
            {
                IStage stage = _stageHolder.CurrentStage;
                await stage.Screen
                    .ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
            }

            // This runs after the modal closes, or right away when setup produced no popup, so the
            // controller finishes in both cases.
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The null check covers setups that were cancelled before a popup was created.
            _popup?.Dispose();
        }
    }
}
