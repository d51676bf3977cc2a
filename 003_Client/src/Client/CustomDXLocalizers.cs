namespace Client
{
    /// <summary>
    /// The client's own localizers of the editors and of DXMessageBox, set active by the
    /// MainWindow constructor. They override no text.
    /// </summary>
    internal class CustomDXEditorLocalizer : DevExpress.Xpf.Editors.EditorLocalizer
    {
    }

    internal class CustomDXMessageBoxLocalizer : DevExpress.Utils.Localization.XtraLocalizer<DevExpress.Xpf.Core.DXMessageBoxStringId>
    {
    }
}
