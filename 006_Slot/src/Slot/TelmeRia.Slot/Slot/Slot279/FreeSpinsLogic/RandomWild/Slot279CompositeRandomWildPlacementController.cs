/*
 * Splits one set of wild target cells across several source icons and runs a per-reel placement
 * controller for each source concurrently. The constructor creates one inner controller per reel
 * in SuperFreeSpinsWildReelIndexes. PlaceAsync searches the current response for the random-wild
 * icon and builds one placement per configured reel that holds one. It then deals the wilds across
 * those placements in turn and awaits every inner placement together.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot236.RandomWild;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot279.FreeSpinsLogic.RandomWild;

public class Slot279CompositeRandomWildPlacementController : ISlot236RandomWildPlacementController
{
    private readonly Slot279FreeSpinsConfig _config;
    private readonly ICondition _isSuperFs;
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    /// <summary>
    /// Keyed by reel index and filled only from the super free spins reel list; CreatePlacements
    /// looks reels up here by index.
    /// </summary>
    private readonly IDictionary<int, Slot279RandomWildPlacementController> _innerControllers =
        new Dictionary<int, Slot279RandomWildPlacementController>();

    public Slot279CompositeRandomWildPlacementController(
        Slot279PlacementControllerFactory controllerFactory,
        IConditionProvider conditionProvider,
        IResponseProvider<SpinResponse> responseProvider,
        Slot279FreeSpinsConfig config) 
    {
        _responseProvider = responseProvider;
        _config = config;

        foreach (var reelIndex in config.SuperFreeSpinsWildReelIndexes)
        {
            _innerControllers.Add(reelIndex, controllerFactory.Create());
        }

        _isSuperFs = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpins");
    }

    public Task PlaceAsync(IList<IconIndex> wildIndexes, CancellationToken token)
    {
        var sourcePositions = GetSourceIconPositions();

        var placements = CreatePlacements(sourcePositions);

        // MoveNext is called before each Current read, dealing the wilds out in turn. With three
        // placements and five wilds, the first gets wilds 1 and 4, the second gets 2 and 5, and
        // the third gets 3.
        var iterator = new CircularIterator<PlacementIndex>(placements);

        foreach (var wild in wildIndexes)
        {
            iterator.MoveNext();
            iterator.Current.Wilds.Add(wild);
        }

        // A placement that received no wilds still runs its controller, which plays the source
        // transition with nothing to fly.
        return Task.WhenAll(placements.Select(i => i.Controller.PlaceAsync(i.SourcePosition, i.Wilds, token)));
    }

    private IList<PlacementIndex> CreatePlacements(IList<IconIndex> sourcePositions)
    {
        var result = new List<PlacementIndex>();

        // The super or regular reel list is chosen on each call, so one instance serves both
        // modes.
        var indexesToCheck = _isSuperFs.IsSatisfied()
            ? _config.SuperFreeSpinsWildReelIndexes
            : _config.FreeSpinsWildReelIndexes; 

        foreach (var reelIndex in indexesToCheck)
        {
            // Only the first random-wild icon found on a reel serves as its source; reels without
            // one are skipped, and the result follows the configured reel order.
            var position = sourcePositions.FirstOrDefault(i => i.Reel == reelIndex);

            if (position == null)
            {
                continue;
            }

            result.Add(new PlacementIndex(position, _innerControllers[reelIndex], new List<IconIndex>()));
        }

        return result;
    }

    private IList<IconIndex> GetSourceIconPositions()
    {
        return _responseProvider.Current.FindIcons(_config.RandomWildIconId);
    }

    public void Clear()
    {
    }

    internal class PlacementIndex
    {
        public IconIndex SourcePosition { get; }
        public Slot279RandomWildPlacementController Controller { get; }
        public IList<IconIndex> Wilds { get; }

        public PlacementIndex(IconIndex sourcePosition, Slot279RandomWildPlacementController controller, IList<IconIndex> wilds)
        {
            SourcePosition = sourcePosition;
            Controller = controller;
            Wilds = wilds;
        }
    }
}
