/*
 * Plays the mini-slot side of a bonus: the start logo, win and jackpot sequences, the jackpot
 * popup, and the darkness overlay shown between the start and completion events. The switcher
 * creates the mini-slot scene through LoadMiniSlot and releases it through DisposeMiniSlot, and
 * every sequence that touches the scene depends on that call order. Win sequences run the left
 * line blink alongside a counting sound timed to the digit animation. The start and completion
 * handlers also send the bonus and respin events.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using TelmeRia.Core.Sounds;
using TelmeRia.Minigame;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Slot.Slot118;
using TelmeRia.Slot.Slot.Slot118.Events;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Finite.TimeActions;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot150
{
    internal class Slot150MiniSlotAnimatorComponent : ListenerSlotComponent,
        IListener<Slot118Events.MiniSlotsCompleted>,
        IListener<Slot118Events.MiniSlotsStarted>
    {
        private const string LeftLineAnimationName = "line_1";
        private const string SlotPopupsMiniSlotSceneObject = "slot/popups/mini-slot/scene.object";

        /// <summary>
        /// Milliseconds to wait after the start event before the darkness overlay is shown.
        /// </summary>
        private const int ShowDarknessDelay = 400;

        private ControlNode _leftLineAnimation;
        private SlotPopupController _createJackpotPopupComponent;
        private Slot150MiniSlotScene _miniSlotScene;

        public override void Initialize()
        {
            // One popup controller is created per initialization and reused for every jackpot
            // popup.
            _createJackpotPopupComponent = new SlotPopupController(MachineEnvironment.EventAggregator);

            // Stays null if no node named line_1 exists; GetLineBlinkAction then yields an empty
            // action.
            _leftLineAnimation = MachineEnvironment.SlotScene.BfSearch<ControlNode>(LeftLineAnimationName);
        }

        public virtual AbstractIntervalAction GetStartMiniSlotAnimation(int miniSlotIndex)
        {
            // Index 0 and below means no mini slot is active, so nothing plays.
            if (miniSlotIndex - 1 < 0)
            {
                return new EmptyIntervalAction();
            }

            return new SeriesAction(
                new FuncIntervalAction(() =>
                {
                    // The sound is looked up by mini-slot index, so mini slot 3 plays logo_win_3;
                    // the scene is only read when the action runs, which lets the switcher queue
                    // this before LoadMiniSlot has run.
                    MachineEnvironment.SoundsScene.BfSearch<AbstractNode>($"logo_win_{miniSlotIndex}").ExtractSound().Play();
                    _miniSlotScene.ShowAnimatedLogo();
                })
            );
        }

        public AbstractIntervalAction GetMiniSlotWinningAction(int miniSlotIndex, AbstractIntervalAction lineAction,
            int activeEngineIndex, long winAmount, MiniSlotWinType winType)
        {
            // Zone 0 and the engine at index 0 both mean the main game, so its own line action is
            // passed through unchanged.
            if (miniSlotIndex - 1 < 0 || activeEngineIndex == 0)
            {
                return lineAction;
            }

            switch (winType)
            {
                case MiniSlotWinType.Jackpot:
                    // GetJackpotAnimation reads the mini-slot scene while building the sequence,
                    // so LoadMiniSlot must already have run when a jackpot win is requested.
                    return GetJackpotAnimation(miniSlotIndex, winAmount);
                case MiniSlotWinType.None:
                    return new EmptyIntervalAction();
            }

            // The null-conditional Play below means a missing ms_win node does not stop the
            // sequence.
            var miniSlotWinSound = MachineEnvironment.SoundsScene.BfSearch<AbstractNode>("ms_win").ExtractSound();

            // All four branches start together; the win sound fires once the digit animation
            // duration has passed, when the counting sound stops.
            return new ParallelInterval(
                GetLineBlinkAction(),
                GetCountingSoundAction(),
                new FuncIntervalAction(() =>
                {
                    _miniSlotScene.ShowWinLogo(winAmount, winType);
                }),
                new SeriesAction(
                    new EmptyIntervalAction(Slot118MiniSlotScene.DigitAnimationDuration),
                    new FuncIntervalAction(() =>
                    {
                        miniSlotWinSound?.Play();
                    })
                )
            );
        }

        protected AbstractIntervalAction GetJackpotAnimation(int miniSlotIndex, long jackpotAmount)
        {
            var sound = MachineEnvironment.SoundsScene.BfSearch<AbstractNode>("ms_win_jp").ExtractSound();
            // The jackpot sound starts only after the blink and counting finish, and it keeps
            // playing through the scene's jackpot action and the popup until the final step stops
            // it.
            return new SeriesAction(
                new ParallelInterval(
                    GetLineBlinkAction(),
                    GetCountingSoundAction()
                ),
                new FuncIntervalAction(() => { sound.Play(); }),
                _miniSlotScene.GetJackpotAction(),
                new SequenceInterval(
                    new FuncIntervalAction(async () => await ShowPopup(jackpotAmount)),
                    new FuncIntervalAction(() =>
                    {
                        sound.Stop();
                    })
                )
            );
        }

        private AbstractIntervalAction GetCountingSoundAction()
        {
            var sound = MachineEnvironment.SoundsScene.BfSearch<AbstractNode>("mini_slot_win").ExtractSound();
            // Plays for exactly the digit animation duration, so the counting sound ends together
            // with the win amount count-up.
            return new SeriesAction(
                new FuncIntervalAction(() => { sound.Play(); }),
                new EmptyIntervalAction(Slot118MiniSlotScene.DigitAnimationDuration),
                new FuncIntervalAction(() => { sound.Stop(); })
            );
        }

        protected AbstractIntervalAction GetLineBlinkAction()
        {
            if (_leftLineAnimation == null)
            {
                return new EmptyIntervalAction();
            }

            // Posts "on" to the line node's state machine and waits for it.
            return _leftLineAnimation.PostStateMachineEventAndWait("on");
        }

        private async Task ShowPopup(long winAmount)
        {
            // Builds the popup from the mini-slot scene object, sets the amount, then shows it
            // through the shared controller.
            var jackpotPopup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<InnerJackpotPopupWithSkipV3>(SlotPopupsMiniSlotSceneObject);
            jackpotPopup.SetWin(winAmount);
            await _createJackpotPopupComponent.ShowAsyncV3(jackpotPopup);
        }

        public override void Unload(LoadContext context)
        {
            // Clearing the node makes later blink requests return an empty action.
            _leftLineAnimation = null;
            base.Unload(context);
        }

        /// <summary>
        /// Both hooks return zero-length actions, so the switcher's expand and collapse sequences
        /// go straight to their next steps.
        /// </summary>
        public AbstractIntervalAction GetSingleMiniSlotOpeningAction(int gameZone)
        {
            return new EmptyIntervalAction();
        }

        public AbstractIntervalAction GetSingleMiniSlotClosedAction(int gameZone)
        {
            return new EmptyIntervalAction();
        }

        #region Implementation of IListener<Slot118Events.MiniSlotsStarted>

        /// <summary>
        /// The handler is async void: the bonus event goes out at once, and the overlay appears
        /// about 400 ms later without the caller waiting for it.
        /// </summary>
        public async void Handle(Slot118Events.MiniSlotsStarted message)
        {
            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.BonusInResult>();
            await Task.Delay(ShowDarknessDelay);

            MachineEnvironment.SlotScene.FindById("darkness").PostStateMachineEvent("show");
        }

        #endregion

        #region Implementation of IListener<Slot118Events.MiniSlotsCompleted>

        public void Handle(Slot118Events.MiniSlotsCompleted message)
        {
            // Resets the overlay shown at start, then announces the end of the bonus and of the
            // respin.
            MachineEnvironment.SlotScene.FindById("darkness").PostStateMachineEvent("default");
            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.BonusFinished>();
            MachineEnvironment.EventAggregator.SendMessage<Events.RespinEvents.End>();
        }

        #endregion

        public virtual void LoadMiniSlot(int gameZone)
        {
            // A new scene object is created on each call and replaces the current reference.
            _miniSlotScene = new Slot150MiniSlotScene(gameZone, MachineEnvironment.ResourceFactory);
            _miniSlotScene.Initialize(MachineEnvironment.SlotScene);
        }

        public void DisposeMiniSlot(int minislotIndex = 0)
        {
            // The null check makes repeated disposal harmless, including the call from Dispose
            // after the switcher has already disposed the scene.
            if (_miniSlotScene == null)
            {
                return;
            }

            _miniSlotScene.Dispose(minislotIndex);
            _miniSlotScene = null;
        }

        public override void Dispose()
        {
            DisposeMiniSlot();
            base.Dispose();
        }
    }
}
