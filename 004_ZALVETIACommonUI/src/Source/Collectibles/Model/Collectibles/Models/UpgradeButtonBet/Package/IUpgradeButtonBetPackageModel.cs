/*
 * Read-only package data for the upgrade bet button: rareness, type id, count and ace card count,
 * all held as ints.
 */
namespace ZALVETIA.Common.UI.Model.Collectibles.Models.UpgradeButtonBet.Package
{
    public interface IUpgradeButtonBetPackageModel
    {
        int Rareness { get; }
        
        int TypeId { get; }
        
        int Count { get; }
        
        int AceCardCount { get; }
    }
}
