// Stand-in for the maker's utility library (RENRALIO.Utils), which can't be had: a deep copy
// of a serializable object through a binary round trip.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace RENRALIO.Utils
{
    public static class ObjectCopier
    {
        public static T Clone<T>(T source)
        {
            if (ReferenceEquals(source, null)) return default(T);
            if (!typeof(T).IsSerializable) throw new ArgumentException("The type must be serializable.", "source");
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
