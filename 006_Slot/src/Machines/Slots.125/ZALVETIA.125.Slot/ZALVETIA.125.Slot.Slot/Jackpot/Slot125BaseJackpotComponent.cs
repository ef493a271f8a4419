/*
 * Builds the shared jackpot panel for this slot. Initialize finds the jackpot holder in the slot
 * scene and binds each panel item to its scene node and a digit-rolling counter. It also wires the
 * two free-spins panel buttons and subscribes to state-machine and scene events. Derived classes
 * fill in the virtual handlers for game start, spin request, free-spins end and panel clicks, and
 * drive the counters through the three activators. Unsubscribe removes the same four handlers that
 * Initialize adds, so the two must change together.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.ShiftedCounter;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot125.Jackpot
{
    internal class Slot125BaseJackpotComponent : ListenerSlotComponent
    {
        private const string JackpotStartBonusId = "jackpot_start_bonus";
        private const string ButtonFreeSpinsFirstId = "btn_fs_1";
        private const string ButtonFreeSpinsSecondId = "btn_fs_2";

        /// <summary>
        /// Number of bitmap text cells cloned from the sample into each counter holder for its
        /// LineCells.
        /// </summary>
        protected const int JackpotDigitsBufferSize = 50;

        protected readonly IJackpotConfig JackpotConfig;
        protected readonly IGameStateMachine<SpinResponse> StateMachine;
        protected readonly Slot125JackpotPanelItem[] JackpotItems;

        /// <summary>
        /// Shared free-spins detector; derived code asks it whether the current spin belongs to
        /// free spins.
        /// </summary>
        protected readonly IActivityEngineDetector FreeSpinDetector = new FreeSpinsActivityEngineDetector();

        /// <summary>
        /// Runs the jackpot counting animation; OnActiveChanged pauses it while the game scene is
        /// inactive.
        /// </summary>
        protected ActionActivator ActionActivator;
        protected ActionActivator BlinkActionActivator;
        /// <summary>
        /// Runs the panel slide animations; unlike the other two activators, OnActiveChanged does
        /// not pause it.
        /// </summary>
        protected ActionActivator JpPanelActionActivator;

        /// <summary>
        /// Whether the panel is slid down and shown; it starts true and the panel slide code
        /// toggles it.
        /// </summary>
        protected bool IsJackpotPanelVisible = true;

        protected ControlNode JackpotHolder;
        protected ControlNode BonusBlink;

        private SoundPlayerNode _winSound;

        protected virtual string JackpotsHolderName => "jackpot";

        /// <summary>
        /// Total bet seen at the last bet change; new bets are compared against it so unchanged
        /// ones are skipped.
        /// </summary>
        protected long LastTotalBet;
        protected int InitialFreeSpinsCount;

        public Slot125BaseJackpotComponent(IList<int> jackpotProgressiveIds, IJackpotConfig slotConfig, IGameStateMachine<SpinResponse> stateMachine)
        {
            JackpotConfig = slotConfig;
            StateMachine = stateMachine;
            JackpotItems = jackpotProgressiveIds.Select(id => new Slot125JackpotPanelItem(id)).ToArray();
        }

        public override void Initialize()
        {
            base.Initialize();

            // The count activator starts with an empty action, so it holds an action before the
            // first count animation is assigned.
            ActionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse)
            {
                Action = new EmptyIntervalAction()
            };

            BlinkActionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
            JpPanelActionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);

            var scene = MachineEnvironment.SlotScene;
            JackpotHolder = scene.FindById<ControlNode>(JackpotsHolderName);
            BonusBlink = JackpotHolder.FindById<ControlNode>(JackpotStartBonusId);

            var cellPropsProvider = GetCellPropsProvider();
            // Items are bound to scene nodes in reverse order: with three items, item 0 uses
            // any_jackpot_2 and item 2 uses any_jackpot_0.
            for (int i = 0; i < JackpotItems.Length; i++)
            {
                var jpHolder = JackpotHolder.FindById<AbstractNode>($"any_jackpot_{JackpotItems.Length - i - 1}");
                var textNode = jpHolder.FindById<AbstractTextRendererNode>("digital_txt");
                // The text node is optional; when found it is hidden and kept on the item,
                // otherwise the item's TextComponent is left unset.
                if (textNode != null)
                {
                    textNode.Hidden = true;
                    JackpotItems[i].TextComponent = textNode;
                }

                var counterHolder = jpHolder.FindById<ContainerNode>("symbol_holder");
                var sampleTextNode = jpHolder.FindById<BitmapTextNode>("symbol_txt");
                // The sample cell is only a template for cloning, so it is hidden and the clones
                // do the display.
                sampleTextNode.Hidden = true;

                JackpotItems[i].CountingLine = GetCountingLine(cellPropsProvider, jpHolder, counterHolder, sampleTextNode);
            }

            InitializeFreeSpinsButtons();

            _winSound = UtilsV3.GetSound(MachineEnvironment.SoundsScene.FindById<AbstractNode>("jackpot_win_sound"));

            // These four subscriptions must match Unsubscribe; OnGameStart detaches itself after
            // its first call.
            StateMachine.GetInitGame().ParamedEntered += OnGameStart;
            StateMachine.GetMakeRequest().ParamedEntered += OnMakeRequest;
            StateMachine.GetEndOfFreeSpins().Exited += OnFreeSpinsEnded;
            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        protected virtual void InitializeFreeSpinsButtons()
        {
            JackpotHolder.FindById<ButtonNode>(ButtonFreeSpinsFirstId).Clicked += OnJackpotPanelButtonClicked;
            JackpotHolder.FindById<ButtonNode>(ButtonFreeSpinsSecondId).Clicked += OnJackpotPanelButtonClicked;
        }

        protected virtual CellPropsProvider GetCellPropsProvider()
        {
            return new CellPropsProvider();
        }

        protected List<BitmapTextNode> GetClonedTexts(BitmapTextNode sample, ContainerNode holder, int count)
        {
            return CloningTextFieldFactory.Clone(sample, holder, count);
        }

        /// <summary>
        /// Clones the sample 50 times into the counter holder and builds a LineCells sized from the
        /// holder's bounds and the sample's line size, shifting over the configured duration.
        /// </summary>
        protected virtual LineCells GetCountingLine(CellPropsProvider cellPropsProvider, AbstractNode jpHolder, ContainerNode counterHolder, BitmapTextNode sample)
        {
            var cloned = GetClonedTexts(sample, counterHolder, JackpotDigitsBufferSize);
            return new LineCells(counterHolder.BoundingRect.Size(), sample.TextLineRenderer.Size, JackpotConfig.JackpotShiftDuration, cloned, cellPropsProvider);
        }

        protected virtual void OnGameStart(SpinResponse current, SpinResponse previous)
        {
            // Unhooks itself so the start handler runs at most once per subscription.
            StateMachine.GetInitGame().ParamedEntered -= OnGameStart;
        }

        protected virtual void OnFreeSpinsEnded()
        {
        }

        protected virtual void OnJackpotPanelButtonClicked()
        {
        }

        protected virtual void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
        }

        protected virtual void OnActiveChanged(Monosyne.Components.GameComponent pulser)
        {
            // The count and blink animations freeze while the game scene is inactive; the panel
            // slide activator keeps running.
            ActionActivator.Pause = !pulser.Active;
            BlinkActionActivator.Pause = !pulser.Active;
        }

        protected void PlayWinSound()
        {
            // Stopping before playing restarts the sound when a win is signalled while it is still
            // playing.
            if (_winSound == null) return;
            _winSound.Stop();
            _winSound.Play();
        }

        public override void Deinitialize()
        {
            // The null-conditional call lets Deinitialize work even if Initialize never ran.
            ActionActivator?.Stop();
            base.Deinitialize();
        }

        public override void Unsubscribe()
        {
            StateMachine.GetInitGame().ParamedEntered -= OnGameStart;
            StateMachine.GetMakeRequest().ParamedEntered -= OnMakeRequest;
            StateMachine.GetEndOfFreeSpins().Exited -= OnFreeSpinsEnded;
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;
            base.Unsubscribe();
        }
    }
}
