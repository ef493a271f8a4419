/*
 * Sorts pending blocking-action commands into an order read from a remote dynamic config. Until a
 * FirstLobbyRunPerSessionEvent arrives, the ordering list is empty and commands pass through in
 * their incoming order. The event handler then loads the config, when the BaqPredefinedOrdering
 * feature is on, and swaps in a comparer built from it. The manager subscribes to the event
 * aggregator on construction and unsubscribes on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Collections;
using Monosyne.Dev;
using Monosyne.Ext;
using Slots.Common.API.Model;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.BlockingAction.Managers.Abstractions;
using Slots.Common.BlockingAction.Managers.Enums;
using Slots.Common.DynamicAssets.Provider;
using Slots.Common.Events;
using Slots.Common.FeatureChecker;

namespace Slots.Common.BlockingAction.Managers
{
    public class BlockingActionAssetsPriorityManager : BaseBlockingActionCommandManager, IListener<FirstLobbyRunPerSessionEvent>, IDisposable
    {
        private const string AssetName = "Config_FeatureActionOrder";
        
        private readonly IDynamicConfigProvider _dynamicConfigProvider;
        private readonly IFeaturesErrorsEventStream _errorsEventStream;
        private readonly IFeaturesChecker _featuresChecker;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Must be rebuilt whenever _orderingList is replaced, because each comparer keeps the list
        /// it was created with.
        /// </summary>
        private IComparer<BlockingActionCommand> _commandComparer;

        public override BlockingActionCommandManagerType ManagerType => BlockingActionCommandManagerType.OrderByAssets;

        private List<BlockingActionOrderingType> _orderingList = new List<BlockingActionOrderingType>();

        public BlockingActionAssetsPriorityManager(IDynamicConfigProvider dynamicConfigProvider,
                                                   IFeaturesErrorsEventStream errorsEventStream,
                                                   IEventAggregator eventAggregator,
                                                   IFeaturesChecker featuresChecker)
        {
            _dynamicConfigProvider = dynamicConfigProvider;
            _errorsEventStream = errorsEventStream;
            _eventAggregator = eventAggregator;
            _featuresChecker = featuresChecker;
            _eventAggregator.AddListener(this);
            
            // Starts with the empty list, so every ordinary command gets the same priority until
            // the config arrives.
            _commandComparer = new AssetsCommandComparer(_orderingList);
        }
        

        public override List<BlockingActionCommand> ProcessCommands(List<BlockingActionCommand> actionCommands)
        {
            var result = new List<BlockingActionCommand>(actionCommands);

            // Sorting is skipped while the list is empty. List.Sort is not stable, so commands of
            // equal priority may swap places.
            if (result.Any() && _orderingList.Any())
            {
                result.Sort(_commandComparer);
            }

            return result;
        }

        /// <summary>
        /// Runs on each FirstLobbyRunPerSessionEvent. When the feature is off, it returns and
        /// leaves the current ordering. Being async void, it has no caller that could observe a
        /// failure, so every exception is reported to the feature error stream and the log.
        /// </summary>
        public async void Handle(FirstLobbyRunPerSessionEvent message)
        {
            try
            {
                if (!_featuresChecker.IsEnabled(FeatureType.BaqPredefinedOrdering))
                {
                    return;
                }

                var dynamicAssetKey = DynamicAssetKey.BAQAssets.String();
                var blockingConfigs = await _dynamicConfigProvider.GetDynamicAssetsConfigAsync<BlockingActionOrderConfigDto[]>(dynamicAssetKey, AssetName, CancellationToken.None)
                                                                  .ConfigureAwait(false);
                // Each config entry's string is parsed to an ordering type, and entries that come
                // out as None are dropped, so position in the filtered list sets the priority. A
                // null config yields null here, which the next line replaces with an empty list.
                _orderingList = blockingConfigs?.Select(a => a.BlockingActionOrder.ParseValuedEnum(BlockingActionOrderingType.None))
                                               .Where(a => a != BlockingActionOrderingType.None)
                                               .ToList();
                _orderingList ??= new List<BlockingActionOrderingType>();
                _commandComparer = new AssetsCommandComparer(_orderingList);
            }
            catch (Exception e)
            {
                _errorsEventStream.LogFeatureError(GameErrorsEventType.FeatureActionOrdering, e.Message, e);
                Log.Error(e.Message, e);
            }
        }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
        }

        /// <summary>
        /// Ranks commands by a priority number, and lower numbers sort first. Clear-action and
        /// user-click commands get 0, a command whose ordering type is in the list gets its index
        /// plus 1, and any other command gets Count plus 1. With the list [A, B], A is 1, B is 2,
        /// an unlisted type is 3 and a user click is 0.
        /// </summary>
        public class AssetsCommandComparer : IComparer<BlockingActionCommand>
        {
            private readonly List<BlockingActionOrderingType> _orderingList;
            private readonly int _lowestPriority;
            private readonly int _highestPriority;

            public AssetsCommandComparer(List<BlockingActionOrderingType> orderingList)
            {
                _orderingList = orderingList;
                _highestPriority = 0;
                _lowestPriority = _orderingList.Count + 1;
            }

            public int Compare(BlockingActionCommand x, BlockingActionCommand y)
            {
                var xPriority = GetCommandPriority(x);
                var yPriority = GetCommandPriority(y);
                return xPriority.CompareTo(yPriority);
            }

            private int GetCommandPriority(BlockingActionCommand command)
            {
                if (command.CommandParams.Source == BlockingActionSource.ClearActions
                    || command.CommandParams.Source == BlockingActionSource.UserClick)
                {
                    return _highestPriority;
                }

                // Compares each entry's Value() with the command's ordering type, and only the
                // first match counts.
                var index = _orderingList.FindIndex(z => z.Value() == command.GetOrderingType());
                
                if (index < 0)                
                    return _lowestPriority;                
                return index + 1;
            }
        }
    }
}
