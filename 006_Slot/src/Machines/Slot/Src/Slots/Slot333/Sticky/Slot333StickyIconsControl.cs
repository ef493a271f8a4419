/*
 * Keeps one chip per grid position over the respin reels, creating each chip on first use through
 * the UI factory. Each chip is placed at the respin engine's icon position, and the same reel is
 * blanked on the matching single-row engine. A two-level cancellation scheme separates reset from
 * disposal. The reset token, linked to the dispose token, is replaced on every ResetAll, so chip
 * creations still in flight from before a reset stop without adding their chip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot326.Config;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;
using XLog;

namespace TelmeRia.Slot.Slot.Slot333.Sticky
{
    public class Slot333StickyIconsControl : ISlot326StickyUiControl, IDisposable
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(Slot333StickyIconsControl), (LogConfig)null);
        /// <summary>
        /// Keyed by flat position, where position = row * reelCount + reel. Holds at most one chip
        /// per position.
        /// </summary>
        private readonly IDictionary<int, Slot326ChipUiControlBase> _chips = (IDictionary<int, Slot326ChipUiControlBase>)new Dictionary<int, Slot326ChipUiControlBase>();
        private readonly CancellationTokenSource _disposeTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Recreated on every ResetAll; _sct always holds this source's current token.
        /// </summary>
        private CancellationTokenSource _resetTokenSource;
        private CancellationToken _sct;
        private const string Holder = "stickyicons_holder";
        private readonly ISlotSwitcherModesEngineConfig _slotSwitchEngineConfig;
        private readonly Slot333GameMusicController _gameMusicController;
        private readonly ISlotUiControlFactory _factory;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlot326BaseConfig _baseConfig;
        private readonly CancellationToken _cancelationToken;
        private readonly Lazy<ContainerNode> _holder;

        public Slot333StickyIconsControl(
          ISlotSceneProvider scene,
          ISlotUiControlFactory factory,
          IMultiReelEngine multiReelEngine,
          ISlot326BaseConfig baseConfig,
          ISlotSwitcherModesEngineConfig slotSwitchEngineConfig,
          Slot333GameMusicController gameMusicController)
        {
            this._factory = factory;
            this._multiReelEngine = multiReelEngine;
            this._baseConfig = baseConfig;
            this._slotSwitchEngineConfig = slotSwitchEngineConfig;
            this._gameMusicController = gameMusicController;
            // Looked up by ID on first use, so the slot scene must hold the holder node before the
            // first chip is added or the first reset.
            this._holder = new Lazy<ContainerNode>((Func<ContainerNode>)(() => scene.SlotScene.FindById<ContainerNode>("stickyicons_holder")));
            this._cancelationToken = this._disposeTokenSource.Token;
            this._resetTokenSource = CancellationTokenSource.CreateLinkedTokenSource(this._cancelationToken);
            this._sct = this._resetTokenSource.Token;
        }

        public async void SetStickyIcon(
          int position,
          double value,
          bool animated,
          int jackpotId,
          bool updated)
        {
            try
            {
                // The token is captured before awaiting, so a ResetAll during creation is seen
                // here even though _sct has since been replaced.
                CancellationToken token = this._sct;
                if (token.IsCancellationRequested)
                    return;
                await this.CreateChipAsync<Slot326ChipUiControlBase>(position);
                // The chip may be missing if creation stopped on cancellation.
                if (token.IsCancellationRequested || !this._chips.ContainsKey(position))
                    return;
                // Only negative jackpot IDs get a coin value; otherwise the chip is shown with its
                // jackpot ID and no value text.
                if (jackpotId < 0)
                    this.SetChipText(position, value);
                // For a position that already has a chip, this re-shows the existing chip.
                this._chips[position].Show(animated, jackpotId, updated);
                // Uses the dispose token rather than the reset token, so ResetAll does not cut a
                // sticky sound already playing.
                await this._gameMusicController.PlayStickyIconAsync(this._cancelationToken);
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their message only and not rethrown.
                Slot333StickyIconsControl.Logger.Error("Error when set sticky icons: " + ex.Message, (Exception)null);
            }
        }

        public void ResetAll()
        {
            // Cancelling before replacing the source makes any pending SetStickyIcon or
            // CreateChipAsync holding the old token bail out.
            this._resetTokenSource.Cancel();
            this._resetTokenSource.Dispose();
            // After Dispose the dispose token is already cancelled, so this new linked source
            // starts cancelled and later SetStickyIcon calls return at once.
            this._resetTokenSource = CancellationTokenSource.CreateLinkedTokenSource(this._cancelationToken);
            this._sct = this._resetTokenSource.Token;
            if (this._holder == null || this._holder.Value == null)
                return;
            // Chips are detached from the holder and then dropped from the dictionary, so GetItem
            // returns null until new chips are set.
            this._holder.Value.RemoveAllChildren((ComponentRemoveMode)2);
            this._chips.Clear();
        }

        public void Dispose()
        {
            if (!this._disposeTokenSource.IsCancellationRequested)
                this._disposeTokenSource.Cancel();
            // The dispose token is cancelled first, so the source ResetAll creates is already
            // cancelled.
            this.ResetAll();
        }

        /// <summary>
        /// Looks a chip up by its stored Position rather than its key, and returns null if no chip
        /// matches.
        /// </summary>
        public ContainerNode GetItem(int index) => this._chips.Values.FirstOrDefault<Slot326ChipUiControlBase>((Func<Slot326ChipUiControlBase, bool>)(x => x.Position == index));

        public void Initialize()
        {
        }

        private async Task CreateChipAsync<T>(int position) where T : Slot326ChipUiControlBase
        {
            // An existing chip at this position is reused; nothing new is created.
            if (this._chips.ContainsKey(position))
                return;

            CancellationToken token = this._sct;
            // The token is both the cancellation token and the factory's argument.
            Slot326ChipUiControlBase chip = await this._factory.CreateAndInitializeAsync<T>(token, (object)token);
            if (token.IsCancellationRequested)
                return;
            TelmeRia.Core.ReelEngine engine = this._multiReelEngine.ReelEngines[this._slotSwitchEngineConfig.RespinSlotMode];
            // Example: with 5 reels, position 7 becomes point (2, 1), so reel 2 on row 1.
            Point point = Slot333StickyIconsControl.GetPoint(engine.InternalConfig.ReelCount, position);
            Vector2D iconPositionOnReel = engine.GetIconPositionOnReels(point);
            chip.Position = position;
            ((AbstractNode)chip).TransformModel.Position = iconPositionOnReel;
            // Blanks the chip's cell on the single-row engine beneath it before the chip is added
            // to the holder.
            this.ClearIconPositionOnReel(point.X, point.Y);
            this._holder.Value.AddChild(chip);
            this._chips[position] = chip;
        }

        private void SetChipText(int position, double value)
        {
            if (!this._chips.ContainsKey(position) || this._chips[position] == null)
                return;
            this._chips[position].SetCoinValue(value);
        }

        /// <summary>
        /// Converts a flat row-major position to (reel, row).
        /// </summary>
        private static Point GetPoint(int reelCount, int icon) => new Point(icon % reelCount, icon / reelCount);

        private void ClearIconPositionOnReel(int reel, int line)
        {
            // Row engines follow the respin engine in order, so row 1 maps to RespinSlotMode + 1.
            // Indices past the engine count are skipped.
            int engineIndex = this._slotSwitchEngineConfig.RespinSlotMode + line;
            if (engineIndex >= this._multiReelEngine.ReelEngines.Count)
                return;
            TelmeRia.Core.ReelEngine reelEngine = this._multiReelEngine.ReelEngines[engineIndex];
            // Rows 0 and 1 of this reel are both set to the configured empty icon.
            reelEngine.ForceSetIconId(reel, 0, this._baseConfig.EmptyIconId);
            reelEngine.ForceSetIconId(reel, 1, this._baseConfig.EmptyIconId);
        }
    }
}
