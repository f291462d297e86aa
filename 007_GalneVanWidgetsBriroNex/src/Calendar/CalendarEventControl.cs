/*
 * Empty Windows Forms user control with only a default constructor.
 */
using System.Windows.Forms;
namespace GalneVan.Widgets.BriroNex.Calendar
{    
    class CalendarEventControl:UserControl
    {
        public CalendarEventControl()
        {

        }
    }
}
