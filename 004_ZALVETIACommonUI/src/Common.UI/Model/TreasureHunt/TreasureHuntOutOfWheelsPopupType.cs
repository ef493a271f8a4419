/*
 * Five out-of-wheels popup variants, lettered A to E, with values 0 to 4.
 */
namespace ZALVETIA.Common.UI.Model.TreasureHunt
{
    public enum TreasureHuntOutOfWheelsPopupType 
    {
        OutOfWheelsPopupTypeA,
        OutOfWheelsPopupTypeB,
        OutOfWheelsPopupTypeC,
        OutOfWheelsPopupTypeD,
        OutOfWheelsPopupTypeE
    }
}
