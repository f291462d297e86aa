namespace GalneVan.Widgets.BriroNex
{
    /// <summary>Kind of a grid column that DataStore.AddColumnsToDataGridView adds; TextBox is Text.</summary>
    public enum ColumnType
    {
        Text,
        TextBox = Text,
        Checkbox,
        Image
    }
}
