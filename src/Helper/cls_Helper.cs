/*
 * Saves any object to an XML file and loads it back with XmlSerializer, returning true or false
 * instead of throwing for serialization errors. Export and Import use the same UTF-8 encoding with
 * a byte order mark, so a file written by one can be read by the other.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Helper
{
    public static class cls_Helper
    {
        /// <summary>
        /// XML export
        /// </summary>
        public static bool Export<T>(string path, T obj)
        {
            // Passing false truncates an existing file. Opening happens outside the try, so an
            // exception here reaches the caller rather than returning false.
            using (var writer = new StreamWriter(path, false, new System.Text.UTF8Encoding(true)))
            {
                try
                {
                    var serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(writer, obj);
                    writer.Close();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    // By this point the file has already been truncated and may hold partial
                    // output.
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// XML import
        /// </summary>
        public static bool Import<T>(string path, ref T obj)
        {
            // A missing file returns false and leaves obj as it was.
            if (!File.Exists(path))
            {
                return false;
            }

            using (var reader = new StreamReader(path,new System.Text.UTF8Encoding(true)))
            {
                try
                {
                    var serializer = new XmlSerializer(typeof(T));
                    // obj is assigned only after Deserialize succeeds, so on any failure the
                    // caller keeps its prior value.
                    obj = (T)serializer.Deserialize(reader);
                    reader.Close();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    return false;
                }
            }
            return true;
        }

    }
}
