/*
 * Extension methods that read a spin response. They turn flat reel positions into icon indexes
 * through the view reels, look up feature messages by trigger type, and read progressive states
 * and their checkpoints. Most lookups return an empty list, false or a default value when the
 * backing collection is null or has no match. The Get methods for a single progressive state by id
 * or type throw instead. Overloads that omit a reel count use the view reels' count.
 */
using System;
using TelmeRia.Core.BaseGame;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot
{
	public static class SpinResponseExtensions
	{
		public static RateStatus GetRateStatus(this TelmeRia.Core.ReelNetAPI.SpinResponse response) {
			// The cast lifts the enum to nullable, so a missing rate status maps to
			// RateStatus.Undefined instead of throwing.
			return (RateStatus?) response.RateStatusEnum ?? RateStatus.Undefined;
		}

		public static IList<IconIndex> FindIcons(this global::TelmeRia.Core.ReelNetAPI.SpinResponse response, IList<int> icons)
		{
			return response.ViewReels.Find(icons);
		}

		public static IList<IconIndex> FindIcons(this global::TelmeRia.Core.ReelNetAPI.SpinResponse response, params int[] icons)
		{
			return response.ViewReels.Find(icons);
		}

		public static int GetIconByPosition(this global::TelmeRia.Core.ReelNetAPI.SpinResponse response, int position)
		{
			// Only the DrawableIndex of the icon found at the flat position is returned, not the
			// whole IconIndex.
			return response.ViewReels.GetIndex(position).DrawableIndex;
		}

		public static IList<IconIndex> FromStickyIndexes(this TelmeRia.Core.ReelNetAPI.SpinResponse response, int reelCount)
		{
			return response.GetIconIndexes(response.StickyIndexes, reelCount);
		}

		public static IList<IconIndex> GetIconIndexes(this TelmeRia.Core.ReelNetAPI.SpinResponse response, IList<int> positions)
		{
			return response.GetIconIndexes(positions, response.ViewReels.Count);
		}

		public static IList<IconIndex> GetIconIndexes(this TelmeRia.Core.ReelNetAPI.SpinResponse response, IList<int> positions, int reelCount)
		{
			List<IconIndex> list = new List<IconIndex>();
			// Null or empty positions give a new empty list, never null, so callers can iterate
			// the result directly.
			if (positions.IsNullOrEmpty()) return list;

			foreach (var position in positions)
			{
				list.Add(response.GetIconIndex(position, reelCount));
			}
			return list;
		}

		public static IconIndex GetIconIndex(this TelmeRia.Core.ReelNetAPI.SpinResponse response, int position)
		{
			return response.GetIconIndex(position, response.ViewReels.Count);
		}

		public static IconIndex GetIconIndex(this TelmeRia.Core.ReelNetAPI.SpinResponse response, int position, int reelCount)
		{
			// GetIndex takes the reel count first and the position second, which is the reverse of
			// this method's parameter order.
			return response.ViewReels.GetIndex(reelCount, position);
		}

		public static IList<IconIndex> FromStickyIndexes(this TelmeRia.Core.ReelNetAPI.SpinResponse response)
		{
			return response.FromStickyIndexes(response.ViewReels.Count);
		}

		public static bool TryGetFeature(this TelmeRia.Core.ReelNetAPI.SpinResponse response, string featureType, out global::TelmeRia.Core.ReelNetAPI.Model.FeatureMessage message)
		{
			// Only the first feature with a matching trigger type is taken. If Features is null,
			// message stays null and the method returns false.
			message = response.Features?.FirstOrDefault((i) => i.TriggerType == featureType);
			return message != null;
		}

		public static int GetActiveGameZone(this TelmeRia.Core.ReelNetAPI.SpinResponse response, int regularSlotZone = 0)
		{
			// A null response, a null zone list and an empty zone list all yield regularSlotZone,
			// which is 0 unless given. Otherwise the first listed zone wins.
			if (response == null) return regularSlotZone;

			var activeGameZones = response.ActiveGameZones;
			if (activeGameZones == null || activeGameZones.Count == 0)
			{
				return regularSlotZone;
			}
			return activeGameZones.First();
		}

		public static int GetLastDenomination(this TelmeRia.Core.ReelNetAPI.SpinResponse response)
		{
			var denominations = response.GetDenominationFeature();
			// The denomination feature must hold at least one value, because the last element is
			// read by index with no count check.
			return denominations[denominations.Count - 1];
		}

		public static bool IsFeatureExists(this TelmeRia.Core.ReelNetAPI.SpinResponse response, string featureType) {
			return response.Features != null && response.Features.Any((f) => f.TriggerType == featureType);
		}

		public static T GetFeatureValue<T>(this TelmeRia.Core.ReelNetAPI.SpinResponse response, string featureType,
			T defaultValue = default(T)) {
			var values = response.GetFeatureValues<T>(featureType);
			// Returns the first value of the first matching feature, or defaultValue when the
			// feature is absent or has no values.
			return values.Count > 0 ? values[0] : defaultValue;
		}

		public static IList<T> GetFeatureValues<T>(this TelmeRia.Core.ReelNetAPI.SpinResponse response, string featureType, Func<TelmeRia.Core.ReelNetAPI.Model.FeatureMessage, IList<T>> selector) {
			var values = new List<T>();

			if (response.Features == null || response.Features.Count == 0) {
				return values;
			}

			var feature = response.Features.FirstOrDefault((f) => f.TriggerType == featureType);
			if (feature == null) {
				return values;
			}

			// Without a selector, the feature's Values are cast element by element to T, so an
			// element of another type throws InvalidCastException when the list is filled. Only
			// the first matching feature contributes.
			values.AddRange(selector != null ? selector(feature) : feature.Values.Cast<T>());
			return values;
		}

		public static IList<T> GetFeatureValues<T>(this TelmeRia.Core.ReelNetAPI.SpinResponse response, string featureType) {
			return response.GetFeatureValues<T>(featureType, null);
		}

		public static IList<T> GetAllFeaturesValues<T>(this TelmeRia.Core.ReelNetAPI.SpinResponse response, string featureType, Func<IEnumerable<TelmeRia.Core.ReelNetAPI.Model.FeatureMessage>, IList<T>> selector)
		{
			var values = new List<T>();

			if (response.Features == null || response.Features.Count == 0) {
				return values;
			}

			var features = response.Features.Where((f) => f.TriggerType == featureType);
			if (features == null || !features.Any()) {
				return values;
			}

			// Unlike GetFeatureValues, every feature with the trigger type contributes. Without a
			// selector, their values are concatenated in feature order before the cast to T.
			values.AddRange(selector != null ? selector(features) : features.SelectMany((f)=> f.Values).Cast<T>());
			return values;
		}

		public static IList<T> GetAllFeaturesValues<T>(this TelmeRia.Core.ReelNetAPI.SpinResponse response, string featureType) {
			return response.GetAllFeaturesValues<T>(featureType, null);
		}

		public static bool TryGetFeatureValue<TValue>(this TelmeRia.Core.ReelNetAPI.SpinResponse response, string featureType, Func<TelmeRia.Core.ReelNetAPI.SpinResponse, TValue> selector, out TValue value) {
			if (response.IsFeatureExists(featureType))
			{
				// The selector receives the whole response, not the matched feature, and runs only
				// when such a feature exists.
				value = selector(response);
				return true;
			}

			value = default(TValue);
			return false;
		}

		public static bool IsScatterTypeMinigame(this TelmeRia.Core.ReelNetAPI.SpinResponse response)
		{
			// The comparison is an exact, case-sensitive string match. IsScatterTypeFreeSpins
			// works the same way.
			return response.ScatterType == "MINI_GAME";
		}

		public static bool IsScatterTypeFreeSpins(this TelmeRia.Core.ReelNetAPI.SpinResponse response)
		{
			return response.ScatterType == "FREE_SPINS";
		}

		public static IList<ProgressiveState> GetProgressiveStates(this TelmeRia.Core.ReelNetAPI.SpinResponse response)
		{
			if(response.ProgressiveStates != null)
				return response.ProgressiveStates.Cast<ProgressiveState>().ToList();

			return new List<ProgressiveState>();
		}

		public static int GetProgressValue(this TelmeRia.Core.ReelNetAPI.SpinResponse response, int progressiveId)
		{
			// Single throws when no state has the id and also when several share it.
			return response.GetProgressiveStates().Single(x=>x.id == progressiveId).currentProgress;
		}

		public static int GetProgressValue(this TelmeRia.Core.ReelNetAPI.SpinResponse response)
		{
			// First throws when there are no progressive states.
			return response.GetProgressiveStates().First().currentProgress;
		}

		public static int TryGetProgressValue(this TelmeRia.Core.ReelNetAPI.SpinResponse response, int progressiveId, int defaultValue = 0)
		{
			// A missing id gives defaultValue instead of throwing.
			return response.GetProgressiveStates().FirstOrDefault((i) => i.id == progressiveId)?.currentProgress ?? defaultValue;
		}

		public static long GetTotalBet(this TelmeRia.Core.ReelNetAPI.SpinResponse response)
		{
			// The product is computed in long. For example, 25 lines at a bet value of 40 gives a
			// total bet of 1000.
			return response.LinesCount * (long)response.Bet.Value;
		}

		public static bool TryGetProgressiveState(this TelmeRia.Core.ReelNetAPI.SpinResponse response, int id, out ProgressiveState state)
		{
			IList<ProgressiveState> progressiveStates = response.GetProgressiveStates();
			if(progressiveStates.IsNullOrEmpty())
			{
				state = null;
				return false;
			}

			// The first state with a matching id is returned. Duplicate ids after it are ignored.
			state = progressiveStates.FirstOrDefault((i) => i.id == id);
			return state != null;
		}

		public static bool TryGetProgressiveState(this TelmeRia.Core.ReelNetAPI.SpinResponse response, string progressiveType, out ProgressiveState state)
		{
			IList<ProgressiveState> progressiveStates = response.GetProgressiveStates();
			if(progressiveStates.IsNullOrEmpty())
			{
				state = null;
				return false;
			}

			state = progressiveStates.FirstOrDefault((i) => i.progressiveType == progressiveType);
			return state != null;
		}

		public static ProgressiveState GetProgressiveState(this TelmeRia.Core.ReelNetAPI.SpinResponse response)
		{
			// Returns null when there are no progressive states.
			return response.GetProgressiveStates()?.FirstOrDefault();
		}

		public static ProgressiveState GetProgressiveState(this TelmeRia.Core.ReelNetAPI.SpinResponse response, int id)
		{
			if(response.TryGetProgressiveState(id, out ProgressiveState state))
			{
				return state;
			}

			// GetProgressiveState throws ArgumentException naming the id, while
			// TryGetProgressiveState reports a missing id by returning false.
			throw new ArgumentException("Can't find progressive state with id=" + id);
		}

		public static ProgressiveState GetProgressiveState(this TelmeRia.Core.ReelNetAPI.SpinResponse response, string progressiveType)
		{
			if(response.TryGetProgressiveState(progressiveType, out ProgressiveState state))
			{
				return state;
			}

			throw new ArgumentException("Can't find progressive state with progressiveType=" + progressiveType);
		}

		public static bool IsInWinLines(this TelmeRia.Core.ReelNetAPI.SpinResponse response, int reel, int line)
		{
			var viewReels = response.ViewReels;
			int iconIndex = (line * viewReels.Count) + reel;
			return response.WinLines.Any((l) => l.IconsIndexes.Contains(iconIndex));
		}

		public static bool TryGetCheckpoint(this ProgressiveState state, string winType, out ProgressiveCheckpoint checkpoint)
		{
			// Null or empty checkpoints report false with a null checkpoint. Otherwise the first
			// checkpoint with a matching winType is used.
			if(state.checkpoints.IsNullOrEmpty())
			{
				checkpoint = null;
				return false;
			}

			checkpoint = state.checkpoints.FirstOrDefault((x) => x.winType == winType);
			return checkpoint != null;
		}
	}
}
