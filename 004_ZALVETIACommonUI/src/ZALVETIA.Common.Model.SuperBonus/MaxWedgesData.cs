namespace ZALVETIA.Common.Model.SuperBonus
{
    /// <summary>
    /// What the super bonus screen is told about the wheel's maximal wedges (ISuperBonusScreen.MaxWedgesData).
    /// </summary>
    public class MaxWedgesData
    {
    }
}
