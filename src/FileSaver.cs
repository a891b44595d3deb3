/*
 * Stores objects as indented JSON, with enums written as names, in files under persistentDataPath,
 * and by default wraps the JSON in Base64 of its UTF-8 bytes. Each method adds a "/" between the
 * folder and the name unless the name already starts with one, so an empty name throws
 * IndexOutOfRangeException. Loading accepts both Base64 and plain JSON files.
 */
using System;
using System.IO;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

/// <summary>
/// File saver. Use JSON and Base64 to save data.
/// </summary>
public static class FileSaver
{
    private static string relativePath = UnityEngine.Application.persistentDataPath;

    public static void SaveToFile(object data, string fileName, bool encodeToBase64 = true, Action callback = null)
    {
        string separator = fileName[0] == '/' ? string.Empty : "/";

        // The StreamWriter constructor used here replaces any existing file. The callback runs
        // only after the file is closed.
        using (StreamWriter streamWriter = new System.IO.StreamWriter(relativePath + separator + fileName))
        {
            string json = JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented, new StringEnumConverter());
            string saveObject = encodeToBase64 ? Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(json)) : json;
            streamWriter.Write(saveObject);
        }

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Deletes file from disk
    /// </summary>
    /// <returns><c>true</c>, if file was succesfully deleted, <c>false</c> if file does not exist</returns>
    /// <param name="fileName">File name.</param>
    public static bool DeleteFile(string fileName)
    {
        string separator = fileName[0] == '/' ? string.Empty : "/";

        string path = relativePath + separator + fileName;
        if (File.Exists(path))
        {
            File.Delete(path);
            return true;
        }
        else
        {
            return false;
        }
    }

	public static bool IsFileExist(string fileName)
	{
		string separator = fileName[0] == '/' ? string.Empty : "/";

		string path = relativePath + separator + fileName;

		return File.Exists(path);
	}

    public static T LoadFromFile<T>(string fileName, Action callback = null)
    {
        string separator = fileName[0] == '/' ? string.Empty : "/";

        // A missing file returns default(T), null for reference types, and the callback is not
        // invoked.
        if (!File.Exists(relativePath + separator + fileName))
        {
			return default(T);
        }

        using (StreamReader streamReader = new System.IO.StreamReader(relativePath + separator + fileName))
        {
            String saveObject = streamReader.ReadToEnd();

			string json = string.Empty;
			// Text that is not valid Base64 makes FromBase64String throw, and the raw text is then
			// parsed as JSON. This fallback lets files saved with encodeToBase64 false load too.
			try {
				json = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(saveObject));
			} catch {
				json = saveObject;
			}

			T obj = JsonConvert.DeserializeObject<T>(json);

            if (callback != null)
            {
                callback();
            }

		    return obj;
        }

    }
}
