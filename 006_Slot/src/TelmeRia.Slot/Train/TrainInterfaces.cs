using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot
{
    /// <summary>The train of slot 248 (271's wheel): the prizes it carries, the wins it stops on, its roll.</summary>
    public interface ITrainController
    {
        void SetPrizes(IReadOnlyList<int> prizes);
        void SetWins(IReadOnlyList<int> wins);
        void RollOut();
        Task RollStartAsync(CancellationToken token);
        void Reset();
    }

    /// <summary>The prizes a train (or wheel) may carry, by their index in the start game's wheel feature.</summary>
    public interface ITrainPrizes
    {
        IReadOnlyDictionary<int, WheelPrize> AllPrizes { get; }
    }

    /// <summary>The sound of a rolling train.</summary>
    public interface ITrainSound
    {
        void Start();
        Task StopAsync();
    }

    /// <summary>A carriage of the train: where it stands and the prize it shows.</summary>
    public interface ICarriage
    {
        float PositionY { get; set; }
        void SetWin(WheelPrize prize);
    }

    /// <summary>The train's head (its locomotive), which pulls the carriages.</summary>
    public interface IHeadCarriage : ICarriage
    {
        void Start();
    }

    public enum TrainState
    {
        Steady,
        Accelerating,
        Braking
    }
}
