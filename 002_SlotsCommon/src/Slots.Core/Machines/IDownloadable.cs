/*
 * Describes a downloadable item by URL, offset, size, progress, completion, validity flag and
 * error text.
 */
namespace Slots.Common.Machines
{
	public interface IDownloadable
	{
		string Url { get; set; }
		int Offset { get; set; }
		int Size { get; set; }
		double Progress { get; }
		bool IsDownloaded { get; }
        bool IsPackageValid { get; set; }
        string Error { get; set; }
	}
}
