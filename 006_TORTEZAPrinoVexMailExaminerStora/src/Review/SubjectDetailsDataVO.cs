/*
 * Holds an item ID and an object that can be read or set either directly through ItemObj or as
 * compressed bytes through ItemObjBin. Both properties share the same backing field, so a change
 * made through one is seen through the other.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class SubjectDetailsDataVO
    {
        public ulong ItemID;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "public property")]
        private object _ItemObj;
        public object ItemObj
        {
            get 
            {
                return _ItemObj;
            }
            set 
            {
                _ItemObj = value;
            }
        }

        /// <summary>
        /// Each get compresses the current object again with a new Compressor, so reading the
        /// property twice does the work twice. Each set replaces the object with one rebuilt from
        /// the given bytes.
        /// </summary>
        public byte[] ItemObjBin
        {
            get
            { 
                CommonUtility.Compressor cmpObj = new CommonUtility.Compressor(); 
                return cmpObj.GetCompressedBytesFromObject(_ItemObj); 
            }

            set { CommonUtility.Compressor cmpObj = new CommonUtility.Compressor(); _ItemObj = cmpObj.GetObjectFromCompressedBytes(value); }
        }

        public SubjectDetailsDataVO()
        {
            ItemID = 0;
            _ItemObj = null;
        }
    }
}
