/*
 * Defines the event labels; each member's Description attribute text equals its member name, so
 * reading the attribute gives the same string as ToString.
 */
namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// Event标签 宏定义
    /// </summary>
    public enum EventLabel
    {
        /// <summary>
        /// With no explicit values, members are numbered from 0 in declaration order, so BookMark
        /// is 0.
        /// </summary>
        [System.ComponentModel.Description("BookMark")]
        /// <summary>设置标签</summary>
        BookMark,
        [System.ComponentModel.Description("Export")]
        /// <summary>导出标签</summary>
        Export,
        [System.ComponentModel.Description("General")]
        /// <summary>一般标签</summary>
		General,
        [System.ComponentModel.Description("Privilege")]
        /// <summary>用户特权，如审核人，受限代码员</summary>
		Privilege,
        /// <summary>
        /// Review comes after four members, so its value is 4; reordering members changes their
        /// numbers.
        /// </summary>
        [System.ComponentModel.Description("Review")]
        /// <summary>审核标签</summary>
        Review,
        [System.ComponentModel.Description("Scan")]
        /// <summary>扫描标签</summary>
        Scan,
        [System.ComponentModel.Description("Search")]
        /// <summary>一般搜索标签</summary>
        Search,
        /// <summary>
        /// Tag is last, so its value is 7.
        /// </summary>
        [System.ComponentModel.Description("Tag")]
        /// <summary>关键字搜索标签</summary>
        Tag
    }
}
