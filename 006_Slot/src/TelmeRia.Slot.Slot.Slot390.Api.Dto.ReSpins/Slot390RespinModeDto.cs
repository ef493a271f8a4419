/*
 * Respin mode sent by the server, identified by an integer id.
 */
namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins
{
    public class Slot390RespinModeDto
    {
        public int Id { get; set; }
    }
}
