/*
 * Renders one floor number of the lift in three text variants and sets its look through a state
 * machine, based on the floor type and on whether the floor is shown normal, big or disabled. The
 * constructor builds four lookup tables from LootLiftFloorType to the event calls for each mode.
 * Each public setter only runs one table entry and records whether the floor is disabled. The
 * outro method reads that flag and skips the outro for disabled floors. InitializeComponents fills
 * the node fields and has to run before any setter touches them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common;
using Slots.Common.API.LootLift;
using Slots.Common.Analytics.SessionTracking;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Utils = Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
    [NotUniquePerMoment(15)]
    [SceneResource("LootLift/LootLiftFloorIndicator/floorNumber.object")]
    public class LootLiftFloorNumberUiControl : LayoutElementUiControl
    {
        /// <summary>
        /// Set by the three setters and read only by FloorNumberStates_OutroAsync, where true makes
        /// the outro a no-op.
        /// </summary>
        private bool _isDisabled;
        private readonly Dictionary<LootLiftFloorType, Action> _setFloorTypeStateEnabledDict;
        private readonly Dictionary<LootLiftFloorType, Action> _setFloorTypeStateBigDict;
        private readonly Dictionary<LootLiftFloorType, Action> _setFloorTypeStateDisabledDict;
        private readonly Dictionary<LootLiftFloorType, Func<CancellationToken, Task>> _floorNumberStatesOutroDict;

        public static class States
        {
            public const string Default = "default";
            public const string Elite = "elite";
            public const string EliteBig = "eliteBig";
            public const string Normal = "normal";
            public const string Golden = "golden";
            public const string GoldenBig = "goldenBig";
            public const string DarkBig = "darkBig";
            public const string GoldenBigOutro = "goldenBigOutro";
            public const string DarkBigOutro = "darkBigOutro";
            public const string NormalDis = "normalDis";
            public const string GoldenDis = "goldenDis";
        }

        protected ControlNode _floorNumberStates; // control

        protected BitmapTextNode _text; // bitmapText
        protected BitmapTextNode _textBig; // bitmapText
        protected BitmapTextNode _textDis; // bitmapText

        public LootLiftFloorNumberUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
            // Each table covers Regular, Safe and Extra_Safe. Extra_Safe sends two events in turn,
            // the elite event plus the golden one for that mode, while the other types send one.
            _setFloorTypeStateEnabledDict = new Dictionary<LootLiftFloorType, Action>
            {
                [LootLiftFloorType.Regular] = FloorNumberStates_Normal,
                [LootLiftFloorType.Safe] = FloorNumberStates_Golden,
                [LootLiftFloorType.Extra_Safe] = () =>
                {
                    FloorNumberStates_Elite();
                    FloorNumberStates_Golden();
                }
            };
            _setFloorTypeStateBigDict = new Dictionary<LootLiftFloorType, Action>
            {
                [LootLiftFloorType.Regular] = FloorNumberStates_DarkBig,
                [LootLiftFloorType.Safe] = FloorNumberStates_GoldenBig,
                [LootLiftFloorType.Extra_Safe] = () =>
                {
                    FloorNumberStates_EliteBig();
                    FloorNumberStates_GoldenBig();
                }
            };
            // For Extra_Safe, the disabled table sends the golden-disabled event first and the
            // elite event second, the reverse of the order in the enabled and big tables.
            _setFloorTypeStateDisabledDict = new Dictionary<LootLiftFloorType, Action>
            {
                [LootLiftFloorType.Regular] = FloorNumberStates_NormalDis,
                [LootLiftFloorType.Safe] = FloorNumberStates_GoldenDis,
                [LootLiftFloorType.Extra_Safe] = () =>
                {
                    FloorNumberStates_GoldenDis();
                    FloorNumberStates_Elite();
                }
            };
            // Outro entries post their event through PostStateMachineEventAsync and return that
            // task, while the other tables send synchronously. Regular plays the dark big outro
            // and Safe the golden big outro. Extra_Safe first sends the elite event synchronously
            // and then posts the golden big outro.
            _floorNumberStatesOutroDict = new Dictionary<LootLiftFloorType, Func<CancellationToken, Task>>
            {
                [LootLiftFloorType.Regular] = cancellationToken =>
                    _floorNumberStates.PostStateMachineEventAsync(States.DarkBigOutro, cancellationToken),
                [LootLiftFloorType.Safe] = cancellationToken =>
                    _floorNumberStates.PostStateMachineEventAsync(States.GoldenBigOutro, cancellationToken),
                [LootLiftFloorType.Extra_Safe] = cancellationToken =>
                {
                    FloorNumberStates_Elite();
                    return _floorNumberStates.PostStateMachineEventAsync(States.GoldenBigOutro, cancellationToken);
                }
            };
        }

        public void SetId(int id)
        {
            // Stores the number as the layout element's Id string, so 7 becomes "7".
            Id = id.ToString();
        }

        public void DisplayFloorNumber(int floorNumber)
        {
            // All three text nodes get the same string, so moving between the normal, big and
            // disabled states needs no second write.
            _text.TextRenderer.Text = floorNumber.ToString();
            _textBig.TextRenderer.Text = floorNumber.ToString();
            _textDis.TextRenderer.Text = floorNumber.ToString();
        }

        public void SetFloorTypeStateEnabled(LootLiftFloorType lootLiftFloorType)
        {
            // A floor type missing from the table gives a null action here and no event is sent,
            // but _isDisabled is still updated.
            _setFloorTypeStateEnabledDict.GetWithDefault(lootLiftFloorType)?.Invoke();
            _isDisabled = false;
        }

        public void SetFloorTypeStateBig(LootLiftFloorType lootLiftFloorType)
        {
            _setFloorTypeStateBigDict.GetWithDefault(lootLiftFloorType)?.Invoke();
            _isDisabled = false;
        }

        public void SetFloorTypeStateDisabled(LootLiftFloorType lootLiftFloorType)
        {
            _setFloorTypeStateDisabledDict.GetWithDefault(lootLiftFloorType)?.Invoke();
            // Only this setter marks the floor as disabled; the enabled and big setters clear the
            // flag.
            _isDisabled = true;
        }

        public Task FloorNumberStates_OutroAsync(LootLiftFloorType lootLiftFloorType, CancellationToken cancellationToken)
        {
            // A disabled floor gets an already completed task, so awaiting callers go on at once
            // and no outro event is posted.
            if (_isDisabled)
            {
                return Task.CompletedTask;
            }

            // An unknown floor type also returns a completed task instead of throwing.
            if (!_floorNumberStatesOutroDict.TryGetValue(lootLiftFloorType, out var action))
            {
                return Task.CompletedTask;
            }

            return action(cancellationToken);
        }

        public void FloorNumberStates_Default()
        {
            // None of the mode tables sends Default; it is reached only through this method.
            _floorNumberStates.StateMachine.SendEvent(States.Default);
        }

        public void FloorNumberStates_Elite()
        {
            _floorNumberStates.StateMachine.SendEvent(States.Elite);
        }

        public void FloorNumberStates_EliteBig()
        {
            _floorNumberStates.StateMachine.SendEvent(States.EliteBig);
        }

        public void FloorNumberStates_Normal()
        {
            _floorNumberStates.StateMachine.SendEvent(States.Normal);
        }

        public void FloorNumberStates_Golden()
        {
            _floorNumberStates.StateMachine.SendEvent(States.Golden);
        }

        public void FloorNumberStates_GoldenBig()
        {
            _floorNumberStates.StateMachine.SendEvent(States.GoldenBig);
        }

        public void FloorNumberStates_DarkBig()
        {
            _floorNumberStates.StateMachine.SendEvent(States.DarkBig);
        }

        public void FloorNumberStates_GoldenBigOutro()
        {
            _floorNumberStates.StateMachine.SendEvent(States.GoldenBigOutro);
        }

        public void FloorNumberStates_DarkBigOutro()
        {
            _floorNumberStates.StateMachine.SendEvent(States.DarkBigOutro);
        }

        public void FloorNumberStates_NormalDis()
        {
            _floorNumberStates.StateMachine.SendEvent(States.NormalDis);
        }

        public void FloorNumberStates_GoldenDis()
        {
            _floorNumberStates.StateMachine.SendEvent(States.GoldenDis);
        }

        protected override void InitializeComponents()
        {
            _floorNumberStates = _sceneObject.FindById<ControlNode>("floorNumberStates");
            // The three text nodes live under floorNumberStates and are searched for there, so
            // that node must be found first.
            _text = _floorNumberStates.FindById<BitmapTextNode>("text");
            _textBig = _floorNumberStates.FindById<BitmapTextNode>("textBig");
            _textDis = _floorNumberStates.FindById<BitmapTextNode>("textDis");
            base.InitializeComponents();
        }
    }
}
