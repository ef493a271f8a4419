namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin
{
    /// <summary>
    /// Режим переспинов
    /// </summary>
    public class Slot349RespinMode
    {
        public int ReSpinModeId { get; set; }
    }
}
