using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Config.NRE.Dto
{
    /// <summary>
    /// A reels engine config file as read from JSON: slot/nre/default_config.json (the defaults of every slot),
    /// slot/nre/game_config_N.json or a slot's own slot/game_config.json. Every value may be left out: a value that
    /// a file does not give stays as the config it is loaded over (the default config) has it.
    /// A slot of several reel engines gives its engines' configs in gameConfigs, or names their files (under slot/)
    /// in references.
    /// </summary>
    public class ReelsEngineConfigDto
    {
        public string[] references;
        public ReelsEngineConfigDto[] gameConfigs;

        public StaticConfigDto staticConfig;
        public AnticipationConfigDto anticipationConfig;

        /// <summary>The spin settings of each spin type ("Regular", "FreeSpin", "ReSpin").</summary>
        public Dictionary<SpinType, SpinConfigDto> spinConfigs;
    }

    /// <summary>The reels shown before any spin.</summary>
    public class StaticConfigDto
    {
        public List<List<int>> spinedReels;
        public List<int> reelsHeight;
    }

    /// <summary>How the anticipation plays. Times in ms.</summary>
    public class AnticipationConfigDto
    {
        public int[] anticipationIcons;
        public int[][] anticipationReels;
        public int[][] additionalAnticipationIcons;
        public int[] minIconsForWin;
        public int? duration;
        public int? spinSpeed;
        public int? anticipatedSpinSpeed;
        public int? accelerationDuration;
        public int? acceleratedDuration;
        public int? continueDurationAnticipating;
        public int? blinkDuration;
        public int? blinkIterations;
    }

    /// <summary>How the reels spin in one spin type. Times in ms.</summary>
    public class SpinConfigDto : AnticipationConfigDto
    {
        public List<List<int>> spinedReels;
        public int[] directions;
        public int? spinStartDelay;
        public int? spinStopDelay;
        public int? noWinDelay;
        public int? continueDuration;
        public bool? useAnticipation;
    }
}
