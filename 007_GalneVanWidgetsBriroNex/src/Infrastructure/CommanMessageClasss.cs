namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// State shared between the widgets: the folder the user has selected in the host.
    /// </summary>
    public static class CommanMessageClasss
    {
        /// <summary>Id (FolderID.m_strFolderID) of the folder selected in the host.</summary>
        public static string SelectedFolderID;
    }
}
