/*
 * Wraps another spin requestor and post-processes its response before returning it. The inner
 * request is awaited first. When the response's free-spin mode matches either hunter id, every
 * scatter icon in the main view reels is replaced in place with the hunter scatter icon. The same
 * replacement is then applied to each sub-engine's view reels in the response holder. A null
 * response, or any other mode, is returned unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;
using TelmeRia.Slot.MultiEngine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot276
{
	public class Slot276DecoratorScatterSpinRequestor : ISpinRequestor<SpinResponse>
	{
		private readonly Slot276FreeSpinsConfig _freeSpinsConfig;
		private readonly ISpinRequestor<SpinResponse> _spinRequestor;
		private readonly Slot276HunterConfig _hunterConfig;
		private readonly ISlot276FsCharactersConfig _fsCharactersConfig;
		private readonly IMultiEngineResponseHolder _responseHolder;

		public Slot276DecoratorScatterSpinRequestor(Slot276FreeSpinsConfig freeSpinsConfig, ISpinRequestor<SpinResponse> spinRequestor,
			Slot276HunterConfig hunterConfig, ISlot276FsCharactersConfig fsCharactersConfig, IMultiEngineResponseHolder responseHolder)
		{
			_freeSpinsConfig = freeSpinsConfig;
			_spinRequestor = spinRequestor;
			_hunterConfig = hunterConfig;
			_fsCharactersConfig = fsCharactersConfig;
			_responseHolder = responseHolder;
		}

		public async Task<SpinResponse> DoRequest()
		{
			var response = await _spinRequestor.DoRequest();
			if (response != null)
			{
				// Either id is accepted: the hunter config's feature id or the hunter id from the
				// free-spin characters config.
				if (response.freeSpinModeId == _hunterConfig.FeatureId || response.freeSpinModeId == _fsCharactersConfig.HunterId)
				{
					// Only the main view reels are checked for a scatter; the sub-engine reels are
					// rewritten only when the main reels contain one.
					if (response.ViewReels.Any(l => l.Contains(_freeSpinsConfig.ScatterIcon)))
					{
						ReplaceIcons(response.ViewReels, _freeSpinsConfig.ScatterIcon, _freeSpinsConfig.HunterScatterIcon);
						foreach (var viewReels in _responseHolder.SubViewReels)
						{
							ReplaceIcons(viewReels, _freeSpinsConfig.ScatterIcon, _freeSpinsConfig.HunterScatterIcon);
						}
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Mutates the given lists in place: each match found by Find carries a Reel and Line, used
		/// as viewReels[Reel][Line], so the outer list is indexed by reel.
		/// </summary>
		private void ReplaceIcons(List<List<int>> viewReels, int iconToReplace, int iconForWhichReplace)
		{
			viewReels
				.Find(new []{iconToReplace})
				.ForEach( i => viewReels[i.Reel][i.Line] = iconForWhichReplace);
		}
	}
}
