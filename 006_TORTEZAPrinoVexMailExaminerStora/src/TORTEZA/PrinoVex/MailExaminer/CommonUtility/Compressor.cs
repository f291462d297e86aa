/*
 * Turns a serializable object into GZip-compressed BinaryFormatter bytes and back. Both directions
 * map null input to null. They also return null after logging any exception to the shared
 * DAL_Logger, so a null result does not tell the two cases apart.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace TORTEZA.PrinoVex.MailExaminer.CommonUtility
{
    /// <summary>
    /// Turns a serializable object into GZip-compressed bytes and back.
    /// </summary>
    public class Compressor
    {
        private static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("DAL_Logger");

        public byte[] GetCompressedBytesFromObject(object p_objValue)
        {
            if (p_objValue == null) return null;
            try
            {
                using (MemoryStream l_objStream = new MemoryStream())
                {
                    // The GZip stream must be disposed before ToArray so its final block is
                    // written. Disposing it closes the MemoryStream, but ToArray still works on a
                    // closed MemoryStream.
                    using (GZipStream l_objZip = new GZipStream(l_objStream, CompressionMode.Compress))
                    {
                        new BinaryFormatter().Serialize(l_objZip, p_objValue);
                    }
                    return l_objStream.ToArray();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Compressor -> GetCompressedBytesFromObject() -> " + ex.StackTrace + Environment.NewLine + ex.Message);
                return null;
            }
        }

        public object GetObjectFromCompressedBytes(byte[] p_bytValue)
        {
            if (p_bytValue == null) return null;
            try
            {
                // The GZip stream owns the MemoryStream and disposes it along with itself.
                using (GZipStream l_objZip = new GZipStream(new MemoryStream(p_bytValue), CompressionMode.Decompress))
                {
                    return new BinaryFormatter().Deserialize(l_objZip);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Compressor -> GetObjectFromCompressedBytes() -> " + ex.StackTrace + Environment.NewLine + ex.Message);
                return null;
            }
        }
    }
}
