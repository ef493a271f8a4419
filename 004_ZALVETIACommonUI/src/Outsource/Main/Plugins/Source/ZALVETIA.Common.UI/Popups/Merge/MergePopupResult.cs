/*
 * Outcomes of the merge popup: log in without merging, or merge.
 */
namespace ZALVETIA.Common.UserInterface.Popups.Merge
{
    public enum MergePopupResult
    {
        LoginWithoutMerge,
        Merge
    }
}
