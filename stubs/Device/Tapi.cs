// Stand-in for OpenNETCF.Tapi (the telephony API): a line handle that the device stand-in
// cellcore (stubs/native) answers lineGetGeneralInfo for.
using System;

namespace OpenNETCF.Tapi
{
    public enum LINEMEDIAMODE { INTERACTIVEVOICE = 4, DATAMODEM = 16 }
    public enum LINECALLPRIVILEGE { NONE = 1, MONITOR = 2, OWNER = 4 }

    public class Tapi
    {
        private int lines;
        public int Initialize() { lines = 1; return lines; }
        public Line CreateLine(int deviceId, LINEMEDIAMODE mode, LINECALLPRIVILEGE privilege)
        {
            if (deviceId >= lines) throw new InvalidOperationException("Tapi is not initialised");
            return new Line(new IntPtr(deviceId + 1));
        }
        public void Shutdown() { lines = 0; }
    }

    public class Line : IDisposable
    {
        internal Line(IntPtr handle) { hLine = handle; }
        public IntPtr hLine { get; private set; }
        public void Dispose() { hLine = IntPtr.Zero; }
    }
}
