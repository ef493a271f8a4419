/*
 * Kinds of collectible card entries: card, coins or archive.
 */
namespace ZALVETIA.Common.UI.Model.Collectibles.Models.Cards
{
    public enum CardType
    {
        Card, 
        Coins,
        Archive
    }
}
