using DevExpress.Xpf.Editors;

namespace Common.CustomControls
{
    /// <summary>
    /// The program's lookup editor (as the district lookup of the screens uses it): a LookUpEdit
    /// whose EditValue is the chosen row's value and which raises EditValueChanged.
    /// </summary>
    public class EPSLookUpEdit : LookUpEdit
    {
    }
}
