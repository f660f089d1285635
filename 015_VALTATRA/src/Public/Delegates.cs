/*
 * Callback signatures that take nothing, a string message or a bool; the empty namespaces below
 * exist only so that using directives naming them resolve.
 */
namespace VALTATRA
{
    public delegate void ShowLoginDelegate();
    public delegate void ShowMessageDelegate(string message);
    public delegate void CloseDialogDelegate();
    public delegate void LoginNewPA(bool isOK);
    public delegate void UpdateStatusBarDelegate(string message);
    public delegate void EnableButtonDeletegate(bool enabled);
    public delegate void BindBackupListDelegate();
}

// 只在using中出现的命名空间
namespace VALTATRA.BaseDictionary { }
namespace VALTATRA.Main.Forms.BWD { }
namespace VALTATRA.Main.Web_Sev.Download { }
namespace Syvivex.ClassLibraryPower.Modules { }
