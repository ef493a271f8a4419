/*
 * Swaps the free-spin reel strips on the icon enumerator as each free spin begins. Subscribe adds
 * a handler on the free-spin state's parameterized entering event. The handler asks the substitute
 * helper for reels chosen by the response's free-spin mode id and current free-spin count,
 * starting from the base component's free-spin reels. It then sets those reels as the enumerator's
 * spun reels.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot141.Reels;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot148
{
	internal class Slot148GameConfigIconEnumeratorComponent : GameConfigIconEnumeratorComponent
	{
		private readonly IReelsSubstituteHelper _helper;

		public Slot148GameConfigIconEnumeratorComponent(IReelsSubstituteHelper helper)
			: base(null)
		{
			_helper = helper;
		}

		public override void Subscribe()
		{
			base.Subscribe();
			base.GameStateMachine.FreeSpin.ParamedEntering += OnFreeSpinOnParamedEntering;
		}

		public override void Unsubscribe()
		{
			if (base.GameStateMachine != null)
			{
				base.GameStateMachine.FreeSpin.ParamedEntering -= OnFreeSpinOnParamedEntering;
			}
			base.Unsubscribe();
		}

		private void OnFreeSpinOnParamedEntering(SpinResponse current, SpinResponse previous)
		{
			List<List<int>> spinedReels = _helper.GetFreeSpinsReels(current.freeSpinModeId, current.CurrentFreeSpins, _freeSpinReels);
			_iconEnumerator.SetSpinedReels(spinedReels);
		}

		/// <summary>
		/// Left empty, so the base class's general free-spin start does nothing here.
		/// </summary>
		protected override void OnStartGeneralFreeSpins(SpinResponse spinResponse)
		{
		}
	}
}
