/*
 * Immutable event payloads for the power play: the bet lists it starts or refreshes with, its end,
 * its reward progress, and the lobby-facing machine events keyed by game sub type id. Each class
 * only carries values set once in its constructor, with no checks.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Events
{
    public class MaasPowerPlayInitBetsEvent
    {
        /// <summary>
        /// The caller's list itself is kept, not a copy, so later changes to it show through; null
        /// is stored as given.
        /// </summary>
        public List<long> Bets { get; }
        public MaasPowerPlayInitBetsEvent(List<long> bets) { Bets = bets; }
    }

    public class MaasPowerPlayUpdateBetsEvent
    {
        public List<long> Bets { get; }
        public MaasPowerPlayUpdateBetsEvent(List<long> bets) { Bets = bets; }
    }

    public class PowerPlayFinishedEvent
    {
        public bool IsBaseGame { get; }
        public PowerPlayFinishedEvent(bool isBaseGame) { IsBaseGame = isBaseGame; }
    }

    public class PowerPlayNextRewardEvent
    {
        /// <summary>
        /// Taken as given, with no range check.
        /// </summary>
        public double CurrentLiquidPercent { get; }
        public PowerPlayNextRewardEvent(double currentLiquidPercent) { CurrentLiquidPercent = currentLiquidPercent; }
    }

    /// <summary>What a slot tells the power play of the lobby: whether the machine is idle, and when its free spins start and end.</summary>
    public static class PowerPlayEvents
    {
        public class MachineIdleStateChangedEvent
        {
            /// <summary>
            /// Every nested event carries this id so the lobby side can tell which machine it came
            /// from.
            /// </summary>
            public int GameSubTypeId { get; }
            public bool IsIdle { get; }
            public MachineIdleStateChangedEvent(int gameSubTypeId, bool isIdle) { GameSubTypeId = gameSubTypeId; IsIdle = isIdle; }
        }

        public class FreeSpinStartedEvent
        {
            public int GameSubTypeId { get; }
            public FreeSpinStartedEvent(int gameSubTypeId) { GameSubTypeId = gameSubTypeId; }
        }

        public class FreeSpinFinishedEvent
        {
            public int GameSubTypeId { get; }
            public FreeSpinFinishedEvent(int gameSubTypeId) { GameSubTypeId = gameSubTypeId; }
        }
    }
}
