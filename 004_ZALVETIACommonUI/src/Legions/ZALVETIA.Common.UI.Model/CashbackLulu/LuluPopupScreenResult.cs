namespace ZALVETIA.Common.UI.Model.CashbackLulu
{
    /// <summary>What the cashback Lulu popups close with (they carry no value, like ExternalBonusGameScreenResult).</summary>
    public class LuluPopupScreenResult
    {
    }
}
