namespace Slots.Common.Network
{
	public enum VideoFileType
	{
		/// <summary>
		/// BIK file format
		/// </summary>
		Bik,

		/// <summary>
		/// MP4 and M4V file formats
		/// </summary>
		Mp4
	}
}
