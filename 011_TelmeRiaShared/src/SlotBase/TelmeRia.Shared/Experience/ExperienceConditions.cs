/*
 * Holds one condition key constant whose text matches its name; because it is a literal, renaming
 * the constant leaves the value unchanged.
 */
namespace TelmeRia.Shared.Slot.Experience
{
    public static class ExperienceConditions
    {
        public const string IsExperienceActive = "IsExperienceActive";
    }
}
