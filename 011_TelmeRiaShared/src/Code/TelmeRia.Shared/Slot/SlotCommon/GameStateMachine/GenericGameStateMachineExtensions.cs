/*
 * Extension methods that fetch game states and transitions from an IGameStateMachine<TResponse> by
 * string id, each cast to the concrete class the caller expects. State getters pass one id to
 * GetState, mostly through the GetResponseState helper. Transition getters pass a source id and a
 * target id to GetTransition, along with the transition class to return. DoStop is the only member
 * that acts on what it fetches: it ends any transition action still running on a fixed set of
 * spin-cycle edges.
 */
#region usings

using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Fsm;

#endregion

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine
{
	/// <summary>
	/// No member caches a result; each call asks the machine passed in again, so the class holds no
	/// state of its own.
	/// </summary>
	public static class GenericGameStateMachineExtensions
	{
		/// <summary>
		/// Looks up the state under the id "Bonus". The same id is the source of every Bonus*
		/// transition getter below, so a change to the id must be made in all of them.
		/// </summary>
		public static ResponseState<TResponse> GetBonus<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("Bonus");
		}

		/// <summary>
		/// "BonusRecovery" is the target of GetInitToBonusRecovery and the source of
		/// GetBonusRecoveryToBonus and GetBonusRecoveryToInit.
		/// </summary>
		public static ResponseState<TResponse> GetBonusRecovery<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("BonusRecovery");
		}

		/// <summary>
		/// "FreeSpin" is the target of the BeginFreeSpins, Bonus, Scatter, Stop, EndOfRespins and
		/// FreeSpinRecovery edges, and the source of GetFreeSpinToMakeRequest.
		/// </summary>
		public static ResponseState<TResponse> GetFreeSpin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("FreeSpin");
		}

		/// <summary>
		/// "FreeSpinRecovery" is reached from InitGame and leads on to either FreeSpin or
		/// RespinsRecovery.
		/// </summary>
		public static ResponseState<TResponse> GetFreeSpinRecovery<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("FreeSpinRecovery");
		}

		/// <summary>
		/// "Idle" is the target of the RegularSpin, EndOfFreeSpins, EndOfRespins and ExtraWin
		/// edges, and the source of GetIdleToMakeRequest.
		/// </summary>
		public static ResponseState<TResponse> GetIdle<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("Idle");
		}

		/// <summary>
		/// "InitGame" is the source of each Init* transition getter, and GetBonusRecoveryToInit
		/// leads back to it.
		/// </summary>
		public static ResponseState<TResponse> GetInitGame<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("InitGame");
		}

		/// <summary>
		/// Returns the MakeRequest&lt;TResponse&gt; subtype rather than ResponseState, so it calls
		/// GetState directly instead of GetResponseState.
		/// </summary>
		public static MakeRequest<TResponse> GetMakeRequest<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetState<MakeRequest<TResponse>>("MakeRequest");
		}

		public static ResponseState<TResponse> GetRegularSpin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("RegularSpin");
		}

		/// <summary>
		/// Typed as StopState&lt;TResponse&gt;; "Stop" is the target of every MakeRequest*
		/// transition getter and the source of the Stop* ones.
		/// </summary>
		public static StopState<TResponse> GetStop<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetState<StopState<TResponse>>("Stop");
		}

		/// <summary>
		/// ImmediatelyStop has edges to and from Stop (GetStopToImmediatelyStop,
		/// GetImmediatelyStopToStop).
		/// </summary>
		public static ResponseState<TResponse> GetImmediatelyStop<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("ImmediatelyStop");
		}

		public static ResponseState<TResponse> GetBeginFreeSpins<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("BeginFreeSpins");
		}

		public static ResponseState<TResponse> GetEndOfFreeSpins<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("EndOfFreeSpins");
		}

		/// <summary>
		/// The id is spelled "BeginRespins", unlike the method name; the transition getters use
		/// this exact spelling, so the two must stay identical.
		/// </summary>
		public static ResponseState<TResponse> GetBeginReSpins<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("BeginRespins");
		}

		public static ResponseState<TResponse> GetReSpins<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("Respins");
		}

		/// <summary>
		/// "RespinsRecovery" is entered from InitGame, FreeSpinRecovery, EndOfFreeSpins or
		/// BeginFreeSpins, and leads to Respins.
		/// </summary>
		public static ResponseState<TResponse> GetReSpinsRecovery<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("RespinsRecovery");
		}

		/// <summary>
		/// "EndOfRespins" is the source of the Idle, FreeSpin, Scatter, EndOfFreeSpins and ExtraWin
		/// edges below.
		/// </summary>
		public static ResponseState<TResponse> GetEndOfReSpins<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("EndOfRespins");
		}

		public static ResponseState<TResponse> GetFeature<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("Feature");
		}

		/// <summary>
		/// Reached from InitGame through GetInitToFeatureRecovery, whose transition class is named
		/// InitToFeature.
		/// </summary>
		public static ResponseState<TResponse> GetFeatureRecovery<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("FeatureRecovery");
		}

		/// <summary>
		/// "Scatter" is entered from Stop, Bonus, InitGame, EndOfRespins and ExtraWin, and leaves
		/// to Bonus, RegularSpin, FreeSpin or EndOfFreeSpins.
		/// </summary>
		public static ResponseState<TResponse> GetScatter<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetResponseState<TResponse>("Scatter");
		}

		/// <summary>
		/// Shared helper for most state getters. The type argument fixes the result as
		/// ResponseState&lt;TResponse&gt;, and the id must match a state the machine holds.
		/// </summary>
		public static ResponseState<TResponse> GetResponseState<TResponse>(this IGameStateMachine<TResponse> stm, string id) where TResponse : SpinResponse
		{
			return stm.GetState<ResponseState<TResponse>>(id);
		}

		/// <summary>
		/// Gives the same lookup as GetResponseState("ExtraWin"), written out with GetState.
		/// </summary>
		public static ResponseState<TResponse> GetExtraWin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetState<ResponseState<TResponse>>("ExtraWin");
		}

		/// <summary>
		/// Transition getters pass the source id first and the target id second, plus the concrete
		/// class to return; swapping the two ids names a different edge.
		/// </summary>
		public static BeginFreeSpinToFreeSpin<TResponse> GetBeginFreeSpinToFreeSpin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<BeginFreeSpinToFreeSpin<TResponse>>("BeginFreeSpins", "FreeSpin");
		}

		public static BonusToFreeSpin<TResponse> GetBonusToFreeSpin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<BonusToFreeSpin<TResponse>>("Bonus", "FreeSpin");
		}

		public static BonusToBeginFreeSpin<TResponse> GetBonusToBeginFreeSpin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<BonusToBeginFreeSpin<TResponse>>("Bonus", "BeginFreeSpins");
		}

		public static BonusToEndFreeSpin<TResponse> GetBonusToEndFreeSpin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<BonusToEndFreeSpin<TResponse>>("Bonus", "EndOfFreeSpins");
		}

		/// <summary>
		/// Same class and id pair as GetEndRespinsToIdle further down, so both return the same
		/// lookup.
		/// </summary>
		public static EndRespinsToIdle<TResponse> GetEndOfReSpinsToIdle<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<EndRespinsToIdle<TResponse>>("EndOfRespins", "Idle");
		}

		/// <summary>
		/// Same class and id pair as GetEndRespinsToFreeSpin.
		/// </summary>
		public static EndRespinsToFreeSpin<TResponse> GetEndReSpinsToFreeSpin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<EndRespinsToFreeSpin<TResponse>>("EndOfRespins", "FreeSpin");
		}

		/// <summary>
		/// Same class and id pair as GetEndRespinsToScatter.
		/// </summary>
		public static EndRespinsToScatter<TResponse> GetEndReSpinsToScatter<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<EndRespinsToScatter<TResponse>>("EndOfRespins", "Scatter");
		}

		public static StopToFeature<TResponse> GetStopToFeature<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToFeature<TResponse>>("Stop", "Feature");
		}

		/// <summary>
		/// The target is "FeatureRecovery", not "Feature", even though the class is named
		/// InitToFeature.
		/// </summary>
		public static InitToFeature<TResponse> GetInitToFeatureRecovery<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<InitToFeature<TResponse>>("InitGame", "FeatureRecovery");
		}

		public static EndRespinsToExtraWinTransition<TResponse> GetEndReSpinsToExtraWin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<EndRespinsToExtraWinTransition<TResponse>>("EndOfRespins", "ExtraWin");
		}

		public static BonusToRegularSpin<TResponse> GetBonusToRegularSpin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<BonusToRegularSpin<TResponse>>("Bonus", "RegularSpin");
		}

		public static BonusToScatter<TResponse> GetBonusToScatter<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<BonusToScatter<TResponse>>("Bonus", "Scatter");
		}

		/// <summary>
		/// Ends free spins back at Idle; GetEndFreeSpinExtraWinToIdle requests this same class for
		/// the ExtraWin to Idle edge.
		/// </summary>
		public static EndFreeSpinToIdle<TResponse> GetEndFreeSpinToIdle<TResponse>(this IGameStateMachine<TResponse> stm)
			where TResponse : SpinResponse
		{
			return stm.GetTransition<EndFreeSpinToIdle<TResponse>>("EndOfFreeSpins", "Idle");
		}

		public static StopToEndFreeSpin<TResponse> GetStopToEndFreeSpin<TResponse>(this IGameStateMachine<TResponse> stm)
			where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToEndFreeSpin<TResponse>>("Stop", "EndOfFreeSpins");
		}

		/// <summary>
		/// Eight getters in this class use the pair ("MakeRequest", "Stop") and differ only in the
		/// requested class: BeginFreeSpin, Scatter, Bonus, FreeSpin, RegularSpin, BeginRespins,
		/// Respins and EndRespins.
		/// </summary>
		public static MakeRequestToStopBeginFreeSpin<TResponse> GetMakeRequestToStopBeginFreeSpin<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<MakeRequestToStopBeginFreeSpin<TResponse>>("MakeRequest", "Stop");
		}

		public static MakeRequestToStopScatter<TResponse> GetMakeRequestToStopScatter<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<MakeRequestToStopScatter<TResponse>>("MakeRequest", "Stop");
		}

		public static ScatterToBonus<TResponse> GetScatterToBonus<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<ScatterToBonus<TResponse>>("Scatter", "Bonus");
		}

		public static ScatterToRegularSpin<TResponse> GetScatterToRegularSpin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<ScatterToRegularSpin<TResponse>>("Scatter", "RegularSpin");
		}

		public static ScatterToFreeSpin<TResponse> GetScatterToFreeSpin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<ScatterToFreeSpin<TResponse>>("Scatter", "FreeSpin");
		}

		public static ScatterToEndFreespin<TResponse> GetScatterToEndFreespin<TResponse>(this IGameStateMachine<TResponse> stm)
			where TResponse : SpinResponse
		{
			return stm.GetTransition<ScatterToEndFreespin<TResponse>>("Scatter", "EndOfFreeSpins");
		}

		public static StopToBeginFreeSpin<TResponse> GetStopToBeginFreeSpin<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToBeginFreeSpin<TResponse>>("Stop", "BeginFreeSpins");
		}

		public static StopToScatter<TResponse> GetStopToScatter<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToScatter<TResponse>>("Stop", "Scatter");
		}

		/// <summary>
		/// FreeSpinToMakeRequest is not generic; TResponse only binds the machine parameter.
		/// </summary>
		public static FreeSpinToMakeRequest GetFreeSpinToMakeRequest<TResponse>(this IGameStateMachine<TResponse> stm)
			where TResponse : SpinResponse
		{
			return stm.GetTransition<FreeSpinToMakeRequest>("FreeSpin", "MakeRequest");
		}

		/// <summary>
		/// Like GetFreeSpinToMakeRequest, this returns a non-generic class, with TResponse used
		/// only for the machine.
		/// </summary>
		public static IdleToMakeRequest GetIdleToMakeRequest<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<IdleToMakeRequest>("Idle", "MakeRequest");
		}

		/// <summary>
		/// Together with GetImmediatelyStopToStop, this covers both directions between Stop and
		/// ImmediatelyStop.
		/// </summary>
		public static StopToImmediatelyStop<TResponse> GetStopToImmediatelyStop<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToImmediatelyStop<TResponse>>("Stop", "ImmediatelyStop");
		}

		public static ImmediatelyStopToStop<TResponse> GetImmediatelyStopToStop<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<ImmediatelyStopToStop<TResponse>>("ImmediatelyStop", "Stop");
		}

		public static InitToBonusRecovery<TResponse> GetInitToBonusRecovery<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<InitToBonusRecovery<TResponse>>("InitGame", "BonusRecovery");
		}

		public static InitToScatter<TResponse> GetInitToScatter<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<InitToScatter<TResponse>>("InitGame", "Scatter");
		}

		public static InitToIdle<TResponse> GetInitToIdle<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<InitToIdle<TResponse>>("InitGame", "Idle");
		}

		public static InitToFreeSpinRecovery<TResponse> GetInitToFreeSpinRecovery<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<InitToFreeSpinRecovery<TResponse>>("InitGame", "FreeSpinRecovery");
		}

		public static InitToBeginFreeSpin<TResponse> GetInitToBeginFreeSpin<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<InitToBeginFreeSpin<TResponse>>("InitGame", "BeginFreeSpins");
		}

		public static MakeRequestToStopBonus<TResponse> GetMakeRequestToStopBonus<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<MakeRequestToStopBonus<TResponse>>("MakeRequest", "Stop");
		}

		public static MakeRequestToStopFreeSpin<TResponse> GetMakeRequestToStopFreeSpin<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<MakeRequestToStopFreeSpin<TResponse>>("MakeRequest", "Stop");
		}

		public static MakeRequestToStopRegularSpin<TResponse> GetMakeRequestToStopRegularSpin<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<MakeRequestToStopRegularSpin<TResponse>>("MakeRequest", "Stop");
		}

		public static RegularSpinToIdle<TResponse> GetRegularSpinToIdle<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<RegularSpinToIdle<TResponse>>("RegularSpin", "Idle");
		}

		public static StopToBonus<TResponse> GetStopToBonus<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToBonus<TResponse>>("Stop", "Bonus");
		}

		public static StopToFreeSpin<TResponse> GetStopToFreeSpin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToFreeSpin<TResponse>>("Stop", "FreeSpin");
		}

		public static StopToRegularSpin<TResponse> GetStopToRegularSpin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToRegularSpin<TResponse>>("Stop", "RegularSpin");
		}

		public static BonusRecoveryToBonus<TResponse> GetBonusRecoveryToBonus<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<BonusRecoveryToBonus<TResponse>>("BonusRecovery", "Bonus");
		}

		/// <summary>
		/// Leads from BonusRecovery back to InitGame, the reverse of GetInitToBonusRecovery.
		/// </summary>
		public static BonusRecoveryToInit<TResponse> GetBonusRecoveryToInit<TResponse>(this IGameStateMachine<TResponse> stm)
			where TResponse : SpinResponse
		{
			return stm.GetTransition<BonusRecoveryToInit<TResponse>>("BonusRecovery", "InitGame");
		}

		public static FreeSpinRecoveryToFreeSpin<TResponse> GetFreeSpinRecoveryToFreeSpin<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<FreeSpinRecoveryToFreeSpin<TResponse>>("FreeSpinRecovery", "FreeSpin");
		}

		#region Slot RespinSlot

		/// <summary>
		/// Respin getters follow the same cycle as regular spins: MakeRequest to Stop, Stop to
		/// BeginRespins or Respins, Respins back to MakeRequest, and Stop to EndOfRespins.
		/// </summary>
		public static MakeRequestToStopBeginRespins<TResponse> GetMakeRequestToStopBeginRespins<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<MakeRequestToStopBeginRespins<TResponse>>("MakeRequest", "Stop");
		}
		
		public static StopToBeginRespins<TResponse> GetStopToBeginRespins<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToBeginRespins<TResponse>>("Stop", "BeginRespins");
		}
		
		public static BeginRespinsToRespins<TResponse> GetBeginRespinsToRespins<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<BeginRespinsToRespins<TResponse>>("BeginRespins", "Respins");
		}
		
		public static MakeRequestToStopRespins<TResponse> GetMakeRequestToStopRespins<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<MakeRequestToStopRespins<TResponse>>("MakeRequest", "Stop");
		}
		
		public static StopToRespins<TResponse> GetStopToRespins<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToRespins<TResponse>>("Stop", "Respins");
		}
		
		/// <summary>
		/// RespinsToMakeRequest is not generic, as with the other *ToMakeRequest classes.
		/// </summary>
		public static RespinsToMakeRequest GetRespinsToMakeRequest<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<RespinsToMakeRequest>("Respins", "MakeRequest");
		}

		/// <summary>
		/// Despite its name, the target here is "Stop"; reaching EndOfRespins is the separate edge
		/// from GetStopToEndRespins.
		/// </summary>
		public static MakeRequestToEndRespins<TResponse> GetMakeRequestToEndRespins<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<MakeRequestToEndRespins<TResponse>>("MakeRequest", "Stop");
		}
		
		public static StopToEndRespins<TResponse> GetStopToEndRespins<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToEndRespins<TResponse>>("Stop", "EndOfRespins");
		}
		
		public static EndRespinsToIdle<TResponse> GetEndRespinsToIdle<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<EndRespinsToIdle<TResponse>>("EndOfRespins", "Idle");
		}
		
		public static EndRespinsToFreeSpin<TResponse> GetEndRespinsToFreeSpin<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<EndRespinsToFreeSpin<TResponse>>("EndOfRespins", "FreeSpin");
		}

		/// <summary>
		/// Takes EndOfRespins to EndOfFreeSpins; together with GetEndRespinsToFreeSpin it covers
		/// leaving respins while free spins are still going or as they finish.
		/// </summary>
		public static EndRespinsToEndFreeSpin<TResponse> GetEndRespinsToEndFreeSpin<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<EndRespinsToEndFreeSpin<TResponse>>("EndOfRespins", "EndOfFreeSpins");
		}
		
		public static EndRespinsToScatter<TResponse> GetEndRespinsToScatter<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<EndRespinsToScatter<TResponse>>("EndOfRespins", "Scatter");
		}
		
		public static InitToRespinsRecovery<TResponse> GetInitToRespinsRecovery<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<InitToRespinsRecovery<TResponse>>("InitGame", "RespinsRecovery");
		}
		
		/// <summary>
		/// Moves recovery from free spins on to respins; GetRespinsRecoveryToRespin then enters
		/// Respins.
		/// </summary>
		public static FreeSpinRecoveryToRespinsRecovery<TResponse> GetFreeSpinRecoveryToRespinsRecovery<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<FreeSpinRecoveryToRespinsRecovery<TResponse>>("FreeSpinRecovery", "RespinsRecovery");
		}
		public static EndFreeSpinToRespinRecovery<TResponse> GetEndFreeSpinToRespinRecovery<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<EndFreeSpinToRespinRecovery<TResponse>>("EndOfFreeSpins", "RespinsRecovery");
		}
		public static BeginFreeSpinToRespinRecovery<TResponse> GetBeginFreeSpinToRespinRecovery<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<BeginFreeSpinToRespinRecovery<TResponse>>("BeginFreeSpins", "RespinsRecovery");
		}
		public static RespinsRecoveryToRespin<TResponse> GetRespinsRecoveryToRespin<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<RespinsRecoveryToRespin<TResponse>>("RespinsRecovery", "Respins");
		}
		
		/// <summary>
		/// Bonus can lead to BeginRespins, Respins or EndOfRespins, each with its own class.
		/// </summary>
		public static BonusToBeginRespins<TResponse> GetBonusToBeginRespins<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<BonusToBeginRespins<TResponse>>("Bonus", "BeginRespins");
		}
		
		public static BonusToRespins<TResponse> GetBonusToRespins<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<BonusToRespins<TResponse>>("Bonus", "Respins");
		}
		
		public static BonusToEndRespins<TResponse> GetBonusToEndRespins<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<BonusToEndRespins<TResponse>>("Bonus", "EndOfRespins");
		}

		#endregion

		#region ExtraWin

		/// <summary>
		/// ExtraWin getters take the ExtraWin state as source or target; several reuse a Stop* or
		/// EndFreeSpin* class rather than a dedicated one.
		/// </summary>
		public static EndOfFreeSpinExtraWinTransition<TResponse> GetEndOfFreeSpinsToExtraWin<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<EndOfFreeSpinExtraWinTransition<TResponse>>("EndOfFreeSpins", "ExtraWin");
		}

		public static StopToExtraWin<TResponse> GetStopToExtraWin<TResponse>(this IGameStateMachine<TResponse> stm)
			where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToExtraWin<TResponse>>("Stop", "ExtraWin");
		}

		/// <summary>
		/// Requests the StopToBeginRespins class, the same one GetStopToBeginRespins uses, for the
		/// ExtraWin to BeginRespins edge.
		/// </summary>
		public static StopToBeginRespins<TResponse> GetExtraWinToBeginReSpins<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToBeginRespins<TResponse>>("ExtraWin", "BeginRespins");
		}

		/// <summary>
		/// Uses the same ("Stop", "ExtraWin") pair as GetStopToExtraWin; only the requested class
		/// differs.
		/// </summary>
		public static StopToBeginReSpinsExtraWin<TResponse> GetStopToBeginReSpinsExtraWin<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToBeginReSpinsExtraWin<TResponse>>("Stop", "ExtraWin");
		}

		public static EndFreeSpinToIdle<TResponse> GetEndFreeSpinExtraWinToIdle<TResponse>(
			this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<EndFreeSpinToIdle<TResponse>>("ExtraWin", "Idle");
		}

		/// <summary>
		/// Together with GetStopExtraWinToBonus and GetExtraWinToRegularSpin, this gives ExtraWin
		/// its exits to Scatter, Bonus and RegularSpin.
		/// </summary>
		public static StopToScatter<TResponse> GetStopExtraWinToScatter<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToScatter<TResponse>>("ExtraWin", "Scatter");
		}

		public static StopToBonus<TResponse> GetStopExtraWinToBonus<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToBonus<TResponse>>("ExtraWin", "Bonus");
		}

		public static StopToRegularSpin<TResponse> GetExtraWinToRegularSpin<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			return stm.GetTransition<StopToRegularSpin<TResponse>>("ExtraWin", "RegularSpin");
		}

		#endregion ExtraWin

		/// <summary>
		/// Non-generic overload for callers that hold only IGameStateMachine; the result is typed
		/// as the base state class.
		/// </summary>
		public static BaseState GetState(this IGameStateMachine stm, string stateId)
		{
			return stm.GetState<BaseState>(stateId);
		}

		/// <summary>
		/// Ends any transition action still running on the listed spin-cycle edges. Respin, bonus
		/// and ExtraWin transitions are not in the list and are left alone.
		/// </summary>
		public static void DoStop<TResponse>(this IGameStateMachine<TResponse> stm) where TResponse : SpinResponse
		{
			// Every lookup runs while the array is built, before any action is ended.
			var boundTransitions = new ITransition[]
			{
				stm.GetMakeRequestToStopRegularSpin(), stm.GetMakeRequestToStopFreeSpin(), stm.GetMakeRequestToStopScatter(),
				stm.GetRegularSpinToIdle(),
				stm.GetStopToEndFreeSpin(), stm.GetStopToFreeSpin(),
			};

			foreach (var transition in boundTransitions)
			{
				// Skips edges that have no action attached, and actions that have already
				// finished, so calling DoStop again only ends what is still running.
				if (transition.TransitionAction != null
				    && !transition.TransitionAction.IsDone)
				{
					// Actions are ended in array order: the three MakeRequest to Stop edges first,
					// then RegularSpin to Idle, then the two Stop edges into free spins.
					transition.TransitionAction.End();
				}
			}
		}
	}
}
