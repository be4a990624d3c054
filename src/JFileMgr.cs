using System.IO;

public static class JFileMgr
{
    public static string File_Read_String(string path)
    {
        return File.ReadAllText(path);
    }

    /// <summary>
    /// Creates the folder when missing and replaces the file.
    /// </summary>
    public static void File_Create_String(string path, string contents)
    {
        string folder = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(folder))
        {
            Directory.CreateDirectory(folder);
        }
        File.WriteAllText(path, contents);
    }
}
