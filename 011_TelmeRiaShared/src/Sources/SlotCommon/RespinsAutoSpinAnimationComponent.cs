/*
 * Autospin animation component for respins games. It also gives the respins machine's
 * end-respins-to-idle transition the same action as regular-spin-to-idle, so leaving respins
 * animates like ending a regular spin.
 */
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.SlotCommon;

namespace TelmeRia.Slot.SlotCommon
{
	internal class RespinsAutoSpinAnimationComponent : AutoSpinAnimationComponent
	{
		public RespinsAutoSpinAnimationComponent(FooterComponent footerComponent,
			IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IStageHolder stageHolder) : base(
			footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
		{
		}

		private IRespinsStateMachine<SpinResponse> _stateMachine;
		

		protected override IGameStateMachine<SpinResponse> GetStateMachineInternal()
			=> _stateMachine = MachineEnvironment.GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();

		protected override void CreateAutoSpinAnimation()
		{
			base.CreateAutoSpinAnimation();
			// Copied after the base call so it takes whatever action the base leaves on
			// RegularSpinToIdle.
			_stateMachine.EndRespinsToIdle.TransitionAction = _gameStateMachine.RegularSpinToIdle.TransitionAction;
		}
		
		protected override void CreateRegularSpinAnimation()
		{
			base.CreateRegularSpinAnimation();
			_stateMachine.EndRespinsToIdle.TransitionAction = _gameStateMachine.RegularSpinToIdle.TransitionAction;
		}
	}
}
