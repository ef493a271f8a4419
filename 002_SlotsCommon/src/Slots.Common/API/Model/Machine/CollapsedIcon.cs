/*
 * Icon position data; pos, positionOnReel and positionOnGameField are independent ints, with no
 * conversion between them here.
 */
namespace Slots.Common.API.Model.Machine
{
	public class CollapsedIcon
	{
		public int id {
			get;
			set;
		}

		public int pos {
			get;
			set;
		}

		public int positionOnReel {
			get;
			set;
		}

		public int positionOnGameField
		{
			get;
			set;
		}
	}
}
