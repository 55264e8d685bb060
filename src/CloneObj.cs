/*
 * Deep-copies a value by serializing it with BinaryFormatter into memory and deserializing it; its
 * whole object graph must be serializable.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class CloneObj
{
    public static T CloneObject<T>(T source)
    {
        using (var stream = new MemoryStream())
        {
            var formatter = new BinaryFormatter();
            formatter.Serialize(stream, source);

            stream.Position = 0;
            return (T)formatter.Deserialize(stream);
        }
    }
}
