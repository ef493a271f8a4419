using System;
using System.Linq;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;

namespace TelmeRia.Core.BaseGame.GenericStateMachine
{
    /// <summary>The standard states and transitions of the game state machine by name.</summary>
    public static class GameStateMachineExtensions
    {
        public static IResponseState<T> GetInitGame<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("InitGame");
        public static IResponseState<T> GetIdle<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("Idle");
        public static IResponseState<T> GetMakeRequest<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("MakeRequest");
        public static IResponseState<T> GetStop<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("Stop");
        public static IResponseState<T> GetRegularSpin<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("RegularSpin");
        public static IResponseState<T> GetScatter<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("Scatter");
        public static IResponseState<T> GetBonus<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("Bonus");
        public static IResponseState<T> GetBonusRecovery<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("BonusRecovery");
        public static IResponseState<T> GetBeginFreeSpins<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("BeginFreeSpins");
        public static IResponseState<T> GetFreeSpin<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("FreeSpin");
        public static IResponseState<T> GetEndOfFreeSpins<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("EndOfFreeSpins");
        public static IResponseState<T> GetFreeSpinRecovery<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("FreeSpinRecovery");
        public static IResponseState<T> GetExtraWin<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("ExtraWin");
        public static IResponseState<T> GetBeginReSpins<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("BeginRespins");
        public static IResponseState<T> GetReSpins<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("Respins");
        public static IResponseState<T> GetEndOfReSpins<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("EndOfRespins");
        public static IResponseState<T> GetReSpinsRecovery<T>(this IGameStateMachine<T> stm) => stm.GetResponseState("RespinsRecovery");

        public static IResponseTransition<T> GetInitToIdle<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("InitGame", "Idle");
        public static IResponseTransition<T> GetInitToFreeSpinRecovery<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("InitGame", "FreeSpinRecovery");
        public static IResponseTransition<T> GetInitToBonusRecovery<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("InitGame", "BonusRecovery");
        public static IdleToMakeRequest GetIdleToMakeRequest<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IdleToMakeRequest>("Idle", "MakeRequest");
        public static FreeSpinToMakeRequest GetFreeSpinToMakeRequest<T>(this IGameStateMachine<T> stm) => stm.GetTransition<FreeSpinToMakeRequest>("FreeSpin", "MakeRequest");
        public static IResponseTransition<T> GetMakeRequestToStopRegularSpin<T>(this IGameStateMachine<T> stm) => ByType(stm, typeof(MakeRequestToStopRegularSpin<>), "MakeRequest", "Stop");
        public static IResponseTransition<T> GetMakeRequestToStopFreeSpin<T>(this IGameStateMachine<T> stm) => ByType(stm, typeof(MakeRequestToStopFreeSpin<>), "MakeRequest", "Stop");
        public static IResponseTransition<T> GetMakeRequestToStopBeginFreeSpin<T>(this IGameStateMachine<T> stm) => ByType(stm, typeof(MakeRequestToStopBeginFreeSpin<>), "MakeRequest", "Stop");
        public static IResponseTransition<T> GetMakeRequestToStopScatter<T>(this IGameStateMachine<T> stm) => ByType(stm, typeof(MakeRequestToStopScatter<>), "MakeRequest", "Stop");
        public static IResponseTransition<T> GetMakeRequestToStopBonus<T>(this IGameStateMachine<T> stm) => ByType(stm, typeof(MakeRequestToStopBonus<>), "MakeRequest", "Stop");
        public static IResponseTransition<T> GetImmediatelyStopToStop<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("ImmediatelyStop", "Stop");
        public static IResponseTransition<T> GetStopToRegularSpin<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("Stop", "RegularSpin");
        public static IResponseTransition<T> GetStopToFreeSpin<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("Stop", "FreeSpin");
        public static IResponseTransition<T> GetStopToBeginFreeSpin<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("Stop", "BeginFreeSpins");
        public static IResponseTransition<T> GetStopToEndFreeSpin<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("Stop", "EndOfFreeSpins");
        public static IResponseTransition<T> GetStopToScatter<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("Stop", "Scatter");
        public static IResponseTransition<T> GetStopToBonus<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("Stop", "Bonus");
        public static IResponseTransition<T> GetRegularSpinToIdle<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("RegularSpin", "Idle");
        public static IResponseTransition<T> GetEndFreeSpinToIdle<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("EndOfFreeSpins", "Idle");
        public static IResponseTransition<T> GetScatterToFreeSpin<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("Scatter", "FreeSpin");
        public static IResponseTransition<T> GetBonusToBeginFreeSpin<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("Bonus", "BeginFreeSpins");
        public static IResponseTransition<T> GetBonusToScatter<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("Bonus", "Scatter");
        public static IResponseTransition<T> GetBonusToEndFreeSpin<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("Bonus", "EndOfFreeSpins");
        public static IResponseTransition<T> GetBonusToRegularSpin<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("Bonus", "RegularSpin");
        public static IResponseTransition<T> GetMakeRequestToStopRespins<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("MakeRequest", "Stop");
        public static IResponseTransition<T> GetRespinsToMakeRequest<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("Respins", "MakeRequest");
        public static IResponseTransition<T> GetBeginRespinsToRespins<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("BeginRespins", "Respins");
        public static IResponseTransition<T> GetEndRespinsToScatter<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("EndOfRespins", "Scatter");
        public static IResponseTransition<T> GetEndReSpinsToFreeSpin<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("EndOfRespins", "FreeSpin");
        public static IResponseTransition<T> GetEndOfFreeSpinsToExtraWin<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("EndOfFreeSpins", "ExtraWin");
        public static IResponseTransition<T> GetStopExtraWinToBonus<T>(this IGameStateMachine<T> stm) => stm.GetTransition<IResponseTransition<T>>("StopExtraWin", "Bonus");
    
        private static IResponseTransition<T> ByType<T>(IGameStateMachine<T> stm, Type definition, string from, string to) =>
            StateMachineBehaviorBuilder<T>.AllTransitions(stm.Root).FirstOrDefault(t =>
                t.GetType().IsGenericType && t.GetType().GetGenericTypeDefinition() == definition && t.Source?.Id == from && t.Target?.Id == to) as IResponseTransition<T>;
    }
}
