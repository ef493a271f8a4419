/*
 * Keeps one animation controller per stack, matched by the comparer, plus two pending lists:
 * controllers added since the last appear or idle build, and controllers dropped since the last
 * disappear build. Each build of these drains its list, so a controller is animated in or out only
 * once. Appear and idle share the same list, so only the first of the two called after an update
 * gets the new stacks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Components.CommonInterfaces;
using TelmeRia.Slot.Components.LockItLink.Config;
using TelmeRia.Slot.Components.ReelsEffects;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.LockItLink.Rect
{
    /// <summary>
    /// Decorates the lock-it-link state controller with the stacks' animations: a stack that an update brings gets an
    /// animation controller (on a boundle of its size), a stack that an update drops gives its boundle back. It builds
    /// the actions of the stacks that came and went since the last build (appear, disappear, idle), the win and restore
    /// actions of all stacks, and hands the stacks as big as the bonus condition (config MinBonusSize) to the minigame.
    /// </summary>
    internal class RectAnimationStateControllerDecoratorComponent : SlotComponent,
        IStateController<RectLockItLinkStackItem>,
        IBonusLockItLinkAnimator<Size>,
        IMinigameDataProvider<IRectStackItemAnimationController>
    {
        protected readonly RectBoundleResourceManager _resourceManager;
        protected readonly IRectStackItemAnimationControllerFactory _controllerFactory;
        protected readonly IStateController<RectLockItLinkStackItem> _stateController;
        protected readonly IEqualityComparer<RectLockItLinkStackItem> _comparer;
        protected readonly IReelsEffect _winEffect;
        protected readonly IRectLockItLinkConfig _config;

        /// <summary>
        /// Live controllers; _appeared always stays a subset of this list, since every add and
        /// remove below touches both lists.
        /// </summary>
        private readonly List<IRectStackItemAnimationController> _controllers = new List<IRectStackItemAnimationController>();
        private readonly List<IRectStackItemAnimationController> _appeared = new List<IRectStackItemAnimationController>();
        /// <summary>
        /// Dropped controllers whose boundles stay held until their disappear action has run or
        /// Reset is called.
        /// </summary>
        private readonly List<IRectStackItemAnimationController> _disappeared = new List<IRectStackItemAnimationController>();
        private SoundPlayerNode _winSound;

        public RectAnimationStateControllerDecoratorComponent(RectBoundleResourceManager resourceManager,
            IRectStackItemAnimationControllerFactory controllerFactory,
            IStateController<RectLockItLinkStackItem> stateController,
            IEqualityComparer<RectLockItLinkStackItem> comparer, IReelsEffect winEffect, IRectLockItLinkConfig config)
        {
            _resourceManager = resourceManager;
            _controllerFactory = controllerFactory;
            _stateController = stateController;
            _comparer = comparer;
            _winEffect = winEffect;
            _config = config;
        }

        public Size BonusCondition => _config.MinBonusSize;

        public bool IsActive
        {
            get => _stateController.IsActive;
            set => _stateController.IsActive = value;
        }

        public IList<RectLockItLinkStackItem> CurrentSet => _stateController.CurrentSet;

        public IList<RectLockItLinkStackItem> PreviousSet => _stateController.PreviousSet;

        public override void Initialize()
        {
            base.Initialize();
            // The win sound is looked up once in the sounds scene by its id, so Initialize must
            // run before a win action is built.
            _winSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("lockitlink_win").ExtractSound();
        }

        public async Task UpdateAsync(IList<RectLockItLinkStackItem> items, CancellationToken token)
        {
            // The wrapped state controller is updated first, and the diff below then runs against
            // the new items.
            await _stateController.UpdateAsync(items, token);

            // A stack missing from the new items moves to the disappeared list. If it had not been
            // built in yet, it is also taken off the appeared list, so it only ever disappears.
            // ToList lets the loop change _controllers while iterating.
            foreach (var gone in _controllers.Where(c => !items.Contains(c.Stack, _comparer)).ToList())
            {
                _controllers.Remove(gone);
                _appeared.Remove(gone);
                _disappeared.Add(gone);
            }

            // Only items with no matching controller get a new one. Each new controller joins
            // _controllers at once, so a second equal item in the same update is skipped. For
            // example, with controllers for A and B and new items B and C, A disappears and C
            // appears.
            foreach (var item in items.Where(i => _controllers.All(c => !_comparer.Equals(c.Stack, i))))
            {
                var controller = await _controllerFactory.CreateAsync(item, token);
                _controllers.Add(controller);
                _appeared.Add(controller);
            }
        }

        public AbstractIntervalAction BuildDisappearAction()
        {
            var gone = _disappeared.ToList();
            _disappeared.Clear();
            // Boundles are released only after all the disappear animations end, so they stay held
            // while their stacks are still animating out.
            return new SequenceInterval(
                Parallel(gone.Select(c => c.GetDisappearAction())),
                new FuncIntervalAction(() => gone.ForEach(c => _resourceManager.Release(c.Boundle)), true));
        }

        public AbstractIntervalAction BuildAppearAction()
        {
            var came = _appeared.ToList();
            _appeared.Clear();
            return Parallel(came.Select(c => c.GetAppearAction()));
        }

        public AbstractIntervalAction BuildIdleAction()
        {
            var came = _appeared.ToList();
            _appeared.Clear();
            return Parallel(came.Select(c => c.GetIdleAction()));
        }

        public AbstractIntervalAction BuildWinAction()
        {
            // Stacks win one after another, each playing its win action, its win sound and the
            // reels effect together. The trailing empty action keeps the sequence valid when there
            // are no stacks.
            return new SequenceInterval(_controllers
                .Select(c => (AbstractIntervalAction)new ParallelInterval(new[] { c.GetWinAction(), GetWinSound(c), _winEffect.GetEffectAction() }))
                .Concat(new[] { new EmptyIntervalAction(0) })
                .ToArray());
        }

        public AbstractIntervalAction BuildRestoreAction()
        {
            return Parallel(_controllers.Select(c => c.GetRestoreAction()));
        }

        public IList<IRectStackItemAnimationController> GetData()
        {
            // A stack qualifies when it is at least as wide and as tall as MinBonusSize: with 2x2,
            // a 3x2 stack counts and a 2x1 stack does not.
            return _controllers
                .Where(c => c.Stack.Bounds.Width >= BonusCondition.Width && c.Stack.Bounds.Height >= BonusCondition.Height)
                .ToList();
        }

        public void Reset()
        {
            // Releasing the live and the disappeared boundles covers every held one, because
            // appeared controllers are also live; the inner controller is reset last.
            foreach (var controller in _controllers.Concat(_disappeared))
            {
                _resourceManager.Release(controller.Boundle);
            }

            _controllers.Clear();
            _appeared.Clear();
            _disappeared.Clear();
            _stateController.Reset();
        }

        protected virtual AbstractIntervalAction GetWinSound(IRectStackItemAnimationController controller)
        {
            return new PlaySoundAction(_winSound);
        }

        private static AbstractIntervalAction Parallel(IEnumerable<AbstractIntervalAction> actions)
        {
            // The added empty action makes an empty set of stacks still give a valid zero-length
            // parallel action.
            return new ParallelInterval(actions.Concat(new[] { new EmptyIntervalAction(0) }).ToArray());
        }
    }
}
