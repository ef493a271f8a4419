/*
 * Routes an injected command to the deferral managers chosen by its flags. A model with both flags
 * goes to both managers, and one with neither flag is not passed on. The first instance
 * constructed is published through the static Instance.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.BlockingAction.Managers.Enums;
using Slots.Common.BlockingAction.Managers.Interfaces;

namespace Slots.Common.BlockingAction
{
    public class BlockingActionsCommandInjector
    {
        private readonly IDictionary<BlockingActionCommandManagerType, IBlockingActionInjectableCommandManager> _injectableBaqManagers;
        public static BlockingActionsCommandInjector Instance { get; private set; }
        
        public BlockingActionsCommandInjector(IEnumerable<IBlockingActionInjectableCommandManager> injectableBaqManagers)
        {
            // A later instance returns here, which leaves its own map unset and Instance
            // unchanged.
            if (Instance != null)
                return;

            // ToDictionary throws if two managers report the same ManagerType.
            _injectableBaqManagers = injectableBaqManagers.ToDictionary(manager => manager.ManagerType);

            Instance = this;
        }

        public void InjectToBaqManagers(BlockingActionInjectCommandModel model)
        {
            if (model.IsDeferredInActiveMachine)
            {
                // The indexer throws if no manager of this type was passed to the constructor.
                _injectableBaqManagers[BlockingActionCommandManagerType.DeferInActiveMachine].InjectCommand(model.Command);
            }
            
            if (model.IsDeferredAfterWinInActiveMachine)
            {
                _injectableBaqManagers[BlockingActionCommandManagerType.DeferAfterWinInActiveMachine].InjectCommand(model.Command);
            }
        }
        
    }
}
