using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Core.Conditions
{
    /// <summary>The current spin is a free spin: free spins are left, and it is not the regular spin that began them (whose
    /// answer holds the free spins it won: 401's Scatter state plays its free spins' tall wilds only when this holds).</summary>
    public class IsFreeSpins<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous) => current?.FreeSpins != null && current.FreeSpins.Count > 0
            && (!current.FreeSpins.IsBegin || previous?.FreeSpins != null && previous.FreeSpins.Count > 0);
    }

    /// <summary>The current spin starts free spins.</summary>
    public class IsFreeSpinsStart<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous) =>
            current?.FreeSpins != null && (current.FreeSpins.IsBegin ||
                                           current.FreeSpins.Count > 0 && (previous?.FreeSpins == null || previous.FreeSpins.Count == 0));
    }

    /// <summary>The current spin ends free spins: the previous had free spins left, this one has none.</summary>
    public class IsFreeSpinsEnd<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous) =>
            current != null && (current.FreeSpins == null || current.FreeSpins.Count == 0) && previous?.FreeSpins != null && previous.FreeSpins.Count > 0;
    }

    public class IsFreeSpinModeId<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
    {
        private readonly int _modeId;
        public IsFreeSpinModeId(int modeId) { _modeId = modeId; }
        public bool IsSatisfied(TResponse current, TResponse previous) => current != null && current.freeSpinModeId == _modeId;

        /// <summary>Satisfied when either condition is.</summary>
        public static CompositeResponseCondition<TResponse> operator |(ICondition<TResponse, TResponse> left, IsFreeSpinModeId<TResponse> right) =>
            new CompositeResponseCondition<TResponse>(true, left, right);
    }

    /// <summary>The current spin is a re-spin.</summary>
    public class IsReSpins<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous) => current != null && current.ReSpinCount > 0;
    }

    public class IsReSpinsStart<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous) =>
            current != null && current.ReSpinCount > 0 && (previous == null || previous.ReSpinCount == 0);
    }

    public class IsReSpinsEnd<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous) =>
            current != null && current.ReSpinCount == 0 && previous != null && previous.ReSpinCount > 0;
    }

    public class IsReSpinModeId<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
    {
        private readonly int _modeId;
        public IsReSpinModeId(int modeId) { _modeId = modeId; }
        public bool IsSatisfied(TResponse current, TResponse previous) => current != null && current.ReSpinModeId == _modeId;
    }

    public class IsScatter<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous) => current != null && current.IsScatter;
    }

    public class IsBonus<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous) => current != null && current.IsBonus;
    }

    /// <summary>The spin triggered an external bonus game.</summary>
    public class IsExternalBonus<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
    {
        public bool IsSatisfied(TResponse current, TResponse previous) =>
            current?.Features != null && current.Features.Any(f => f.TriggerType == "EXTERNAL_BONUS_GAME");
    }

    /// <summary>A regular spin: none of the special-mode conditions holds.</summary>
    public class IsRegularSpin<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
    {
        private readonly ICondition<TResponse, TResponse>[] _modes;

        public IsRegularSpin(params ICondition<TResponse, TResponse>[] modes)
        {
            _modes = modes.Length > 0 ? modes : new ICondition<TResponse, TResponse>[] { new IsFreeSpins<TResponse>(), new IsReSpins<TResponse>() };
        }

        public bool IsSatisfied(TResponse current, TResponse previous) => !_modes.Any(m => m.IsSatisfied(current, previous));
    }
}

namespace TelmeRia.Core.Conditions
{
    /// <summary>The progressive of the given id has another value in the current spin than in the previous one (278's jackpot win).</summary>
    public class IsProgressValueChanged<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
    {
        private readonly int _progressId;
        public IsProgressValueChanged(int progressId) { _progressId = progressId; }

        public bool IsSatisfied(TResponse current, TResponse previous)
        {
            var value = ProgressValue(current);
            return value != null && ProgressValue(previous) is int before && value != before;
        }

        private int? ProgressValue(TResponse response) =>
            response?.ProgressiveStates?.Cast<Slots.Common.API.Model.Machine.ProgressiveState>().FirstOrDefault(x => x.id == _progressId)?.currentProgress;
    }
}
