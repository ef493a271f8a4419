/*
 * Builds tooltip text for item bundles from two fixed templates, filling in the counts and a
 * single-character rarity sign.
 */
namespace Slots.Common.RewardsCommon.TooltipDescription
{
    public class TooltipDescriptionFormatter : ITooltipDescriptionFormatter
    {
        private const string RarenessText = "Contains {0} items or more\nAt least {1} items will be {2}";
        private const string PotentialRarenessText = "At least {0} items\nUp to {1} rarity";

        public string GetDescription(int count, int totalCount, int rareness, int potentialRareness,
            bool displayPotential)
        {
            if (displayPotential)
            {
                // The potential form uses only totalCount and potentialRareness; count and
                // rareness are ignored.
                return string.Format(PotentialRarenessText, totalCount, GetStarsSign(potentialRareness));
            }

            // For example, count 3, totalCount 10 and rareness 2 give "Contains 10 items or more",
            // a newline, then "At least 3 items will be " followed by the sign for rareness 2.
            return string.Format(RarenessText, totalCount, count, GetStarsSign(rareness));
        }

        public string GetDescription(int count, int totalCount, int rareness)
        {
            return string.Format(RarenessText, totalCount, count, GetStarsSign(rareness));
        }

        private string GetStarsSign(int rareness)
        {
            // Rareness 1 to 5 each map to one character; any other value gives an empty string.
            switch (rareness)
            {
                case 1:
                    return "[";
                case 2:
                    return "*";
                case 3:
                    return "]";
                case 4:
                    return "^";
                case 5:
                    return "_";
                default:
                    return string.Empty;
            }
        }
    }
}
