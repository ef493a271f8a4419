/*
 * Animates the scatter icons of the current spin flying out of their reel positions. FlyAsync asks
 * the provider for the scatter positions and maps each one's drawable index to an icon id through
 * the injected table. For each match it creates a fly-icon control under the scene's fly_holder
 * node and collects that control's fly action. All actions then run in parallel on the frame
 * pulse, after which the holder is emptied. Cancellation or any other failure also empties the
 * holder, and failures other than cancellation are logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Actions.Interval;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using XLog;

namespace TelmeRia.Slot.Slot.Slot390.FlyIcons
{
    public class Slot390FlyIconsController
    {
        private const string FlyHolderId = "fly_holder";
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot390FlyIconsController));

        /// <summary>
        /// Lazy, so the holder is looked up in the slot scene only on first use; ClearHolder checks
        /// IsValueCreated so that it never forces this lookup.
        /// </summary>
        private readonly Lazy<ControlNode> _flyHolder;
        /// <summary>
        /// Maps an icon id to the drawable indices it covers; for any index, the first entry whose
        /// list contains it wins.
        /// </summary>
        private readonly IDictionary<string, List<int>> _scatterColorByIconId;
        private readonly Slot390FlyIconsProvider _flyIconsProvider;
        private readonly IFramePulse _framePulse;
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        public Slot390FlyIconsController(IDictionary<string, List<int>> scatterColorByIconId,
            Slot390FlyIconsProvider flyIconsProvider, IFramePulse framePulse,
            ISlotUiControlFactory slotUiControlFactory, ISlotSceneProvider slotSceneProvider)
        {
            _scatterColorByIconId = scatterColorByIconId;
            _flyIconsProvider = flyIconsProvider;
            _framePulse = framePulse;
            _slotUiControlFactory = slotUiControlFactory;
            _flyHolder = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(FlyHolderId));
        }

        public async Task FlyAsync(System.Threading.CancellationToken token)
        {
            try
            {
                var positions = _flyIconsProvider.GetPositions();
                // With no scatters, or with no spin model or view reels, the method returns
                // without touching the scene.
                if (positions.IsNullOrEmpty())
                {
                    return;
                }
                // Seeded with a zero-length action so the parallel group always has at least one
                // entry, even when no position maps to an icon.
                var fallingActions = new List<AbstractIntervalAction>()
                {
                    new EmptyIntervalAction(0.0f),
                };

                foreach (var icon in positions)
                {
                    // When nothing matches, FirstOrDefault returns a default pair whose Key is
                    // null, and the position is skipped; for example index 7 with a table of a
                    // mapped to [5] and b mapped to [7, 9] gives b.
                    var iconId = _scatterColorByIconId
                        .FirstOrDefault(x => x.Value.Contains(icon.DrawableIndex)).Key;

                    if (iconId.IsNullOrEmpty()) continue;

                    // Controls are created one at a time, each awaited before the next, with the
                    // icon id passed to the factory.
                    var flyIconUiControl = await _slotUiControlFactory
                        .CreateAndInitializeAsync<Slot390FlyIconUiControl>(token, iconId);

                    if (flyIconUiControl == null) continue;
                        
                    _flyHolder.Value.AddChild(flyIconUiControl);

                    fallingActions.Add(flyIconUiControl.FlyAsync($"pos_{icon.Line}_{icon.Reel}"));
                }

                // The holder is cleared only after every parallel action has finished, and the
                // token is passed both to StartActionAsync and to WithCancellation.
                await _framePulse
                    .StartActionAsync(new SequenceInterval(
                        new ParallelInterval(fallingActions),
                        new FuncIntervalAction(ClearHolder, true)), token)
                    .WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
                // On cancellation the spawned icons are removed and the method ends without
                // rethrowing.
                ClearHolder();
            }
            catch (Exception ex)
            {
                // Any other error also clears the holder; it is then logged by its message and
                // rethrown to the caller.
                ClearHolder();
                Log.Error("Exception was thrown with message " + ex.Message);
                throw;
            }
        }

        private void ClearHolder()
        {
            // Skips clearing when the holder was never resolved, for example when cancellation
            // comes before the first control is added.
            if (_flyHolder != null && _flyHolder.IsValueCreated)
            {
                _flyHolder.Value.RemoveAllChildren();
            }
        }
    }
}
