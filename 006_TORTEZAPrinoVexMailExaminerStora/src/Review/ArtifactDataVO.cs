/*
 * Two row classes for the artifact data table, both mapping DOC_ID and DOC_DATA. ArtifactDataVO
 * keeps the data as a plain object in ItemObj and turns it into bytes only when DOC_DATA is read,
 * going back through Compressor when DOC_DATA is set. ArtifactDataVO1 holds the DOC_DATA bytes
 * directly, with no conversion.
 */
using System.Runtime.Serialization;
using TORTEZA.PrinoVex.MailExaminer.CommonUtility;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    [DataContract]
    public class ArtifactDataVO
    {
        private string m_DOC_ID;
        [DataMember]
        [Property("DOC_ID")]
        public string DOC_ID
        {
            get { return m_DOC_ID; }
            set { m_DOC_ID = value; }
        }

        private object _ItemObj;

        /// <summary>
        /// The Property mapping for the DOC_DATA column sits here on ItemObj, not on the byte-array
        /// DOC_DATA property below.
        /// </summary>
        [Property("DOC_DATA", true)]
        [DataMember]
        public object ItemObj
        {
            get
            {
                return this._ItemObj;
            }
            set
            {
                this._ItemObj = value;
            }
        }

        /// <summary>
        /// The value is not cached: each read makes a new Compressor and runs _ItemObj through
        /// GetCompressedBytesFromObject again, so repeated reads repeat the work.
        /// </summary>
        [DataMember]
        public byte[] DOC_DATA
        {
            get
            {
                Compressor o = new Compressor();
                return o.GetCompressedBytesFromObject(_ItemObj);
            }
            // Setting replaces ItemObj with whatever GetObjectFromCompressedBytes returns for the
            // given bytes, so ItemObj and DOC_DATA always reflect one stored object.
            set
            {
                Compressor o = new Compressor();
                _ItemObj = o.GetObjectFromCompressedBytes(value);
            }
        }
    }

    [DataContract]
    public class ArtifactDataVO1
    {
        private string m_DOC_ID;
        [DataMember]
        [Property("DOC_ID")]
        public string DOC_ID
        {
            get { return m_DOC_ID; }
            set { m_DOC_ID = value; }
        }

        private byte[] m_DOC_DATA;
        [Property("DOC_DATA", true)]
        [DataMember]
        public byte[] DOC_DATA
        {
            get { return m_DOC_DATA; }
            set { m_DOC_DATA = value; }
        }
    }
}
