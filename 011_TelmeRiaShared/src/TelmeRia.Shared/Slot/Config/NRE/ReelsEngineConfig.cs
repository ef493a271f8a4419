/*
 * Holds merged reels engine settings built by layering DTOs. Each Load overwrites only the values
 * its DTO gives, so a config loaded first is patched by later ones. Clone deep-copies every list
 * and array, so Load on the copy leaves the source untouched. GetSpinConfig and the properties
 * hand out the live objects, so edits to them change this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Shared.Slot.Config.NRE.Dto;

namespace TelmeRia.Shared.Slot.Config.NRE
{
    /// <summary>
    /// The settings of one reels engine: the reels shown before any spin, the anticipation, and how the reels spin
    /// in each spin type. Loaded from the default config, then from the slot's own config over it (Load keeps what a
    /// file leaves out); each slot works on its own Clone of the default.
    /// </summary>
    public class ReelsEngineConfig
    {
        public StaticConfig StaticConfig { get; private set; } = new StaticConfig();
        public AnticipationConfig AnticipationConfig { get; private set; } = new AnticipationConfig();
        /// <summary>
        /// Starts with an empty SpinConfig for every SpinType value, so GetSpinConfig finds each
        /// declared type without any Load. Distinct drops duplicate values that enum aliases would
        /// give and ToDictionary would reject.
        /// </summary>
        public Dictionary<SpinType, SpinConfig> SpinConfigs { get; private set; } =
            Enum.GetValues(typeof(SpinType)).Cast<SpinType>().Distinct().ToDictionary(type => type, type => new SpinConfig());

        /// <summary>
        /// Throws KeyNotFoundException for a value not in the dictionary, such as a cast integer
        /// outside the enum that no Load added.
        /// </summary>
        public SpinConfig GetSpinConfig(SpinType spinType) => SpinConfigs[spinType];

        public void Load(ReelsEngineConfigDto dto)
        {
            // A null DTO leaves the config as it was, as does any null field inside it.
            if (dto == null)
                return;

            if (dto.staticConfig != null)
            {
                // Lists are replaced whole, not merged: a file giving reelsHeight [3, 4] replaces
                // the earlier list even if that list was longer.
                StaticConfig.SpinedReels = dto.staticConfig.spinedReels ?? StaticConfig.SpinedReels;
                StaticConfig.ReelsHeight = dto.staticConfig.reelsHeight ?? StaticConfig.ReelsHeight;
            }

            LoadAnticipation(AnticipationConfig, dto.anticipationConfig);

            if (dto.spinConfigs == null)
                return;

            foreach (var pair in dto.spinConfigs)
            {
                // A key not already present gets a fresh SpinConfig, which the DTO then fills,
                // instead of failing.
                if (!SpinConfigs.TryGetValue(pair.Key, out var spinConfig))
                    SpinConfigs[pair.Key] = spinConfig = new SpinConfig();

                LoadSpin(spinConfig, pair.Value);
            }
        }

        /// <summary>
        /// Copies every list and array, jagged ones row by row, so Load on the clone or edits to
        /// its lists never reach this instance. Nullable values copy by assignment.
        /// </summary>
        public ReelsEngineConfig Clone()
        {
            return new ReelsEngineConfig
            {
                StaticConfig = new StaticConfig
                {
                    SpinedReels = CopyReels(StaticConfig.SpinedReels),
                    ReelsHeight = StaticConfig.ReelsHeight?.ToList()
                },
                AnticipationConfig = CopyAnticipation(AnticipationConfig, new AnticipationConfig()),
                SpinConfigs = SpinConfigs.ToDictionary(pair => pair.Key, pair => CopySpin(pair.Value))
            };
        }

        /// <summary>
        /// Each ?? keeps the current value when the DTO field is null. For example, a duration of
        /// 500 in the default and null in the slot file leaves 500.
        /// </summary>
        private static void LoadAnticipation(AnticipationConfig config, AnticipationConfigDto dto)
        {
            if (dto == null)
                return;

            config.AnticipationIcons = dto.anticipationIcons ?? config.AnticipationIcons;
            config.AnticipationReels = dto.anticipationReels ?? config.AnticipationReels;
            config.AdditionalAnticipationIcons = dto.additionalAnticipationIcons ?? config.AdditionalAnticipationIcons;
            config.MinIconsForWin = dto.minIconsForWin ?? config.MinIconsForWin;
            config.Duration = dto.duration ?? config.Duration;
            config.SpinSpeed = dto.spinSpeed ?? config.SpinSpeed;
            config.AnticipatedSpinSpeed = dto.anticipatedSpinSpeed ?? config.AnticipatedSpinSpeed;
            config.AccelerationDuration = dto.accelerationDuration ?? config.AccelerationDuration;
            config.AcceleratedDuration = dto.acceleratedDuration ?? config.AcceleratedDuration;
            config.ContinueDurationAnticipating = dto.continueDurationAnticipating ?? config.ContinueDurationAnticipating;
            config.BlinkDuration = dto.blinkDuration ?? config.BlinkDuration;
            config.BlinkIterations = dto.blinkIterations ?? config.BlinkIterations;
        }

        private static void LoadSpin(SpinConfig config, SpinConfigDto dto)
        {
            if (dto == null)
                return;

            // SpinConfigDto derives from AnticipationConfigDto and SpinConfig is accepted as an
            // AnticipationConfig, so a spin type can override anticipation values too.
            LoadAnticipation(config, dto);
            config.SpinedReels = dto.spinedReels ?? config.SpinedReels;
            config.Directions = dto.directions ?? config.Directions;
            config.SpinStartDelay = dto.spinStartDelay ?? config.SpinStartDelay;
            config.SpinStopDelay = dto.spinStopDelay ?? config.SpinStopDelay;
            config.NoWinDelay = dto.noWinDelay ?? config.NoWinDelay;
            config.ContinueDuration = dto.continueDuration ?? config.ContinueDuration;
            config.UseAnticipation = dto.useAnticipation ?? config.UseAnticipation;
        }

        /// <summary>
        /// Generic over the target so CopySpin can reuse it on a new SpinConfig and get the
        /// SpinConfig back.
        /// </summary>
        private static T CopyAnticipation<T>(AnticipationConfig source, T target) where T : AnticipationConfig
        {
            target.AnticipationIcons = source.AnticipationIcons?.ToArray();
            target.AnticipationReels = source.AnticipationReels?.Select(reel => reel?.ToArray()).ToArray();
            target.AdditionalAnticipationIcons = source.AdditionalAnticipationIcons?.Select(icons => icons?.ToArray()).ToArray();
            target.MinIconsForWin = source.MinIconsForWin?.ToArray();
            target.Duration = source.Duration;
            target.SpinSpeed = source.SpinSpeed;
            target.AnticipatedSpinSpeed = source.AnticipatedSpinSpeed;
            target.AccelerationDuration = source.AccelerationDuration;
            target.AcceleratedDuration = source.AcceleratedDuration;
            target.ContinueDurationAnticipating = source.ContinueDurationAnticipating;
            target.BlinkDuration = source.BlinkDuration;
            target.BlinkIterations = source.BlinkIterations;
            return target;
        }

        private static SpinConfig CopySpin(SpinConfig source)
        {
            var copy = CopyAnticipation(source, new SpinConfig());
            copy.SpinedReels = CopyReels(source.SpinedReels);
            copy.Directions = source.Directions?.ToArray();
            copy.SpinStartDelay = source.SpinStartDelay;
            copy.SpinStopDelay = source.SpinStopDelay;
            copy.NoWinDelay = source.NoWinDelay;
            copy.ContinueDuration = source.ContinueDuration;
            copy.UseAnticipation = source.UseAnticipation;
            return copy;
        }

        private static List<List<int>> CopyReels(List<List<int>> reels)
        {
            // Null rows stay null; the outer list and every row are new lists.
            return reels?.Select(reel => reel?.ToList()).ToList();
        }
    }
}
