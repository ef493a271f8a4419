/*
 * Plays the scatter sequence for positioned items. For each reel that has items, it shows one
 * animated trigger icon with a sound. It then reveals a "+N" counter on each item and adds N free
 * spins through the counter controller. Reels are handled one after another and items within a
 * reel one at a time, and each step awaits a configured delay. Trigger icons go into one holder
 * and are removed at the end, while counters go into another holder and are not removed here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot290.Scatter.Counter;
using TelmeRia.Slot.Slot.Slot290.Scatter.Icon;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Api;
using ReelsEngine;
using ReelsEngine.Components;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

using TelmeRia.Slot.Slot.Slot290.Config.FreeSpins;
using TelmeRia.Slot.Slot.Slot290.Config.Regular;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;

namespace TelmeRia.Slot.Slot.Slot290.Scatter
{
    [UsedImplicitly]
    public class Slot290ScatterIconProcessor : ISlot280PositionedItemProcessor
    {
        private readonly Slot290CounterController _counterController;
        private readonly Slot290RegularConfig _regularConfig;
        private readonly Slot290FreeSpinsConfig _freeSpinsConfig;
        private readonly Slot290IconCounterFactory _iconCounterFactory;
        private readonly Slot290PositionedItemSceneHolder _scatterCountersHolder;
        private readonly Slot290PositionedItemSceneHolder _iconsHolder;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly ISlot290SoundPlayer _soundPlayer;
        private readonly IMultiReelsConfigs _reelsConfigs;
        private readonly IReelEngine _reelEngine;

        public Slot290ScatterIconProcessor(Slot290CounterController counterController, Slot290RegularConfig regularConfig,
            Slot290FreeSpinsConfig freeSpinsConfig, Slot290IconCounterFactory iconCounterFactory,
            Slot290PositionedItemSceneHolder scatterCountersHolder, Slot290PositionedItemSceneHolder iconsHolder,
            ISlotUiControlFactory controlFactory, ISlot290SoundPlayer soundPlayer, IMultiReelsConfigs reelsConfigs, IReelEngine reelEngine)
        {
            _counterController = counterController;
            _regularConfig = regularConfig;
            _freeSpinsConfig = freeSpinsConfig;
            _iconCounterFactory = iconCounterFactory;
            _scatterCountersHolder = scatterCountersHolder;
            _iconsHolder = iconsHolder;
            _controlFactory = controlFactory;
            _soundPlayer = soundPlayer;
            _reelsConfigs = reelsConfigs;
            _reelEngine = reelEngine;
        }

        public async Task ProcessItemsAsync(IEnumerable<Slot280PositionedItemInfo> counterInfos,
            CancellationToken token)
        {
            // Switches the counter controller to its free-spin state before any AddFreeSpins call
            // below.
            _counterController.FreeSpinsState();

            // Grouping by X gives one group per reel, in the order the reels first appear in the
            // input. Awaiting each group keeps the reel sequences from overlapping.
            foreach (var reelCounterInfos in counterInfos.GroupBy(c => c.Position.X))
            {
                await ProcessReelItemsAsync(reelCounterInfos, token);
            }

            // Waits once after every reel is done, then removes only the trigger icons. Counters
            // in the other holder stay.
            await GameTimer.Wait(_freeSpinsConfig.DelayIconsDisapearing, null, token);

            _iconsHolder.RemoveAllItems();
        }

        private async Task ProcessReelItemsAsync(IEnumerable<Slot280PositionedItemInfo> counterInfos,
            CancellationToken token)
        {
            var counterInfosList = counterInfos.ToList();

            // GroupBy never yields an empty group, so the first item always exists and anchors
            // this reel's trigger icon.
            var iconCouter = counterInfosList.FirstOrDefault();
            var reel = iconCouter.Position.X;
            var line = iconCouter.Position.Y;
            // X comes from the force-stopped reel entity's Position component. Y is computed below
            // from line numbers.
            var entity = _reelEngine.GetForceStopedEntity(reel, line);
            var indexOf = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.Position);
            var position = entity.Get<Vector2D>(indexOf);

            var triggerIcon = await _controlFactory.CreateAndInitializeAsync<Slot290TriggerIconUiControl>(token);

            // Symbol size always comes from the default reel engine's config.
            var config = _reelsConfigs.ReelsConfigs[_regularConfig.DefaultReelEngine];
            
            //Сonverting the last place where the counter will be when it stops
            var lastPosition = (line - iconCouter.Size.Height) + counterInfosList.Count;
            
            triggerIcon.TransformModel.Position =
                new Vector2D(position.X,
                    position.Y <= 0f && lastPosition<0 ? lastPosition * config.SymbolSize.Y : line * config.SymbolSize.Y
                    );
            
            // Added to the icons holder before animating, so the final RemoveAllItems in
            // ProcessItemsAsync clears it.
            _iconsHolder.AddItem(triggerIcon);

            triggerIcon.Anim();

            _soundPlayer.PlaySound();

            // Counters appear only after the trigger delay has passed.
            await GameTimer.Wait(_freeSpinsConfig.DelayIcons, null, token);
            //Animation from the bottom to the top
            counterInfosList.Reverse();

            // Items are processed strictly one at a time, and null entries are skipped.
            foreach (var counterInfo in counterInfosList)
            {
                if (counterInfo != null)
                    await ProcessIconAsync(counterInfo, token);
            }
        }

        private async Task ProcessIconAsync(Slot280PositionedItemInfo counterInfo, CancellationToken token)
        {
            var reel = counterInfo.Position.X;
            var line = counterInfo.Position.Y;
            var config = _reelsConfigs.ReelsConfigs[_regularConfig.DefaultReelEngine];
            // Only X is taken from the entity here. Y ignores the entity and uses the item's own
            // line.
            var entity = _reelEngine.GetForceStopedEntity(reel, line);
            var indexOf = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.Position);
            var position = entity.Get<Vector2D>(indexOf);

            var counter = await _iconCounterFactory.CreateIconCounterAsync(counterInfo, token);
            counter.Node.TransformModel.Position = new Vector2D(position.X, config.SymbolSize.Y * line);
            _scatterCountersHolder.AddItem(counter.Node);

            // Free spins are added as each counter appears, so the total climbs step by step with
            // the visuals.
            _counterController.AddFreeSpins(counterInfo.ItemId);
            // This delay paces the next counter on the same reel.
            await GameTimer.Wait(_freeSpinsConfig.DelayScatterCount, null, token);
        }
    }
}
