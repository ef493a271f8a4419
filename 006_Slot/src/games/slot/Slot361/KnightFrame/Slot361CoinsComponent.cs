/*
 * Shows coin-throw animations from two UI controls, "left" and "right". InitializeAsync creates
 * both controls and attaches them under the scene node with id coins_throw_holder.
 * PlayCoinAnimationAsync then picks a control by side name and posts its throwing event. The
 * holder node is found lazily on first access, so the slot scene must be available by the time
 * InitializeAsync reaches that step. Both controls stay null until InitializeAsync has completed.
 */
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.AI;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot361.KnightFrame
{
    public class Slot361CoinsComponent : SlotComponent
    {
        private const string HolderId = "coins_throw_holder";

        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        /// <summary>
        /// The Lazy defers the scene search until Value is first read. If no node has the id, Value
        /// is null and the controls are simply not attached.
        /// </summary>
        private readonly Lazy<ContainerNode?> _coinsHolder;
        
        private Slot361CoinsUiControl? _coinsLeft;
        private Slot361CoinsUiControl? _coinsRight;
        
        public Slot361CoinsComponent(ISlotSceneProvider sceneProvider, ISlotUiControlFactory slotUiControlFactory,
            ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _fastSpinConditionProvider = fastSpinConditionProvider;
            _coinsHolder = new Lazy<ContainerNode?>(() => sceneProvider.SlotScene.FindById<ContainerNode>(HolderId));
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            // The left control is created and awaited before the right one, and each creation
            // honors the cancellation token.
            _coinsLeft = await _slotUiControlFactory.CreateAndInitializeAsync<Slot361CoinsUiControl>(token, "left").WithCancellation(token);
            _coinsRight = await _slotUiControlFactory.CreateAndInitializeAsync<Slot361CoinsUiControl>(token, "right").WithCancellation(token);
           
            // A null control from the factory is reported as cancellation, so initialization never
            // continues with a missing side.
            if (_coinsLeft == null || _coinsRight == null)
                throw new OperationCanceledException();
            
            _coinsHolder.Value?.AddChild(_coinsLeft);
            _coinsHolder.Value?.AddChild(_coinsRight);
        }

        public Task PlayCoinAnimationAsync(string side, CancellationToken token)
        {
            // Only the exact string "left" selects the left control. Any other value, for example
            // "right" or "", goes to the right control, and that side string is passed on
            // unchanged.
            return side == "left"
                ? _coinsLeft?.PlayThrowingAnimAsync(side, token)
                : _coinsRight?.PlayThrowingAnimAsync(side, token);
        }

        /// <summary>
        /// Both controls are disposed before the base component.
        /// </summary>
        public override void Dispose()
        {
            _coinsLeft?.Dispose();
            _coinsRight?.Dispose();
            base.Dispose();
        }
    }

    [DynamicSlotResource("slot/wild_frame/coins_{left}.object")]
    [NotUniquePerMoment(2)]
    public class Slot361CoinsUiControl : UiControl
    {
        private ControlNode? _node;
        
        public Slot361CoinsUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // _node stays null when the scene object is not a ControlNode.
            _node = _sceneObject as ControlNode;
        }

        public Task PlayThrowingAnimAsync(string side, CancellationToken token)
        {
            // An empty side completes at once without posting anything. Otherwise the event name
            // is "throwing_" plus the side, for example "throwing_left".
            var action = side == string.Empty
                ? Task.CompletedTask
                : _node.PostStateMachineEventAsync("throwing_" + side, token)
                    .WithCancellation(token);

            return action;
        }
    }
}
