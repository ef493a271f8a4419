/*
 * Handles clear-action requests. When any command in the batch has the ClearActions source, every
 * other command is released with continueToProcess false. Only the clear actions are returned, so
 * they continue down the manager chain. A batch without clear actions comes back as an unchanged
 * copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Slots.Common.BlockingAction.Managers.Abstractions;
using Slots.Common.BlockingAction.Managers.Enums;

namespace Slots.Common.BlockingAction.Managers
{
    public class BlockingActionClearActionsManager : BaseBlockingActionCommandManager
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(BlockingActionClearActionsManager));
        public override BlockingActionCommandManagerType ManagerType => BlockingActionCommandManagerType.ClearActions;
        
        public override List<BlockingActionCommand> ProcessCommands(List<BlockingActionCommand> commands)
        {
            var result = new List<BlockingActionCommand>(commands);
            var clearActions = result.Where(bac => bac.CommandParams.Source == BlockingActionSource.ClearActions).ToList();
    
            if (!clearActions.Any())
                return result;
    
            foreach (var clearAction in clearActions)
            {
                result.Remove(clearAction);
            }
            
            // Logs the commands being cleared, which are the ones left after the clear actions
            // were removed.
            Log.Info($"Cleared actions in the {nameof(BlockingActionClearActionsManager)}: {string.Join(Environment.NewLine, result)}");
    
            foreach (var command in result)
            {
                // In WaitableQueue a false release leads to DeclineAsync, which removes the
                // command and reports Cancel.
                OnCommandReleased(command, false);
            }
    
            return clearActions;
        }
    }
}
