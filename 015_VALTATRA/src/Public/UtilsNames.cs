/*
 * VALTATRA's code names 008 Utils and 013 DBHelper both plainly and as VALTATRA.Utils and
 * VALTATRA.DBHelper: the same classes answer under the second name (static members are reached
 * through the derived class).
 */
namespace VALTATRA.Utils
{
    public class Base64 : global::Utils.Base64 { }
    public class Camera : global::Utils.Camera { }
    public class DateTime : global::Utils.DateTime { }
    public class DES : global::Utils.DES { }
    public class Device : global::Utils.Device { }
    public class Files : global::Utils.Files { }
    public class Gprs : global::Utils.Gprs { }
    public class IDCard : global::Utils.IDCard { }
    public class InputMethod : global::Utils.InputMethod { }
    public class Text : global::Utils.Text { }
    public class Xml : global::Utils.Xml { }
}

namespace VALTATRA.DBHelper
{
    public class SQLite : global::DBHelper.SQLite { }
}
