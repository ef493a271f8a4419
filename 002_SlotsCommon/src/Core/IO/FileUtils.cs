/*
 * Returns a folder path picked by FolderType from two settable static properties, which hold null
 * until something assigns them.
 */
namespace Slots.Common
{
	public class FileUtils
	{
		public static string PersonalFolder { get; set; }

		public static string ApplicationFolder { get; set; }

		public static string GetFolderPath(FolderType folderType = FolderType.Personal)
		{
			string result;
			switch (folderType)
			{
			case FolderType.Personal:
				result = PersonalFolder;
				break;
			case FolderType.Application:
				result = ApplicationFolder;
				break;
			// Any unlisted FolderType value falls back to the personal folder.
			default:
				result = PersonalFolder;
				break;
			}
			return result;
		}
	}
}
