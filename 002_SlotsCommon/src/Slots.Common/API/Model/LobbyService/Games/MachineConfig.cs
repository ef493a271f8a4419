/*
 * Machine configuration with lobby flags, ordering, labels and categories, plus extension methods
 * that read its labels. Each label is a dictionary whose "id" entry names its type.
 * TryGetLabelList and TryGetLabelProperty look labels up by that id, and HasLabelOfType builds on
 * TryGetLabelList. IsComingSoon, IsLastChance, IsHighLimit and IsNew each test for one fixed label
 * id.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.Helpers;

namespace Slots.Common.API.Model.LobbyService.Games
{
    public class MachineConfig
    {
        public int Id { get; set; }
        public int Level { get; set; }
        public int Order { get; set; }

        public bool Dev { get; set; }

        public bool Maintenance { get; set; }

        public bool Shareable { get; set; }

        public string MinAppVersion { get; set; }

        public string Name { get; set; }

        public bool Featured { get; set; }

        public int Index { get; set; }

        public bool HiddenFromLobby { get; set; }

        public IReadOnlyList<Dictionary<string, object>> Labels { get; set; }

        public IList<MachineCategory> Categories { get; set; }

        public long? ExpiryTs { get; set; }
    }

    public class MachineCategory
    {
        public string Id { get; set; }
        public int? Priority { get; set; }
    }

    public static class MachineConfigExtensions
    {
        private const string LabelIdKeyName = "id";

        public static bool TryGetLabelList(this MachineConfig config, out IEnumerable<string> labels)
        {
            if (config.Labels != null)
            {
                // The sequence is lazy, so Labels is read only when the sequence is enumerated.
                // Labels whose id comes back null or empty are dropped.
                labels = config.Labels.Select(dict => dict.GetValueOrDefault(LabelIdKeyName, string.Empty)).Where(id => !string.IsNullOrEmpty(id));
                // Returns true whenever Labels is non-null, even if no ids remain.
                return true;
            }

            labels = null;

            return false;
        }

        public static bool TryGetLabelProperty(this MachineConfig config, string labelType, string propertyName, out object prop)
        {
            prop = null;
            if (config.Labels == null)
            {
                return false;
            }

            // Takes the first label whose id matches labelType, so later labels with the same id
            // are never consulted.
            var label = config.Labels.FirstOrDefault(dict => dict.GetValueOrDefault(LabelIdKeyName, string.Empty) == labelType);

            // Succeeds only when that label has propertyName with a non-null value. On every false
            // result prop is null, because it was reset above or the lookup produced null.
            return label != null && label.TryGetValue(propertyName, out prop) && prop != null;
        }

        public static bool HasLabelOfType(this MachineConfig config, string labelType)
        {
            // For example, labels with ids "new_machine" and "sale" make
            // HasLabelOfType("new_machine") true, while a null Labels gives false.
            return config.TryGetLabelList(out var labels) && labels.Any(l => l == labelType);
        }

        public static bool IsComingSoon(this MachineConfig config)
        {
            return config.HasLabelOfType("coming_soon");
        }

        public static bool IsLastChance(this MachineConfig config)
        {
            return config.HasLabelOfType("last_chance");
        }

        public static bool IsHighLimit(this MachineConfig config)
        {
            return config.HasLabelOfType("high_limit_room");
        }

        public static bool IsNew(this MachineConfig config)
        {
            return config.HasLabelOfType("new_machine");
        }

        public static string GetResourceName(this MachineConfig config)
        {
            // For example, Id 7 gives "game7", matching GameSubType.ResourceName for the same
            // number.
            return "game" + config.Id;
        }
    }
}
