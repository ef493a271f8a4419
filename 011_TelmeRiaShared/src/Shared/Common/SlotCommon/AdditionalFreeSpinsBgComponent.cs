/*
 * Shows the free-spins background while the response being requested holds free spins, and the
 * ordinary background otherwise. It grabs the "bg" node from the load-time scene, then swaps its
 * state when each request is entered and again when free spins end.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.SlotCommon
{
	internal class AdditionalFreeSpinsBgComponent : SlotComponent
	{
		protected ContainerNode _scene;
		protected ControlNode _bg;
		protected const string ORDINARY_SPINS_BG = "bg_0";
		protected const string FREE_SPINS_BG = "bg_1";

		public override void Load(LoadContext context)
		{
			_scene = context.Scene;
		}

		public override void Initialize()
		{
			// Load must run before this, since _scene is only set there.
			_bg = _scene.BfSearch<ControlNode>("bg");
			GameStateMachine.MakeRequest.ParamedEntering += MakeRequestOnParamedEntering;
			GameStateMachine.EndOfFreeSpins.Entered += HideFreeSpinsBg;
		}

		private void MakeRequestOnParamedEntering(SpinResponse current, SpinResponse previous)
		{
			// A null response leaves the background in whatever state it was.
			if (current != null)
			{
				if (current.FreeSpins.Count > 0)
					ShowFreeSpinsBg();
				else
					HideFreeSpinsBg();
			}
		}

		protected virtual void ShowFreeSpinsBg()
		{
			_bg.PostStateMachineEvent(FREE_SPINS_BG);
		}

		protected virtual void HideFreeSpinsBg()
		{
			_bg.PostStateMachineEvent(ORDINARY_SPINS_BG);
		}

		/// <summary>
		/// The null check lets this run safely when Initialize never subscribed.
		/// </summary>
		public override void Unsubscribe()
		{
			if (GameStateMachine != null)
			{
				GameStateMachine.MakeRequest.ParamedEntering -= MakeRequestOnParamedEntering;
				GameStateMachine.EndOfFreeSpins.Entered -= HideFreeSpinsBg;
			}
		}
	}
}
