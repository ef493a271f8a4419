/*
 * Wraps one coin toss result, given as a Slot361CoinTossEnum value.
 */
namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin
{
    public class Slot361CoinTossDto
    {
        public Slot361CoinTossEnum CoinTossResult { get; set; }
    }
}
