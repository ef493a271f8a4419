/*
 * Collects the settings of a blocking action through chained calls. Build then creates the
 * BlockingActionCommand and hands it at once, with two deferral flags, to
 * BlockingActionsCommandInjector.Instance. Commands start out unique, with no result callback, no
 * completion check and the enum's default ordering value. The deferral flags are kept apart from
 * the command params because they go only into the inject model, not into the command itself.
 */
using System;
using System.Threading.Tasks;

namespace Slots.Common.BlockingAction
{
    public class BlockingActionCommandBuilder
    {
        private readonly CommandParams _commandParams;
        private readonly InjectParams _injectParams;


        public BlockingActionCommandBuilder(Func<Task> actionToExecute, BlockingActionCommandType commandType,
            BlockingActionSource source)
        {
            // IsUnique starts true, and only AsNotUnique clears it.
            _commandParams = new CommandParams
            {
                ActionToExecute = actionToExecute,
                CommandType = commandType,
                Source = source,
                IsUnique = true
            };
            _injectParams = new InjectParams();
        }

        public BlockingActionCommandBuilder IsCompleted(Func<bool> isCompleted)
        {
            _commandParams.IsCompleted = isCompleted;
            return this;
        }

        public BlockingActionCommandBuilder AsNotUnique()
        {
            _commandParams.IsUnique = false;
            return this;
        }

        public BlockingActionCommandBuilder OnResult(Action<CompletedStatus> resultAction)
        {
            _commandParams.Result = resultAction;
            return this;
        }

        public BlockingActionCommandBuilder WithAssetsOrderingType(BlockingActionOrderingType orderingType)
        {
            _commandParams.OrderingType = orderingType;
            return this;
        }
        
        /// <summary>
        /// Takes effect only for AsyncPopup sources; for any other source the call is ignored and
        /// the flag stays false.
        /// </summary>
        public BlockingActionCommandBuilder AsDeferredInActiveMachine()
        {
            if (_commandParams.Source == BlockingActionSource.AsyncPopup)
            {
                _injectParams.IsDeferredInActiveMachine = true;
            }
            return this;
        }

        /// <summary>
        /// Takes effect only for AsyncToaster sources; any other source leaves the flag false.
        /// </summary>
        public BlockingActionCommandBuilder AsDeferredAferWinInActiveMachine()
        {
            if (_commandParams.Source == BlockingActionSource.AsyncToaster)
            {
                _injectParams.IsDeferredAfterWinInActiveMachine = true;
            }
            return this;
        }

        /// <summary>
        /// Each call creates and injects a new command, so calling Build twice injects two commands
        /// that share the same action and callback.
        /// </summary>
        public BlockingActionCommand Build()
        {
            var command = new BlockingActionCommand(new BlockingActionCommandParams(_commandParams.ActionToExecute,
                _commandParams.CommandType, _commandParams.Source, _commandParams.Result, _commandParams.OrderingType,
                _commandParams.IsUnique, _commandParams.IsCompleted));

            InjectCommand(command);

            return command;
        }

        private void InjectCommand(BlockingActionCommand command)
        {
            var commandModel = new BlockingActionInjectCommandModel(command, _injectParams.IsDeferredInActiveMachine,
                _injectParams.IsDeferredAfterWinInActiveMachine);
            BlockingActionsCommandInjector.Instance.InjectToBaqManagers(commandModel);
        }

        /// <summary>
        /// Mutable holder for the values later passed to BlockingActionCommandParams; any field
        /// that is never set stays null or default.
        /// </summary>
        private class CommandParams
        {
            public Func<Task> ActionToExecute;
            public Func<bool> IsCompleted;
            public bool IsUnique;
            public Action<CompletedStatus> Result;
            public BlockingActionCommandType CommandType;
            public BlockingActionSource Source;
            public BlockingActionOrderingType OrderingType;
        }
        
        private class InjectParams
        {
            public bool IsDeferredInActiveMachine;
            public bool IsDeferredAfterWinInActiveMachine;
        }
    }
}
