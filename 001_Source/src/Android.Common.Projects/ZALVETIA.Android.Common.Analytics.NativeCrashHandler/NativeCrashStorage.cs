/*
 * File helpers for crash directories: recursive deletion and reading or writing text, JSON and raw
 * bytes through the IDirectory and IFile abstractions. Every Try method catches exceptions, logs
 * them only when a logger is passed, and reports failure through a false result instead of
 * throwing, leaving the out value at its empty default. JSON reads and writes share one serializer
 * configuration that drops null values and writes compact output.
 */
using Core.Storage;
using Newtonsoft.Json;
using System;
using System.IO;
using XLog;

namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler;

internal static class NativeCrashStorage
{
	/// <summary>
	/// Deletes the whole directory tree, including every crash file in it.
	/// </summary>
	public static void Delete(this IDirectory directory) => Directory.Delete(directory.Path, true);

	public static bool TryWriteJsonFile(this IDirectory directory, string fileName, object content, Logger log = default)
	{
		var file = directory.File(fileName);
		try
		{
			using (var stream = file.Open(XFileMode.Write))
			using (var writer = new StreamWriter(stream))
			using (var jsonWriter = new JsonTextWriter(writer))
			{
				Serializer.Serialize(jsonWriter, content);
				// Returning inside the using blocks still disposes the writers, which flushes the
				// JSON to the file.
				return true;
			}
		}
		catch (Exception e)
		{
			log?.Error($"An error occurred when trying to write file {file.Path}", e);
			return false;
		}
	}

	/// <summary>
	/// A new serializer is created on each access, so no instance is shared between calls.
	/// </summary>
	private static JsonSerializer Serializer => JsonSerializer.Create(new JsonSerializerSettings
	{
		NullValueHandling = NullValueHandling.Ignore,
		Formatting = Formatting.None
	});

	public static bool TryReadFile(this IDirectory directory, string fileName, out string content, Logger log = default)
	{
		return TryReadFile(directory.File(fileName), out content, log);
	}

	public static bool TryReadFile(this IFile file, out string content, Logger log = default)
	{
		content = string.Empty;
		try
		{
			using (var stream = file.Open(XFileMode.Read))
			using (var reader = new StreamReader(stream))
			{
				content = reader.ReadToEnd();
				// An empty file counts as a failed read, even though no exception occurred.
				return !string.IsNullOrEmpty(content);
			}
		}
		catch (Exception e)
		{
			log?.Error($"An error occurred when trying to read file {file.Path}", e);
			return false;
		}
	}

	public static bool TryReadJsonFile<TContent>(this IDirectory directory, string fileName, out TContent content, Logger log = default)
	{
		return TryReadJsonFile(directory.File(fileName), out content, log);
	}

	private static bool TryReadJsonFile<TContent>(this IFile file, out TContent content, Logger log = default)
	{
		content = default;
		try
		{
			using (var stream = file.Open(XFileMode.Read))
			using (var reader = new StreamReader(stream))
			using (var jsonReader = new JsonTextReader(reader))
			{
				content = Serializer.Deserialize<TContent>(jsonReader);
				// A file whose JSON is the literal null deserializes to null and is reported as a
				// failure.
				return content != null;
			}
		}
		catch (Exception e)
		{
			log?.Error($"An error occurred when trying to read file {file.Path}", e);
			return false;
		}
	}

	public static bool TryReadFileBytes(this IFile file, out byte[] content, Logger log = default)
	{
		content = default;
		try
		{
			using (var stream = file.Open(XFileMode.Read))
			{
				// The whole file is read into one array sized from the stream length, cast to int.
				content = ReadBytes(stream, (int)stream.Length);
				return content != null;
			}
		}
		catch (Exception e)
		{
			log?.Error($"An error occurred when trying to read file {file.Path}", e);
			return false;
		}
	}

	private static byte[] ReadBytes(Stream stream, int length)
	{
		var content = new byte[length];
		int offSet = 0;
		// Read may return fewer bytes than requested, so it is called again at the advanced offset
		// until the array is full.
		while (offSet < length)
		{
			offSet += stream.Read(content, offSet, length - offSet);
		}

		return content;
	}
}
