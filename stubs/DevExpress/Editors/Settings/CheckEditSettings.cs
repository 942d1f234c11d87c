// Stand-in for DevExpress 13.1's CheckEditSettings (DevExpress.Xpf.Editors.Settings): makes a grid
// column's cells check boxes over the row's (bool) field.
namespace DevExpress.Xpf.Editors.Settings
{
    public class CheckEditSettings : BaseEditSettings
    {
    }
}
