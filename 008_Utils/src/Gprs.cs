/*
 * Opens and releases a packet-data connection through the Connection Manager functions in
 * cellcore.dll. connect first requests the connection synchronously, then polls its status until
 * it reports connected or the timeout expires. Both steps share the static handle, which
 * disconnect releases and resets. Timeouts are given in seconds and converted to milliseconds.
 * Each step gets the full timeout, so a failed connect can take about twice that long.
 */
using System;
using System.Runtime.InteropServices;//using System.Runtime.InteropServices; 包含DllImport
namespace Utils
{
    /// <summary>
    /// GPRS连接类
    /// 1.根据CE设备的Cellcore创建GPRS连接
    /// 2.释放GPRS连接
    /// </summary>
    public class Gprs
    {
        /// <summary>
        /// Laid out like the native GUID: 4, 2 and 2 bytes followed by an inline 8-byte array,
        /// which SizeConst fixes in size.
        /// </summary>
        struct GUID
        {
            public uint Data1;
            public ushort Data2;
            public ushort Data3;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Data4;
        }
        /// <summary>
        /// Field order and types mirror the native connection-info structure. cbSize is filled from
        /// this layout, so reordering or retyping a field changes what the native call reads.
        /// </summary>
        struct CONNMGR_CONNECTIONINFO
        {
            public uint cbSize;
            public uint dwParams;
            public uint dwFlags;
            public uint dwPriority;
            public int bExclusive;
            public int bDisabled;
            public GUID guidDestNet;
            public IntPtr hWnd;
            public uint uMsg;
            public uint lParam;
            public uint ulMaxCost;
            public uint ulMinRcvBw;
            public uint ulMaxConnLatency;
        }

        private const int CONNMGR_FLAG_PROXY_HTTP = 0x00000001;
        private const int CONNMGR_FLAG_PROXY_WAP = 0x00000002;
        private const int CONNMGR_FLAG_PROXY_SOCKS4 = 0x00000004;
        private const int CONNMGR_FLAG_PROXY_SOCKS5 = 0x00000008;

        private const uint CONNMGR_STATUS_CONNECTED = 0x10;

        private const uint CONNMGR_PARAM_GUIDDESTNET = 0x01;
        private const uint CONNMGR_PRIORITY_USERINTERACTIVE = 0x00008000;

        /// <summary>
        /// This handle is set by createConnect, polled by waitForConnected and cleared by
        /// disconnect. IntPtr.Zero means no connection is held. Being static, it is one handle
        /// shared by all callers, with no locking.
        /// </summary>
        private static IntPtr connection = IntPtr.Zero;

        [DllImport("coredll.dll")]
        private static extern uint GetTickCount();
        [DllImport("cellcore.dll")]
        private static extern int ConnMgrReleaseConnection(IntPtr hConnection, int bCache);
        [DllImport("cellcore.dll")]
        private static extern int ConnMgrEstablishConnectionSync(ref CONNMGR_CONNECTIONINFO ci, ref IntPtr phConnection, uint dwTimeout, ref uint pdwStatus);
        [DllImport("cellcore.dll")]
        private static extern int ConnMgrConnectionStatus(IntPtr hConnection, ref uint pdwStatus);

        /// <summary>
        /// 创建GPRS连接
        /// </summary>
        /// <param name="timeout">超时时间</param>
        /// <returns>true成功否则false</returns>
        public static bool connect(uint timeout)
        {
            bool isSucc = false;
            try
            {
                // The && short-circuits, so waiting starts only if the request succeeded. Any
                // exception, such as a missing native entry point, is swallowed and reported as
                // false.
                isSucc = createConnect(timeout) && waitForConnected(timeout);
            }
            catch { }
            if (!isSucc)
                disconnect();
            return isSucc;
        }

        /// <summary>
        /// 释放GPRS连接
        /// </summary>
        public static void disconnect()
        {
            // Nothing to release when no handle is held.
            if (connection.ToInt32() == 0)
                return;
            try
            {
                try
                {
                    ConnMgrReleaseConnection(connection, 0);
                }
                catch { }
            }
            finally
            {
                // The handle is reset in finally, so later calls see no connection even if the
                // release throws.
                connection = IntPtr.Zero;
            }
        }

        private static bool createConnect(uint timeout)
        {
            CONNMGR_CONNECTIONINFO ci = new CONNMGR_CONNECTIONINFO();
            ci.cbSize = (uint)Marshal.SizeOf(ci);
            // dwParams marks only guidDestNet as filled, so the optional cost, bandwidth and
            // latency fields are not used.
            ci.dwParams = CONNMGR_PARAM_GUIDDESTNET;
            ci.dwFlags = CONNMGR_FLAG_PROXY_HTTP | CONNMGR_FLAG_PROXY_WAP | CONNMGR_FLAG_PROXY_SOCKS4 | CONNMGR_FLAG_PROXY_SOCKS5;
            ci.dwPriority = CONNMGR_PRIORITY_USERINTERACTIVE;
            //{436EF144-B4FB-4863-A041-8F905A62C572}
            ci.guidDestNet.Data1 = 0x436EF144;
            ci.guidDestNet.Data2 = 0xB4FB;
            ci.guidDestNet.Data3 = 0x4863;
            ci.guidDestNet.Data4 = new byte[] { 0xA0, 0x41, 0x8F, 0x90, 0x5A, 0x62, 0xC5, 0x72 };
            // bExclusive = 1 asks for a connection that is not shared with other applications.
            ci.bExclusive = 1;
            ci.bDisabled = 0;
            uint status = 0;
            // A non-negative HRESULT counts as success. The native call writes the new handle
            // straight into connection.
            return ConnMgrEstablishConnectionSync(ref ci, ref connection, timeout * 1000, ref status) >= 0;
        }
        private static bool waitForConnected(uint timeout)
        {
            bool isSucc = false;
            timeout = timeout * 1000;
            uint status = 0;
            uint start = GetTickCount();
            // GetTickCount returns unsigned milliseconds, so the difference stays correct even if
            // the counter wraps past zero during the wait.
            while (GetTickCount() - start < timeout)
            {
                // Until a handle exists, the loop sleeps 100 ms and checks again.
                if (connection.ToInt32() == 0)
                {
                    System.Threading.Thread.Sleep(100);
                    continue;
                }
                // Success requires both a successful status query and exactly the connected
                // status. Any other status keeps polling every 100 ms until the time runs out.
                if (ConnMgrConnectionStatus(connection, ref status) >= 0 && status == CONNMGR_STATUS_CONNECTED)
                {
                    isSucc = true;
                    break;
                }
                System.Threading.Thread.Sleep(100);
            }
            return isSucc;
        }
    }
}
