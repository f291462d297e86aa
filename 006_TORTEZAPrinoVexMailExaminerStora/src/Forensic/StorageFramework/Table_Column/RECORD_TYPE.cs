namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// Item的RecordType宏定义
    /// </summary>
    public enum RECORD_TYPE
    {
        /// <summary>所有记录</summary>
        ALL = 0,
        /// <summary>正常文件</summary>
		NORMAL,
        /// <summary>被删除文件</summary>
		DELETED,
        /// <summary>被加密的文件</summary>
        SECURRED
    }
}
