/*
 * Creates sticky icon scenes for a set of reel engine mappings and places them over their cells.
 * For each mapping it picks a left or right flying icon and starts one load per icon. All loads
 * run concurrently and are awaited together. Each load creates the sticky scene and, when shadows
 * are requested, a flying scene, writing both into the passed icon objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.SlotCommon.Slot264;
using TelmeRia.Slot.Slot.Slot264.Mapping;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot264.StickyIcons.StickyLoader
{
    internal class Slot264StickyLoader : ISlot264StickyLoader
    {
        private readonly IStageHolder _stageHolder;

        private readonly ISlotUiControlFactory _uiControlFactory;

        private readonly Slot264Config _slotConfig;

        public Slot264StickyLoader(
            IStageHolder stageHolder,
            ISlotUiControlFactory uiControlFactory,
            Slot264Config slotConfig
        )
        {
            _stageHolder = stageHolder;
            _uiControlFactory = uiControlFactory;
            _slotConfig = slotConfig;
        }

        public async Task LoadStickyObjectsAsync<T>(IReadOnlyList<Slot264ReelEngineMapping> mappings,
            bool isShadowsLoaded)
            where T : Slot264StickyIconUiControl
        {
            // Only cancellation is swallowed; any other failure from a load propagates to the
            // caller.
            try
            {
                List<Task<Slot264StickedIcon>> taskList = new List<Task<Slot264StickedIcon>>();
                foreach (Slot264ReelEngineMapping mapping in mappings)
                {
                    // A respin engine whose start index is a multiple of the regular field length
                    // uses the right-flying icon. For example, with a length of 5, start index 5
                    // gives 0 and "fly_icon_right", while start index 3 gives "fly_icon_left".
                    var lastReelsInRespinEngine =
                        (_slotConfig.Respins.RespinEnginesStartIndexes[mapping.EngineIndex]) %
                        _slotConfig.Regular.GameFieldLength == 0;
                    string flyingIconName = lastReelsInRespinEngine ? "fly_icon_right" : "fly_icon_left";
                    // Icons are ordered from the highest reel down, so loads are started in that
                    // order. Children are added as each load completes, so the order of added
                    // children depends on completion.
                    var allTasks = mapping.IconsToStick.OrderByDescending(i => i.Icon.Reel).ToList()
                        .Select(
                            i => LoadStickyObjectAsync<T>(i, "sticky_icons", flyingIconName, mapping.ReelEngine,
                                mapping.StickyHolder, mapping.FlyHolder, isShadowsLoaded)).ToList();
                    taskList.AddRange(allTasks);
                }

                await Task.WhenAll(taskList);
            }
            catch (System.OperationCanceledException)
            {
                // ignore
            }
        }

        private async Task<Slot264StickedIcon> LoadStickyObjectAsync<T>(Slot264StickedIcon icon,
            string stickyIconName, string flyingIconName, ReelEngine reelEngine,
            ContainerNode stickyHolder, ContainerNode flyHolder, bool isShadowsLoaded)
            where T : Slot264StickyIconUiControl
        {
            // The position is taken before any await, so it does not depend on when the scene
            // finishes loading.
            var position = GetPosition(reelEngine, icon.Icon.Reel, icon.Icon.Line);
            icon.StickyIconScene = await _uiControlFactory.CreateAndInitializeAsync<T>(
                _stageHolder.CurrentStage.StageCancellationToken, stickyIconName);
            icon.StickyIconScene.TransformModel.Position = position;
            stickyHolder.AddChild(icon.StickyIconScene);
            // Without shadows, FlyingIconScene is left unset on the icon.
            if (!isShadowsLoaded) return icon;
            icon.FlyingIconScene =
                await _uiControlFactory.CreateAndInitializeAsync<T>(_stageHolder.CurrentStage.StageCancellationToken,
                    flyingIconName);
            // The flying icon starts at the same cell position as the sticky icon, but within the
            // fly holder.
            icon.FlyingIconScene.TransformModel.Position = position;
            flyHolder.AddChild(icon.FlyingIconScene);
            return icon;
        }

        protected Vector2D GetPosition(ReelEngine engine, int reelIndex, int lineIndex) =>
            new Vector2D(engine.ReelConfig.SymbolSize.X * reelIndex, engine.ReelConfig.SymbolSize.Y * lineIndex);
    }
}
