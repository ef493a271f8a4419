namespace TelmeRia.Slot.Slot.Slot159.Towers
{
    /// <summary>
    /// One of the Slot159 towers: its levels follow the bet and the spins' tower data, and it pays the prize of its level.
    /// </summary>
    public interface ITowerItem
    {
        void ChangeBet(long bet);

        void ProcessSpinData(Slot159TowerSpinData data);

        double GetPrize(bool isJackpotActive);

        void Reset();
    }
}
