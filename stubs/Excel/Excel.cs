// Stand-in for the Microsoft Excel COM interop assembly (Microsoft.Office.Interop.Excel): Excel is
// a Windows host program reached over COM, not available here. Only the types the widgets' dead
// Excel clean-up code names are declared; nothing here talks to Excel.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>A running Excel instance.</summary>
    public interface Application
    {
        Workbooks Workbooks { get; }
    }

    /// <summary>The workbooks open in an Excel instance.</summary>
    public interface Workbooks : IEnumerable
    {
    }

    /// <summary>One open workbook.</summary>
    public interface Workbook
    {
        string FullName { get; }
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }
}
