/*
 * Declares three callback signatures taking nothing, a bool flag, or a status string.
 */
namespace BELVIRA.forms
{
    public delegate void BindBackupListDelegate();
    public delegate void EnableButtonDeletegate(bool enable);
    public delegate void UpdateStatusBarDelegate(string message);
}
