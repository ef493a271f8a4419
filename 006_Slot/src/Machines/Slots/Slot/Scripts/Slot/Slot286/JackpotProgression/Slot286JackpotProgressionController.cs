/*
 * Tracks collected progression icons and drives their letter nodes. Letter nodes "letter_0" onward
 * are built lazily on first use. AnimAsync and RecoverProgression add icon ids to a shared win
 * list and change letter states. IsJackpotWin checks a jackpot's full icon list against that list.
 * ResetProgression clears the list and returns every letter to its default state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot286.JackpotProgression
{
	public class Slot286JackpotProgressionController
	{
		private readonly Lazy<List<Slot286JackpotLetter>> _jackpotProgressions;
		private readonly Slot286JackpotProgressionConfig _progressionConfig;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly ISlotSceneProvider _slotSceneProvider;
		/// <summary>
		/// Only ResetProgression clears this list. Ids are appended without a duplicate check, and
		/// ResetIdProgression leaves the list unchanged.
		/// </summary>
		private readonly IList<int> _winList = new List<int>();

		public Slot286JackpotProgressionController(ISlotSceneProvider slotSceneProvider,
			IResponseProvider<SpinResponse> responseProvider,
			Slot286JackpotProgressionConfig progressionConfig)
		{
			_progressionConfig = progressionConfig;
			_slotSceneProvider = slotSceneProvider;
			_responseProvider = responseProvider;
			_jackpotProgressions = new Lazy<List<Slot286JackpotLetter>>(() => GetJackpotProgressions());
		}


		private List<Slot286JackpotLetter> GetJackpotProgressions()
		{
			var result = new List<Slot286JackpotLetter>();
			var container = _slotSceneProvider.SlotScene.FindById<AbstractNode>(_progressionConfig.JackpotProgressionItemsHolder);
			// With the defaults, 4+5+5+5 = 19 letters are created, at indexes 0 to 18.
			var count = _progressionConfig.JackpotProgressions.Select(i => i.Value).Sum();
			for (var i = 0; i < count; i++)
			{
				var node = container.FindById<AbstractNode>(string.Format(_progressionConfig.JackpotProgressionItem, i));
				result.Add(new Slot286JackpotLetter(node, i));
			}

			return result;
		}

		public void ResetProgression()
		{
			_winList.Clear();
			_jackpotProgressions.Value.ForEach(i => i.SetDefaultState());
		}

		public bool IsJackpotWin(int key)
		{
			return _progressionConfig.FreeSpinsJackpots[key].All(i => _winList.Contains(i));
		}

		public void ResetIdProgression(int jackpotId)
		{
			// Example for jackpot 2: start = 4 + 5 = 9 and end = 9 + 5 = 14, so letters 9 to 13
			// return to the default state.
			var startCursor = _progressionConfig.JackpotProgressions.Where(i => i.Key < jackpotId).Select(i => i.Value).Sum();
			var endCursor = startCursor + _progressionConfig.JackpotProgressions[jackpotId];

			for (var i = startCursor; i < endCursor; i++)
			{
				_jackpotProgressions.Value[i].SetDefaultState();
			}
		}

		public Task AnimAsync(int iconId, CancellationToken token)
		{
			// The icon id is converted to a letter index by subtracting the shift: icon 30 with
			// shift 23 gives index 7.
			var index = iconId - _progressionConfig.JackpotProgressionShift;
			_winList.Add(iconId);
			return _jackpotProgressions.Value[index].AnimAsync(token);
		}

		public void RecoverProgression()
		{
			var response = _responseProvider.Current;
			// A missing response or a null icon list leaves the progression unchanged.
			var icons = response?.GetDynamicIcons();
			if (icons == null) return;
			foreach (var id in icons)
			{
				_winList.Add(id.id);
				SetColorState(id.id);
			}
		}

		private void SetColorState(int iconId)
		{
			var index = iconId - _progressionConfig.JackpotProgressionShift;
			_jackpotProgressions.Value[index].SetColorState();
		}
	}
}
