/*
 * Wraps a stacked-animation component created with new T() and forwards each lifecycle call to it:
 * Load, Initialize, state-machine setup, Subscribe and Unsubscribe, Unload and Dispose. Load must
 * run before Run, because Run reads the spin result through the LoadContext that Load keeps. When
 * a spin result carries more than one super stack, Run cuts the list down in place to a single
 * stack. The stack it keeps is the one whose lead icon has the highest top prize in the paytable.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.Stack;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot66
{
    class SingleStackedAnimComponent<T> : SlotComponent, IRunnerComponent where T : StackedAnimationComponent, new()
    {
        /// <summary>
        /// Created through the new() constraint, so each wrapper owns its own inner component.
        /// </summary>
        private StackedAnimationComponent _stackedAnimComponent = new T();
        private LoadContext _loadContext;

        public override void Load(LoadContext context)
        {
            _loadContext = context;

            _stackedAnimComponent.Load(context);
            // Hands the wrapper's machine environment to the inner component once that component
            // has loaded.
            _stackedAnimComponent.SetGameEnvironment(MachineEnvironment);
        }

        public override void Initialize() => _stackedAnimComponent.Initialize();
        public override void InitializeStateMachine()
        {
            base.InitializeStateMachine();
            _stackedAnimComponent.InitializeStateMachine();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stackedAnimComponent.Subscribe();
        }

        public override void Unsubscribe()
        {
            // Teardown runs in the reverse order of Subscribe: the inner component first, then the
            // base.
            _stackedAnimComponent.Unsubscribe();
            base.Unsubscribe();
        }

        public override void Unload(LoadContext context) => _stackedAnimComponent.Unload(context);

        public void Run(Awaiter<bool> awaiter)
        {
            // self executes if several stacks
            if (_loadContext == null ||
                _loadContext.ResponseWrapper == null ||
                _loadContext.ResponseWrapper.SpinResult == null ||
                _loadContext.ResponseWrapper.SpinResult.superStacks == null)
            {
                // Run stops here if Load has not stored a context yet or the spin result has no
                // super stacks.
                return;
            }

            var superStacks = _loadContext.ResponseWrapper.SpinResult.superStacks;
            // A single stack is left as it is. The list is changed in place, so later readers of
            // the spin result see only the stack that was kept.
            if (superStacks.Count > 1)
            {
                CorrectSuperStack(superStacks);
            }
        }

        // should be only one stack
        private void CorrectSuperStack(System.Collections.Generic.List<SuperStack> superStacks)
        {
            var maxIconPattern = GetIconPattern(superStacks);

            RemoveUncorrectStacks(superStacks, maxIconPattern);
        }

        // find lead icon with most count
        private PaytableItem GetIconPattern(System.Collections.Generic.List<SuperStack> superStacks)
        {
            PaytableItem maxCountIcon = null;
            // Each stack's lead icon is looked up in the paytable by id, and stacks whose lead
            // icon is not there are skipped. Icons are compared by the last entry of their prizes
            // list. A later icon wins only when its entry is strictly greater, so on a tie the
            // earlier stack's icon is kept. Example: lead icons with prizes [5,10,50] and
            // [2,20,100] give the second icon, since 100 > 50.
            foreach (var stack in superStacks)
            {
                var maxIcon = _loadContext.ResponseWrapper.GameResponse.payTable.Find(x => x.id == stack.leadIconId);
                if (maxIcon == null)
                    continue;

                if (maxCountIcon == null)
                {
                    maxCountIcon = maxIcon;
                }
                else if (maxIcon != null && maxIcon.prizes[maxIcon.prizes.Count - 1] > maxCountIcon.prizes[maxCountIcon.prizes.Count - 1])
                {
                    maxCountIcon = maxIcon;
                }
            }

            return maxCountIcon;
        }

        // remove uncorrect lead icon
        private void RemoveUncorrectStacks(System.Collections.Generic.List<SuperStack> superStacks, PaytableItem maxCountIcon)
        {
            // Find returns the first stack with the chosen lead icon. Any other stack with the
            // same lead id fails the reference test below and is removed as well.
            var correctStack = superStacks.Find(x => x.leadIconId == maxCountIcon.id);
            // Walks backwards so that RemoveAt never shifts an index the loop has yet to visit.
            for (int i = superStacks.Count - 1; i >= 0; i--)
            {
                if (superStacks[i] != correctStack)
                    superStacks.RemoveAt(i);
            }
        }

        public override void Dispose()
        {
            // The inner component is disposed before the base, matching the order used in
            // Unsubscribe.
            _stackedAnimComponent.Dispose();
            base.Dispose();
        }
    }
}
