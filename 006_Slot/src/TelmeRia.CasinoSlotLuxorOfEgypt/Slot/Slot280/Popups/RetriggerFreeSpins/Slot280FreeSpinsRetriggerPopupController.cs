/*
 * Shows the popup for extra free spins awarded during a round. The controller creates
 * Slot280RetriggerFreeSpinsPopup with the current stage's token. It writes the DTO's current free
 * spin count into every freespin_text node and switches the page to freespins_add. OnStart then
 * shows the popup modally and completes once it closes. The popup closes by itself after three
 * seconds and ignores touches. It loads the same scene file as the start free spins popup.
 */
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using static TelmeRia.Shared.Utils;
using Monosyne;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.Common.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace TelmeRia.Slot.Slot.Slot280.Popups.RetriggerFreeSpins
{
    internal class Slot280FreeSpinsRetriggerPopupController : ControllerWithResultBase
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly StartFreeSpinsPopupDto _startFreeSpinDto;
        private Slot280RetriggerFreeSpinsPopup _popup;

        public Slot280FreeSpinsRetriggerPopupController(
            ISlotUiControlFactory slotUiControlFactory, 
            IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            _startFreeSpinDto = startFreeSpinDto;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // A cancelled stage aborts creation; the exception is swallowed below and _popup
                // stays null.
                CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;
                _popup =
                    await _slotUiControlFactory.CreateAndInitializeAsync<Slot280RetriggerFreeSpinsPopup>(token);

                _popup.ThrowCanceledIfNull();
                
                // The count shown is CurrentFreeSpinsCount, not a separate added-spins value.
                _popup.SetFreeSpinCount(_startFreeSpinDto.CurrentFreeSpinsCount);
                // No mode event is sent by this controller, so _mode stays in whatever state the
                // scene gives it.
                _popup.SetPopupShowState(); 
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// This awaits the modal close and then completes; with no popup it completes immediately,
        /// and being async void it is not awaited by its caller.
        /// </summary>
        protected override async void OnStart()
        {
            if (_popup != null)
            {
                IStage stage = _stageHolder.CurrentStage;
                await stage.Screen
                    .ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
            }

            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The null check covers setups that ended by cancellation before a popup existed.
            _popup?.Dispose();
        }
    }
    
    /// <summary>
    /// This shares the scene file with Slot280StartFreeSpinsPopup, so the ids page, start_button,
    /// mode and freespin_text serve both classes.
    /// </summary>
    [SceneResource("game280/slot/popups/start_freespins/scene.object", AsyncStates.Default)]
    public class Slot280RetriggerFreeSpinsPopup : AutoClosePopupV3Layout<Unit>
    {
        /// <summary>
        /// The methods below send these names as literal strings, so any rename must be made in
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

        /// <summary>
        /// Closes automatically 3 seconds after showing; because IsCloseByTouch is false, tapping
        /// does not close it early.
        /// </summary>
        protected override TimeSpan AutoCloseTime => TimeSpan.FromSeconds(3);
        protected override bool IsCloseByTouch => false;

        public Slot280RetriggerFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }
        
        public void SetPopupShowState() => Page_FreespinsAdd();
        
        /// <summary>
        /// Sets every collected text node to the same value, for example 5 becomes "5" on each one;
        /// if no nodes were found, nothing changes.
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
        protected override void InitializeComponents()
        {
            _page = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("page");
            _start_button = _page.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("start_button");
            _mode = _page.FindById<Monosyne.Scene.V3.ControlNode>("mode");
            // FindAllById gathers every freespin_text node under _page, so the count appears on
            // each copy in the scene.
            _pagefreespin_text = _page.FindAllById<Monosyne.Scene.V3.BitmapTextNode>("freespin_text");
            base.InitializeComponents();
        }
    }
}
