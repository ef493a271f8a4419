/*
 * Defines interfaces for bonus prize messages. Every one extends IBonusPrizeMessage, which carries
 * an id and a BonusPrizeType, and adds the members for one kind of prize, such as picks, a
 * multiplier, a jackpot id or a coin amount.
 */
using Monosyne.Ext;
using Newtonsoft.Json;
using Slots.Common.API.Model.Machine;

namespace Slots.Common.API.Model.Machine
{
	public interface IBonusPrizeMessage
	{
		int id { get; set; }

		BonusPrizeType type { get; set; }
	}

	public interface IBonusPrize : IBonusPrizeMessage
	{
		int picks { get; set; }
	}

	public interface ICoinsMultiplierPrize : IBonusPrizeMessage
	{
		double value { get; set; }
	}

	public interface IJackpotPrize : IBonusPrizeMessage
	{
		int jackpotId { get; set; }
	}
	
	/// <summary>
	/// Unlike the settable lower-case members elsewhere here, this interface and
	/// IFreeSpinsPrizeMessage expose get-only properties.
	/// </summary>
	public interface IProgressivePrizeMessage : IBonusPrizeMessage
	{
		int ProgressivePrize { get; }

		int Value { get; }
	}

	public interface IFreeSpinsPrizeMessage : IBonusPrizeMessage
	{
		int FreeSpinsNumber { get; }
	
		double FreeSpinsMultiplier { get; }
	
		int FreeSpinModeId { get; }
	}

	public interface IBonusProgressPrize : IBonusPrizeMessage
	{
		int progressId { get; set; }
	}

	public interface ICoinsPrize : IBonusPrizeMessage
	{
		double coinsPrize { get; set; }
	}

	public interface IAdditionalPicksPrize : IBonusPrizeMessage
	{
		int picksNumber { get; set; }
	}

    public interface IMultiplierIncreasePrize : IBonusPrizeMessage
    {
        int amount
        {
            get;
            set;
        }
    }
}
