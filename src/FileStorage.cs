using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Keeps a LoadNSave in a file with BinaryFormatter: Save writes it to filePath, Load reads one
/// back from a path.
/// </summary>
public static class FileStorage
{
    public static string filePath;

    public static void Save(LoadNSave data)
    {
        using (FileStream stream = File.Create(filePath))
        {
            new BinaryFormatter().Serialize(stream, data);
        }
    }

    public static LoadNSave Load(string path)
    {
        using (FileStream stream = File.OpenRead(path))
        {
            return (LoadNSave)new BinaryFormatter().Deserialize(stream);
        }
    }
}
