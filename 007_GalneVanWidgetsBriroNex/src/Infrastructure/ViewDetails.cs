namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// Base of the data a presenter prepares for its view.
    /// </summary>
    internal class ViewDetails
    {
    }
}
