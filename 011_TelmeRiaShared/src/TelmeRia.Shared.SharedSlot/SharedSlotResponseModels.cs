/*
 * Shapes of shared-slot server responses: an error body with a code, a message and an incident id,
 * and a spin result whose win holds a typed special win and a regular win with its amount and
 * accumulated value.
 */
namespace TelmeRia.Shared.SharedSlot
{
	public class SharedSlotServerErrorResponseModel
	{
		public int code { get; set; }
		public string message { get; set; }
		public string incidentId { get; set; }

		/// <summary>
		/// For example, code 5, message "x" and incident "i" produce "Code: '5', Message:x,
		/// Incident Id: i".
		/// </summary>
		public override string ToString() => $"Code: '{code}', Message:{message}, Incident Id: {incidentId}";
	}

	public class SharedSlotSpinResponse 
	{
		public WinInfo win { get; set; }
	}

	public class WinInfo
	{
		public SpecialWin special { get; set; }
		public RegularWin info { get; set; }
	}

	public class SpecialWin
	{
		public string type { get; set; }
		public double amount { get; set; }
	}

	public class RegularWin
	{
		public double amount { get; set; }
		public double accumulated { get; set; }
	}
}
