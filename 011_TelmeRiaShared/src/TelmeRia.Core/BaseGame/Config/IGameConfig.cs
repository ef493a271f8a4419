using System.Collections.Generic;

namespace TelmeRia.Core.BaseGame.Config
{
    /// <summary>The reel game's settings: the spin settings of each mode, the anticipation and the static reels.</summary>
    public interface IGameConfig
    {
        IStaticConfig StaticConfig { get; }
        IAnticipationConfig AnticipationConfig { get; }
        ISpinConfig RegularSpinConfig { get; }
        ISpinConfig FreeSpinConfig { get; }
        ISpinConfig ReSpinConfig { get; }
    }

    /// <summary>The reels shown before any spin.</summary>
    public interface IStaticConfig
    {
        List<List<int>> SpinedReels { get; }
        List<int> ReelsHeight { get; }
    }

    /// <summary>How the anticipation (slow, tense reels before a possible feature) plays. Times in ms.</summary>
    public interface IAnticipationConfig
    {
        int[] AnticipationIcons { get; }
        int[][] AnticipationReels { get; }
        int[][] AdditionalAnticipationIcons { get; }
        int[] MinIconsForWin { get; }
        int Duration { get; }
        int SpinSpeed { get; }
        int AnticipatedSpinSpeed { get; }
        int AccelerationDuration { get; }
        int AcceleratedDuration { get; }
        int ContinueDurationAnticipating { get; }
        int BlinkDuration { get; }
        int BlinkIterations { get; }
    }

    /// <summary>How the reels spin in one mode (regular, free spins, re-spins). Times in ms.</summary>
    public interface ISpinConfig : IAnticipationConfig
    {
        List<List<int>> SpinedReels { get; }
        int[] Directions { get; }
        int SpinStartDelay { get; }
        int SpinStopDelay { get; }
        int NoWinDelay { get; }
        int ContinueDuration { get; }
        bool UseAnticipation { get; }
        /// <summary>The icons the reels are filled with at start, picked at random (none: the start game's reels).</summary>
        int[] InitialIcons { get; }
        /// <summary>How much a scaling win node grows (0.1 = 10%), and the share of a blink it holds still at its largest.</summary>
        float ScaleEffectDelta { get; }
        float ScaleEffectFreezeCoef { get; }
    }

    /// <summary>Plain settings, as read from a slot's configuration.</summary>
    public class AnticipationConfig : IAnticipationConfig
    {
        public int[] AnticipationIcons { get; set; } = new int[0];
        public int[][] AnticipationReels { get; set; } = new int[0][];
        public int[][] AdditionalAnticipationIcons { get; set; }
        public int[] MinIconsForWin { get; set; } = new int[0];
        public int Duration { get; set; }
        public int SpinSpeed { get; set; }
        public int AnticipatedSpinSpeed { get; set; }
        public int AccelerationDuration { get; set; }
        public int AcceleratedDuration { get; set; }
        public int ContinueDurationAnticipating { get; set; }
        public int BlinkDuration { get; set; }
        public int BlinkIterations { get; set; }
    }

    public class SpinConfig : AnticipationConfig, ISpinConfig
    {
        public List<List<int>> SpinedReels { get; set; }
        public int[] Directions { get; set; } = new int[0];
        public int SpinStartDelay { get; set; }
        public int SpinStopDelay { get; set; }
        public int NoWinDelay { get; set; }
        public int ContinueDuration { get; set; }
        public bool UseAnticipation { get; set; }
        public int[] InitialIcons { get; set; }
        public float ScaleEffectDelta { get; set; }
        public float ScaleEffectFreezeCoef { get; set; }
    }

    public class StaticConfig : IStaticConfig
    {
        public List<List<int>> SpinedReels { get; set; }
        public List<int> ReelsHeight { get; set; }
    }
}
