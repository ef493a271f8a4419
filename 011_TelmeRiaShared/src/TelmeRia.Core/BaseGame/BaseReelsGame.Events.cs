using System;
using Monosyne;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using FreeSpins = TelmeRia.Core.EventArgs.FreeSpins;
using ReSpins = TelmeRia.Core.EventArgs.ReSpins;

namespace TelmeRia.Core.BaseGame
{
    /// <summary>
    /// What the reel game tells the slot game (GraphicsSlotGame passes each on to the event aggregator): the spin's request,
    /// its end, the free spins and re-spins, the auto spins, the wins and what the response holds. The states of the game
    /// state machine raise the spin's events; the reel game's logic raises the rest.
    /// </summary>
    public partial class BaseReelsGame
    {
        public event Action<FreeSpins.Start> StartFreeSpins;
        public event Action<FreeSpins.Recovery> FreeSpinRecovery;
        public event Action<FreeSpins.End> EndFreeSpins;
        public event Action<FreeSpins.UpdateCount> OnUpdateFreeSpinCount;

        public event Action<ReSpins.Start> ReSpinStart;
        public event Action<ReSpins.Recovery> ReSpinRecovery;
        public event Action<ReSpins.Last> LastReSpin;
        public event Action<ReSpins.End> EndReSpin;

        /// <summary>The spin request goes out (the reels speed up).</summary>
        public event Action StartMakeRequest;

        /// <summary>The spin response came (the reels slow down to stop).</summary>
        public event Action EndMakeRequest;

        /// <summary>The auto spins ended, with the count played.</summary>
        public event Action<int> AutoSpinsFinished;

        /// <summary>An auto spin started, with the count left.</summary>
        public event Action<int> AutoSpin;

        /// <summary>The balance won: the win and the free spins' amount.</summary>
        public event Action<long, double> OnUpdateBalance;

        public event Action OnScatterInResponse;
        public event Action OnFreeSpinInResponse;
        public event Action OnBonusInResponse;
        public event Action OnReSpinInResponse;

        public event Action<double> ExperienceMultiplierChanged;

        /// <summary>The spin ended: the listeners hold the awaiter (AddRef) till they are done with the stop (Release).</summary>
        public event Action<Awaiter<bool>> EndSpin;

        /// <summary>The free spins left to play.</summary>
        public int FreeSpinsCount { get; private set; }

        public void SetCountFreeSpins(int count)
        {
            FreeSpinsCount = count;
            OnUpdateFreeSpinCount?.Invoke(new FreeSpins.UpdateCount(count, count));
        }

        /// <summary>The frame tick: moves the reels.</summary>
        public virtual void Update(GameTime time)
        {
            GameEnvironment?.ReelEngine?.Update(time);
        }

        private IGameStateMachine<SpinResponse> _subscribedStateMachine;

        protected void SubscribeStateMachine(GameEnvironment environment)
        {
            UnsubscribeStateMachine();
            _subscribedStateMachine = environment?.GetGameStateMachine<IGameStateMachine<SpinResponse>>();
            if (_subscribedStateMachine?.MakeRequest == null || _subscribedStateMachine.Stop == null)
            {
                _subscribedStateMachine = null;
                return;
            }

            _subscribedStateMachine.MakeRequest.Entered += RaiseStartMakeRequest;
            _subscribedStateMachine.MakeRequest.Exited += RaiseEndMakeRequest;
            _subscribedStateMachine.Stop.ParamedEntered += RaiseResponseEvents;
        }

        protected void UnsubscribeStateMachine()
        {
            if (_subscribedStateMachine == null)
            {
                return;
            }

            _subscribedStateMachine.MakeRequest.Entered -= RaiseStartMakeRequest;
            _subscribedStateMachine.MakeRequest.Exited -= RaiseEndMakeRequest;
            _subscribedStateMachine.Stop.ParamedEntered -= RaiseResponseEvents;
            _subscribedStateMachine = null;
        }

        protected void RaiseStartMakeRequest() => StartMakeRequest?.Invoke();

        protected void RaiseEndMakeRequest() => EndMakeRequest?.Invoke();

        /// <summary>The reels stopped on the response: tells what it holds, its win, and that the spin ended.</summary>
        protected virtual void RaiseResponseEvents(SpinResponse response, SpinResponse previousResponse)
        {
            if (response == null)
            {
                return;
            }

            if (response.IsScatter) OnScatterInResponse?.Invoke();
            if (response.NewFreeSpinsCount > 0) OnFreeSpinInResponse?.Invoke();
            if (response.IsBonus) OnBonusInResponse?.Invoke();
            if (response.ReSpinCount > 0) OnReSpinInResponse?.Invoke();

            if (response.WinAmount > 0)
            {
                OnUpdateBalance?.Invoke(response.WinAmount, response.FreeSpinsAmount);
            }

            var awaiter = new Awaiter();
            awaiter.AddRef();
            EndSpin?.Invoke(awaiter);
            awaiter.Release();
        }

        protected void RaiseStartFreeSpins(FreeSpins.Start start) => StartFreeSpins?.Invoke(start);
        protected void RaiseFreeSpinRecovery(FreeSpins.Recovery recovery) => FreeSpinRecovery?.Invoke(recovery);
        protected void RaiseEndFreeSpins(FreeSpins.End end) => EndFreeSpins?.Invoke(end);
        protected void RaiseReSpinStart(ReSpins.Start start) => ReSpinStart?.Invoke(start);
        protected void RaiseReSpinRecovery(ReSpins.Recovery recovery) => ReSpinRecovery?.Invoke(recovery);
        protected void RaiseLastReSpin(ReSpins.Last last) => LastReSpin?.Invoke(last);
        protected void RaiseEndReSpin(ReSpins.End end) => EndReSpin?.Invoke(end);
        protected void RaiseAutoSpin(int count) => AutoSpin?.Invoke(count);
        protected void RaiseAutoSpinsFinished(int count) => AutoSpinsFinished?.Invoke(count);
        protected void RaiseExperienceMultiplierChanged(double multiplier) => ExperienceMultiplierChanged?.Invoke(multiplier);
    }
}
