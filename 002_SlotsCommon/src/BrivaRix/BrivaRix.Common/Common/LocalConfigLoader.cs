/*
 * Reads a bundled config asset as text, stripping '_Automation' from the name first.
 */
using System;
using System.IO;
using Monosyne;
using Monosyne.Storage;
using Core.Http;

namespace Slots.Common
{
    public static class LocalConfigLoader
    {
        public static string LoadConfig(IFileSystem fileSystem, string configFileName)
        {
            // Bundle assets manager doesn't support names with '_Automation',
            // we need to remove that symbols
            configFileName = configFileName.Replace("_Automation", "");

            try
            {
                // Disposing the reader also closes the asset stream.
                using (StreamReader streamReader = new StreamReader(OpenStream(fileSystem, configFileName)))

                {
                    return streamReader.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                // Any failure, including a missing asset, surfaces as one generic exception with
                // the original as its inner exception.
                throw new Exception("Error loading local config", e);
            }
        }

        /// <summary>
        /// Public and unwrapped: it does no name stripping and no exception wrapping.
        /// </summary>
        public static Stream OpenStream(IFileSystem fileSystem, string configFileName)
        {
            return fileSystem.AssetStorage.OpenStream(configFileName);
        }
    }
}
