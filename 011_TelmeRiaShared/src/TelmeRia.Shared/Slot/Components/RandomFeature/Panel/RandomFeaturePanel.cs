/*
 * Manages a row of feature holders on the panel node. Each holder sits at the position of the cell
 * "cell_{i}" that matches its queue index. Shifting enqueues the incoming features and slides
 * every holder to its cell. Triggering takes a holder out of the queue and drops it onto a reel
 * cell. Refilling compacts the queue and tops it up again. Released holders are hidden and pooled,
 * and GetHolder reuses them before it creates new nodes.
 */
namespace TelmeRia.Slot.Components.RandomFeature.Panel;

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Components.RandomFeature.Holder;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

/// <summary>
/// The row of random features above the reels: holders stand in the cells "cell_{i}" of the panel node, move up a cell
/// on each spin, fall onto the reel cell of the icon that triggers them, and the panel is filled up again after.
/// </summary>
internal class RandomFeaturePanel<TFeatureItem> : IRandomFeaturePanel<TFeatureItem>
    where TFeatureItem : IRandomFeatureItem
{
    private const string PanelName = "random_feature_panel";
    private const string CellNamePattern = "cell_{0}";
    private const string ItemNamePattern = "feature_{0}";

    private readonly IReelEngine _reelEngine;
    private readonly ContainerNode _panel;
    private readonly ActionLauncher _actionLauncher;
    private readonly RandomFeatureConfig<TFeatureItem> _config;
    private readonly IRandomFeatureHolderFactory<TFeatureItem> _holderFactory;
    private readonly RandomFeatureQueue<TFeatureItem> _queue;
    /// <summary>
    /// Holds hidden holders for reuse. GetHolder pops from it before creating any node, so scene
    /// nodes are only created when the pool is empty.
    /// </summary>
    private readonly Stack<IRandomFeatureHolder<TFeatureItem>> _pool = new Stack<IRandomFeatureHolder<TFeatureItem>>();
    /// <summary>
    /// Only ever increases, so each node created gets a unique "feature_{n}" name even after
    /// holders have been pooled.
    /// </summary>
    private int _createdCount;

    public RandomFeaturePanel(IReelEngine reelEngine, ContainerNode gameScene, ActionLauncher actionLauncher,
        RandomFeatureConfig<TFeatureItem> config, IRandomFeatureHolderFactory<TFeatureItem> holderFactory)
    {
        _reelEngine = reelEngine;
        // If there is no panel node, cells are looked up in the whole game scene, and new holder
        // nodes are added to that scene.
        _panel = gameScene.FindById<ContainerNode>(PanelName) ?? gameScene;
        _actionLauncher = actionLauncher;
        _config = config;
        _holderFactory = holderFactory;
        _queue = new RandomFeatureQueue<TFeatureItem>(config.ItemsCount);
    }

    public IRandomFeatureQueue<TFeatureItem> FeatureQueue => _queue;

    public void Initialize(IList<TFeatureItem> features)
    {
        // Takes only the first ItemsCount features. The holders are placed on their cells at once,
        // with no movement.
        _queue.Initialize(features.Take(_config.ItemsCount).Select(GetHolder).ToList());
        for (var i = 0; i < _queue.Items.Count; i++)
        {
            _queue.Items[i].SceneObject.TransformModel.Position = GetCellPosition(i);
        }
    }

    public Task ShiftAsync(IList<TFeatureItem> incomingItems)
    {
        foreach (var feature in incomingItems)
        {
            // When the queue is full, the holder at the front is hidden and pooled before the new
            // one is enqueued. A null front entry is not released.
            if (_queue.Items.Count >= _queue.MaxItemCount && _queue.Items[0] != null)
            {
                Release(_queue.Items[0]);
            }

            _queue.Enqueue(GetHolder(feature));
        }

        // All holders move to their new cells together in one parallel move once every incoming
        // feature has been enqueued.
        return MoveToCellsAsync(_config.SingleMoveDuration);
    }

    public async Task<IRandomFeatureHolder<TFeatureItem>> TriggerAsync(RandomFeatureTriggerInfo<TFeatureItem> info, CancellationToken token)
    {
        var position = _queue.IndexOf(info.Feature);
        // A feature that is not in the queue still falls, using a holder taken from the pool or a
        // new one.
        var holder = position >= 0 ? _queue.Take(position) : GetHolder(info.Feature);
        var target = _reelEngine.GetIconPositionOnReels(new Point(info.Reel, info.Line));
        await _actionLauncher.StartActionAsync(new MoveToPosition(holder.SceneObject, target, _config.FallDuration));
        // The token is checked only after the fall has finished, so a cancelled trigger still
        // plays the whole move.
        token.ThrowIfCancellationRequested();
        return holder;
    }

    public void Release(IRandomFeatureHolder<TFeatureItem> holder)
    {
        holder.SceneObject.Visible = false;
        _pool.Push(holder);
    }

    public Task RefillAsync(IList<TFeatureItem> features, CancellationToken token)
    {
        _queue.Compress();
        // Example: MaxItemCount 5, three holders left after Compress, five features given. Holders
        // 0 to 2 change only if their feature type differs, and two new holders are enqueued.
        for (var i = 0; i < features.Count && i < _queue.MaxItemCount; i++)
        {
            if (i < _queue.Items.Count)
            {
                if (_queue.Items[i].Feature.FeatureType != features[i].FeatureType)
                {
                    _queue.Items[i].ChangeFeature(features[i]);
                }
            }
            else
            {
                var holder = GetHolder(features[i]);
                // New holders start at the cell one past the last cell, so they slide in from
                // there; if that cell is missing they start at (0,0).
                holder.SceneObject.TransformModel.Position = GetCellPosition(_queue.MaxItemCount);
                _queue.Enqueue(holder);
            }
        }

        // The queue has already been changed by this point, so cancelling here only skips the
        // move.
        token.ThrowIfCancellationRequested();
        return MoveToCellsAsync(_config.SingleMoveDuration);
    }

    private IRandomFeatureHolder<TFeatureItem> GetHolder(TFeatureItem feature)
    {
        if (_pool.Count > 0)
        {
            var pooled = _pool.Pop();
            pooled.ChangeFeature(feature);
            pooled.SceneObject.Visible = true;
            return pooled;
        }

        var node = new ControlNode(string.Format(ItemNamePattern, _createdCount++));
        _panel.AddChild(node);
        return _holderFactory.Create(node, feature);
    }

    private Vector2D GetCellPosition(int index)
    {
        var cell = _panel.TryFindById<ContainerNode>(string.Format(CellNamePattern, index));
        // A missing cell falls back to the origin rather than failing.
        return cell?.TransformModel.Position ?? new Vector2D(0, 0);
    }

    private Task MoveToCellsAsync(int duration)
    {
        // Each holder's target is the cell of its current queue index, so the order in the queue
        // decides the layout.
        var moves = _queue.Items
            .Select((holder, index) => (AbstractIntervalAction)new MoveToPosition(holder.SceneObject, GetCellPosition(index), duration))
            .ToList();
        return _actionLauncher.StartActionAsync(new ParallelInterval(moves));
    }
}
