namespace WPF_Dialogs
{
    /// <summary>
    /// The result a dialog returns from showDialog. None comes first, so a window closed without
    /// a button returns it.
    /// </summary>
    public enum EDialogResult { None, OK, Cancel, Yes, No }
}
