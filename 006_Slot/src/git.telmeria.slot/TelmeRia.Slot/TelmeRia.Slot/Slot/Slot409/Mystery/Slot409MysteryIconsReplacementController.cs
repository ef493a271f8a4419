/*
 * Applies the server's mystery icon replacements from the current spin response, each turning
 * FromIconId at a position into ToIconId. ReplaceIcons writes them into the active reel engine's
 * stopped or force-stopped reels, while ReplaceMysteryIcons rewrites a matrix of icon ids, and
 * RevertGameFieldReplacement runs it on the response's own ViewReels. IsAnyReplacement tells
 * callers whether the current response has any replacement to apply.
 */
namespace TelmeRia.Slot.Slot.Slot409.Mystery
{
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Maas.Model.MysteryIconReplacement;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Shared.Slot.ReelEngineInfra;
    using TelmeRia.Slot.Slot.Slot409.Model;
    using Monosyne.Ext;
    using System;
    using System.Linq;

    public class Slot409MysteryIconsReplacementController
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<Slot409MaasSpinModel> _responseProvider;

        public Slot409MysteryIconsReplacementController(IMultiReelEngine multiReelEngine,
            IResponseProvider<Slot409MaasSpinModel> responseProvider)
        {
            this._multiReelEngine = multiReelEngine;
            this._responseProvider = responseProvider;
        }

        /// <summary>
        /// Each step of the chain may be null; comparing with == true turns any null into false, so
        /// true means a response with a non-empty replacement list.
        /// </summary>
        public bool IsAnyReplacement()
        {
            return this._responseProvider.Current
                ?.MysteryIconReplacements
                ?.IconReplacements
                ?.Any() == true;
        }

		/// <summary>
		/// Works only on the given id matrix and never touches the reel engines; each entry builds
		/// an IconIndex from its position and FromIconId and hands it to ReplaceIcon with the
		/// ToIconId.
		/// </summary>
		public void ReplaceMysteryIcons(System.Collections.Generic.List<System.Collections.Generic.List<int>> viewReels, System.Collections.Generic.List<SlotMysteryIconReplacementModel> replacements)
        {
            if (replacements.IsNullOrEmpty())
            {
                return;
            }

            foreach (var iconReplacement in replacements)
            {
                var icon = new IconIndex(iconReplacement.Position.X, iconReplacement.Position.Y, iconReplacement.FromIconId);
                viewReels.ReplaceIcon(icon, iconReplacement.ToIconId);
            }
        }

        public void RevertGameFieldReplacement()
        {
            // Uses the current response's ViewReels as the matrix and its replacement list as the
            // input.
            this.ReplaceMysteryIcons(this._responseProvider.Current?.ViewReels, this._responseProvider.Current?.MysteryIconReplacements?.IconReplacements);
        }

        public void ReplaceIcons()
        {
            // The same replacement list that IsAnyReplacement checks.
            var replacements = this._responseProvider.Current?.MysteryIconReplacements?.IconReplacements;

            if (replacements.IsNullOrEmpty())
            {
                return;
            }

            foreach (var mysteryIconReplacementModel in replacements)
            {
                // Each entry is handled separately by ReplaceIcon, which catches its own errors,
                // so one failed position does not stop the rest.
                this.ReplaceIcon(new IconIndex(mysteryIconReplacementModel.Position.X, mysteryIconReplacementModel.Position.Y, mysteryIconReplacementModel.FromIconId), mysteryIconReplacementModel.ToIconId);
            }
        }

        /// <summary>
        /// Only the first active reel engine is changed. A stopped entity at the position gets
        /// SetIconId; otherwise a force-stopped entity gets ForceSetIconId; if neither exists, or
        /// no engine is active, nothing happens.
        /// </summary>
        private void ReplaceIcon(TelmeRia.Core.BaseGame.IconIndex iconIndex, int iconId)
        {
            try
            {
                // FirstOrDefault yields null when no engine is active, and the null-conditional
                // checks below then both fail.
                var currentReelEngine = this._multiReelEngine.ReelEngines.FirstOrDefault(r => r.Active);

                if (currentReelEngine?.GetStopedEntity(iconIndex.Reel, iconIndex.Line) != null)
                {
                    currentReelEngine.SetIconId(iconIndex.Reel, iconIndex.Line, iconId);
                }
                else if (currentReelEngine?.GetForceStopedEntity(iconIndex.Reel, iconIndex.Line) != null)
                {
                    currentReelEngine.ForceSetIconId(iconIndex.Reel, iconIndex.Line, iconId);
                }
            }
            catch (Exception e)
            {
                // Failures are logged with the reel and line and not rethrown, so the caller's
                // loop continues.
                Monosyne.Dev.Log.Error($"Slot409: mystery icon replacement failed at reel {iconIndex.Reel}, line {iconIndex.Line}", e);
            }
        }
    }
}
