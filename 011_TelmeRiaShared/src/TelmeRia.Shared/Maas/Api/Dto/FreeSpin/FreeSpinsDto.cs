/*
 * The total and current free spin amounts a Maas payload carries.
 */
namespace TelmeRia.Shared.Maas.Api.Dto.FreeSpin
{
    public class FreeSpinsDto
    {
        public int TotalFreeSpinAmount { get; set; }
        public int CurrentFreeSpinAmount { get; set; }
    }
}
