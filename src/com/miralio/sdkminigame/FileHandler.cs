using System.IO;

namespace com.miralio.sdkminigame
{
/// <summary>
/// Whole-file reads and writes for the cached avatars and the saved online recordings.
/// </summary>
public static class FileHandler
{
    public static bool isExist(string path)
    {
        return File.Exists(path);
    }

    /// <summary>
    /// Throws when the file cannot be read, e.g. when it does not exist.
    /// </summary>
    public static byte[] readBytes(string path)
    {
        return File.ReadAllBytes(path);
    }

    /// <summary>
    /// Replaces the file, creating its folder first when needed.
    /// </summary>
    public static void writeBytes(string path, byte[] data)
    {
        string folder = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(folder))
        {
            Directory.CreateDirectory(folder);
        }
        File.WriteAllBytes(path, data);
    }
}
}
