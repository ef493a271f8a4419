/*
 * Spawns a flying multiplier at each green multiplier icon position outside a locked zone and
 * flies them all at once from their sticky icons to the row multiplier slots. It then removes them
 * and refreshes the row multiplier values. FlyMultipliersAsync drives the flow:
 * CreateMultipliersAsync fills _multipliersObjects and places each node in the "multiplier_group"
 * container, which is found lazily. FlySequenceAsync then runs for each object, and
 * RemoveAllFlyingMultipliers detaches them. The sticky icon controller supplies the spawn points
 * and the green stickies, whose labels are hidden before the flight and which turn gold after it.
 * Slot390RowMultipliersController provides the destination positions and shows the final values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared;
using TelmeRia.Shared.Maas.Model.MysteryIconReplacement;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot390.Providers.ReSpins;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Multipliers;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Monosyne.Utils.Tweeners;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using XLog;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot390.Model;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Multipliers
{
    public class Slot390FlyMultipliersController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("Slot390FlyMultipliersController");

        /// <summary>
        /// The duration given to every move action; all flights share it.
        /// </summary>
        private const int FlyDuration = 1000;

        /// <summary>
        /// The container is looked up in the slot scene on first access rather than in the
        /// constructor, so the scene only has to be ready when a flight or cleanup first touches
        /// it.
        /// </summary>
        private readonly Lazy<ContainerNode> _container;        

        /// <summary>
        /// Holds the flying objects of the current run. It is null until CreateMultipliersAsync
        /// first runs, and RemoveAllFlyingMultipliers replaces it with an empty list.
        /// </summary>
        private List<Slot390FlyingMultiplier> _multipliersObjects;

        private readonly ISlotUiControlFactory _uiControlFactory;

        private readonly ISlot390MultipliesProvider _multipliesProvider;

        private readonly IStickyIconController _stickyIconController;

        private readonly IFramePulse _framePulse;

        private readonly Slot390RowMultipliersController _rowMultipliersController;

        private readonly ISlot390StickyValueProvider _stickyValueProvider;

        private readonly ISlot390LockedRowsProvider _lockedRowsProvider;

        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;

        public Slot390FlyMultipliersController(
            ISlotUiControlFactory uiControlFactory,
            ISlotSceneProvider sceneProvider,
            ISlot390MultipliesProvider multipliesProvider,
            IStickyIconController stickyIconController,
            IFramePulse framePulse,
            Slot390RowMultipliersController rowMultipliersController,
            ISlot390StickyValueProvider stickyValueProvider,
            ISlot390LockedRowsProvider lockedRowsProvider,
            IResponseProvider<Slot390MaasSpinModel> responseProvider)
        {
            _uiControlFactory = uiControlFactory;
            _multipliesProvider = multipliesProvider;
            _stickyIconController = stickyIconController;
            _framePulse = framePulse;
            _rowMultipliersController = rowMultipliersController;
            _stickyValueProvider = stickyValueProvider;
            _lockedRowsProvider = lockedRowsProvider;
            _responseProvider = responseProvider;
            _container = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("multiplier_group"));
        }       

        /// <summary>
        /// Returns at once when the provider reports no multiplier. All flights are awaited before
        /// the objects are removed and the row values are updated. Cancellation ends the run
        /// silently, and any other exception is logged and swallowed. The finally block detaches
        /// any leftover objects; after a normal run it does nothing because the list is already
        /// empty.
        /// </summary>
        public async Task FlyMultipliersAsync(CancellationToken token)
        {
            if (!_multipliesProvider.AnyMultiplier())
            {
                return;
            }

            var flyTasks = new List<Task>();
            try
            {
                await CreateMultipliersAsync(token);

                foreach (var multiplierImage in _multipliersObjects)
                {
                    flyTasks.Add(FlySequenceAsync(multiplierImage, token));
                }
                await Task.WhenAll(flyTasks);

                RemoveAllFlyingMultipliers();
                
                await _rowMultipliersController.UpdateRowMultiplierValuesAsync(token);                
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Log.Error("Slot390: Error creating multiplier objects" + ex.Message);
            }
            finally
            {
                RemoveAllFlyingMultipliers();
            }
        }

        /// <summary>
        /// The steps for one multiplier run in this order: set its value for the starting cell,
        /// hide the green sticky's label, fly to the destination row, then turn that sticky gold.
        /// Each step awaits the one before, so a sticky turns gold only after its multiplier has
        /// landed.
        /// </summary>
        private async Task FlySequenceAsync(Slot390FlyingMultiplier flyingMultiplier, CancellationToken token)
        {
            var pos = flyingMultiplier.CurrentPosition;
            flyingMultiplier.SetValue(_multipliesProvider.GetGreenMultiplierForPosition(pos));
            await UpdateStickyLabel(pos, token);
            await FlyMultiplierAsync(flyingMultiplier, GetDestination(pos), token);
            await TurnGreenStickyToGold(pos, token);
        }
        
        /// <summary>
        /// Only a green sticky at the cell hides its label. An empty cell or any other sticky type
        /// gets a completed task.
        /// </summary>
        private Task UpdateStickyLabel(Point flyingMultiplierCurrentPosition, CancellationToken token)
        {
            if (!_stickyIconController.IsExists(flyingMultiplierCurrentPosition))
            {
                return Task.CompletedTask;
            }
            
            var sticky = _stickyIconController.GetIcon<Slot390BaseStickyIcon>(flyingMultiplierCurrentPosition);

            if (sticky is Slot390GreenStickyIconUiControl greenStickyIconUiControl)
            {
                return greenStickyIconUiControl.HideLabelAsync(token);
            }

            return Task.CompletedTask;
        }
        
        /// <summary>
        /// The current spin response may list a mystery icon replacement whose FromIconId matches
        /// the sticky. If so, the sticky takes its ToIconId before the gold value is looked up, so
        /// the value is that of the replacement icon. With no replacement data or no match, IconId
        /// stays unchanged.
        /// </summary>
        private Task TurnGreenStickyToGold(Point flyingMultiplierCurrentPosition, CancellationToken token)
        {
            if (!_stickyIconController.IsExists(flyingMultiplierCurrentPosition))
            {
                return Task.CompletedTask;
            }

            var sticky = _stickyIconController.GetIcon<Slot390BaseStickyIcon>(flyingMultiplierCurrentPosition);

            if (sticky is Slot390GreenStickyIconUiControl greenStickyIconUiControl)
            {
                var mysteryIconReplacement =
                    _responseProvider.Current.MysteryIconReplacements?.IconReplacements?
                        .FirstOrDefault(x => x.FromIconId == sticky.IconId);

                greenStickyIconUiControl.IconId = mysteryIconReplacement?.ToIconId ?? greenStickyIconUiControl.IconId;

                return greenStickyIconUiControl.TurnToGoldAsync(
                    _stickyValueProvider.GetIconValue(greenStickyIconUiControl.IconId, flyingMultiplierCurrentPosition),
                    token);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// A null or empty list returns early, which makes a repeated call harmless. Otherwise each
        /// object is detached where possible and the list is replaced.
        /// </summary>
        private void RemoveAllFlyingMultipliers()
        {
            if (_multipliersObjects.IsNullOrEmpty())
            { 
                return;
            }

            foreach (var element in _multipliersObjects)
            {
                RemoveElement(element);
            }

            _multipliersObjects = new List<Slot390FlyingMultiplier>();
        }

        private Vector2D GetDestination(Point position)
        {
            return _rowMultipliersController.GetRowDestinationPosition(position);
        }

        private void RemoveElement(Slot390FlyingMultiplier flyingMultiplier)
        {
            if (CanRemoveElement(flyingMultiplier))
            {
                _container.Value.RemoveChild(flyingMultiplier);
            }
        }

        /// <summary>
        /// Removal needs an object that is not null and has a parent, a resolved container with
        /// children, and that object among those children. Objects never added, or already removed,
        /// are skipped.
        /// </summary>
        private bool CanRemoveElement(Slot390FlyingMultiplier flyingMultiplier)
        {
            return flyingMultiplier?.Parent != null && _container.Value != null &&
                   !_container.Value.Children.IsNullOrEmpty() &&
                   _container.Value.Children.Contains(flyingMultiplier);
        }

        /// <summary>
        /// The position is interpolated linearly, and the quadratic ease-in time function makes the
        /// flight start slowly and speed up.
        /// </summary>
        private Task FlyMultiplierAsync(Slot390FlyingMultiplier flyingMultiplier, Vector2D destination,
            CancellationToken token)
        {
            var interpolationAction = new MoveToPosition(flyingMultiplier, destination)
                .WithDuration(FlyDuration)
                .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate)
                .WithTimeFunction(Quad.EaseInOnUnitIntervalDelegate);

            return _framePulse.StartActionAsync(interpolationAction, token)
                .WithCancellation(token);
        }

        /// <summary>
        /// Starts a fresh list on every run, and positions under a locked zone get no object. Each
        /// object joins the list before it is positioned, so it is tracked for cleanup even if
        /// placing it throws.
        /// </summary>
        private async Task CreateMultipliersAsync(CancellationToken token)
        {
            _multipliersObjects = new List<Slot390FlyingMultiplier>();

            var multiplierIconPositions = _multipliesProvider.GetGreenMultiplierIconPositions();

            foreach (var multiplierPosition in multiplierIconPositions)
            {
                if (_lockedRowsProvider.IsIconUnderLockedZone(multiplierPosition))
                {
                    continue;
                }
                
                var flyingMultiplier = await _uiControlFactory.CreateAndInitializeAsync<Slot390FlyingMultiplier>(token)
                    .WithCancellation(token);

                _multipliersObjects.Add(flyingMultiplier);
                SetPosition(flyingMultiplier, multiplierPosition);
            }
        }

        /// <summary>
        /// Adds the node to the container first, then sets its spawn position from the sticky at
        /// the cell. It records the cell as CurrentPosition, which FlySequenceAsync later reads to
        /// choose the value, the sticky and the destination.
        /// </summary>
        private void SetPosition(IMovableIcon icon, Point position)
        {
            _container.Value.AddChild(icon.Node);
            var spawnLocation = GetSpawnLocationRelativeToSticky(icon.Node, position);

            icon.Node.TransformModel.Position = spawnLocation;
            icon.CurrentPosition = position;
        }

        /// <summary>
        /// The position comes from Utils.GetPositionRelativeTo applied to the item and the sticky
        /// at the cell. When that cell has no sticky, the object spawns at (0, 0) in the container.
        /// </summary>
        private Vector2D GetSpawnLocationRelativeToSticky(AbstractNode item, Point position)
        {
            if (!_stickyIconController.IsExists(position))
            {
                return new Vector2D(0, 0);
            }

            var stickySpawnPoint = _stickyIconController.GetIcon<Slot390BaseStickyIcon>(position);
            return Utils.GetPositionRelativeTo(item, stickySpawnPoint);
        }
    }
}
