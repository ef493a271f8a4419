/*
 * Plays a flying upgrade effect from a start position to a target node. The controller creates a
 * fly control and adds it to the positioned scene holder at the start. It then runs the control's
 * combined show-and-move action through the frame pulse, and always removes the control when that
 * ends. The control builds its action so that the move and its delay last as long as its "show"
 * state animation.
 */
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;
using static Monosyne.Ext.ActionExtensions;
using static Monosyne.Ext.DeprecatedCommonNodeExtensions;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Upgrade
{
    public class Slot369RelativeUpgradeController
    {
        readonly Slot290PositionedItemSceneHolder _holder;
        readonly ISlotUiControlFactory _controlFactory;
        readonly IFramePulse _pulse;

        public Slot369RelativeUpgradeController(Slot290PositionedItemSceneHolder holder, 
                                               ISlotUiControlFactory controlFactory,
                                               IFramePulse pulse)
        {
            _holder = holder;
            _controlFactory = controlFactory;
            _pulse = pulse;
        }

        /// <summary>
        /// Creates a fresh fly control on each call, so several flights can run at once, each with
        /// its own control.
        /// </summary>
        public async Task FlyUpgradeAsync(Vector2D start, AbstractNode flyingTarget, CancellationToken token)
        {
            var control = await CreateFlyControl(token);

            control.TransformModel.Position = start;

            _holder.AddItem(control);
            // The finally block removes the control from the scene even when the token cancels the
            // flight or the action fails.
            try
            {
                await _pulse.StartActionAsync(control.GetFlyAction(flyingTarget), token).WithCancellation(token);
            }
            finally
            {
                _holder.RemoveItem(control);
            }
        }

        Task<Slot369RelativeUpgradeFlyControl> CreateFlyControl(CancellationToken token)
        {
            return _controlFactory.CreateAndInitializeAsync<Slot369RelativeUpgradeFlyControl>(token);
        }
    }

    [SceneResource("game369/slot/fly.object", AsyncStates.None)]
    [NotUniquePerMoment(1)]
    public class Slot369RelativeUpgradeFlyControl : UiControl
    {
        public Slot369RelativeUpgradeFlyControl(AbstractNode rootNode) : base(rootNode)
        {
            
        }

        /// <summary>
        /// All three parts share the length of the "show" animation, cast to whole milliseconds: a
        /// 800.6 ms show gives an 800 ms move and an 800 ms delay. The parallel action ends when
        /// the longest part ends.
        /// </summary>
        public AbstractIntervalAction GetFlyAction(AbstractNode flyTarget)
        {
            var initialAction = _sceneObject.GetStateMachineAction("show");
            var duration = (int)initialAction.DurationInMilliseconds;
            var flyAction = _sceneObject.GetMoveAction(flyTarget, duration);
            var delayAction = new TelmeRia.Slot.Actions.DelayAction(duration);
            return new ParallelInterval(initialAction,flyAction,delayAction);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
