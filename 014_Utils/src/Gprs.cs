/*
 * Opens and releases a GPRS data connection through the Windows Mobile Connection Manager in
 * cellcore.dll. connect first requests a connection synchronously in createConnect, then polls its
 * status in waitForConnected until it reports connected or the timeout passes. Any failure or
 * exception ends in disconnect. The handle is kept in the static connection field shared by these
 * methods, so only one connection is tracked at a time.
 */
using System;
using System.Runtime.InteropServices;

namespace Utils
{
    /// <summary>
    /// GPRS
    /// </summary>
    public class Gprs
    {
        /// <summary>
        /// Sequential layout keeps the fields in the order the native call reads them. cbSize is
        /// filled from Marshal.SizeOf before use.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct CONNMGR_CONNECTIONINFO 
	    {
		    public uint cbSize;
		    public uint dwParams;
		    public uint dwFlags;
		    public uint dwPriority;
		    public int bExclusive;
		    public int bDisabled;
		    public GUID guidDestNet;
		    public IntPtr hWnd;
		    public uint	uMsg;
		    public uint	lParam;
		    public uint	ulMaxCost;
		    public uint	ulMinRcvBw;
		    public uint	ulMaxConnLatency;
	    };

        [StructLayout(LayoutKind.Sequential)]
        private struct GUID 
	    {
		    public uint		Data1;
		    public ushort	Data2;
		    public ushort   Data3;

            /// <summary>
            /// Marshaled inline as exactly 8 bytes, so Data4 must be assigned an 8-element array
            /// before the struct is passed.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[]   Data4;
	    }

        [DllImport("coredll.dll")]
        private static extern uint GetTickCount();

        [DllImport("cellcore.dll")]
        private static extern int ConnMgrReleaseConnection(IntPtr hConnection, int bCache);

        [DllImport("cellcore.dll")]
        private static extern int ConnMgrEstablishConnectionSync(
            ref CONNMGR_CONNECTIONINFO ci,
            ref IntPtr phConnection,
            uint dwTimeout,
            ref uint pdwStatus);

        [DllImport("cellcore.dll")]
        private static extern int ConnMgrConnectionStatus(
            IntPtr hConnection,
            ref uint pdwStatus);

        private const int CONNMGR_FLAG_PROXY_HTTP = 0x0001;
        private const int CONNMGR_FLAG_PROXY_WAP = 0x0002;
        private const int CONNMGR_FLAG_PROXY_SOCKS4 = 0x0004;
        private const int CONNMGR_FLAG_PROXY_SOCKS5 = 0x0008;

        private const uint CONNMGR_STATUS_CONNECTED = 0x00000010;
        private const uint CONNMGR_PARAM_GUIDDESTNET = 0x00000001;
        private const uint CONNMGR_PRIORITY_USERINTERACTIVE = 0x00008000;

        /// <summary>
        /// Zero means no connection is held. disconnect resets it to zero, so repeated calls do
        /// nothing.
        /// </summary>
        private static IntPtr connection = IntPtr.Zero;

        /// <summary>
        /// 建立GPRS连接
        /// </summary>
        /// <param name="timeout">连接超时时间(单位：秒)</param>
        /// <returns>连接结果</returns>
        public static bool connect(uint timeout)
        {
            bool result = false;
            try
            {
                // The status poll runs only if the request call succeeded. Each step gets the full
                // timeout, so the total wait can reach about twice the given seconds.
                result = createConnect(timeout) && waitForConnected(timeout);
            }
            catch (Exception ex)
            {
                Files.debugLog("Gprs->connect():" + ex.Message);
            }
            if (!result)
            {
                disconnect();
            }
            return result;
        } // End public static bool connect(uint timeout)

        /// <summary>
        /// 断开GPRS连接
        /// </summary>
        public static void disconnect()
        {
            if (connection.ToInt32() == 0){
                return;
            }
            try{
                ConnMgrReleaseConnection(connection, 0);
            }catch (Exception ex){
                Files.debugLog("Gprs->connect():" + ex.Message);
            }finally{
                // The handle is cleared even if the release throws, so the next connect starts
                // from zero.
                connection = IntPtr.Zero;
            }
        } // End public static void disconnect()

        /// <summary>
        /// 建立GPRS连接
        /// </summary>
        /// <param name="timeout">超时时间</param>
        /// <returns>连接状态</returns>
        private static bool createConnect(uint timeout)
        {
            CONNMGR_CONNECTIONINFO ci = new CONNMGR_CONNECTIONINFO();
            ci.cbSize = (uint)Marshal.SizeOf(ci);
            ci.dwParams = CONNMGR_PARAM_GUIDDESTNET;
            // Marks HTTP, WAP, SOCKS4 and SOCKS5 proxies as usable for this connection.
            ci.dwFlags =
                CONNMGR_FLAG_PROXY_HTTP |
                CONNMGR_FLAG_PROXY_WAP |
                CONNMGR_FLAG_PROXY_SOCKS4 |
                CONNMGR_FLAG_PROXY_SOCKS5;
            ci.dwPriority = CONNMGR_PRIORITY_USERINTERACTIVE;

            // The destination network is chosen by this GUID; dwParams above marks guidDestNet as
            // the field to honor.
            ci.guidDestNet.Data1 = 0x436EF144;
            ci.guidDestNet.Data2 = 0xB4FB;
            ci.guidDestNet.Data3 = 0x4863;
            ci.guidDestNet.Data4 = new byte[8]{ 0xA0, 0x41, 0x8F, 0x90, 0x5A, 0x62, 0xC5, 0x72 };

            ci.bExclusive = 1;
            ci.bDisabled = 0;

            uint status = 0;
            // timeout is in seconds and is converted to milliseconds, e.g. 30 becomes 30000. A
            // non-negative return is a success code under the HRESULT convention, and the new
            // handle lands in connection.
            return ConnMgrEstablishConnectionSync(ref ci, ref connection, timeout * 1000, ref status) >= 0;
        } // End private static bool createConnect(uint timeout)

        /// <summary>
        /// 监测GPRS连接状态
        /// </summary>
        /// <param name="timeout">超时时间(单位：秒)</param>
        /// <returns>连接状态</returns>
        private static bool waitForConnected(uint timeout)
        {
            bool result = false;
            timeout = timeout * 1000;
            uint status = 0;
            uint startTickCount = GetTickCount();

            // Subtracting uint tick counts stays correct when the tick counter wraps to zero,
            // because the unsigned subtraction wraps too.
            while (GetTickCount() - startTickCount < timeout)
            {
                // Until a handle exists, the loop just sleeps 100 ms and tries again.
                if (connection.ToInt32() == 0)
                {
                    System.Threading.Thread.Sleep(100);
                    continue;
                }
                //获取连接状态
                if (ConnMgrConnectionStatus(connection, ref status) >= 0)
                {
                    // Only the exact connected status ends the loop early. Any other status, or a
                    // failed status call, sleeps 100 ms and polls again until the timeout.
                    if (status == CONNMGR_STATUS_CONNECTED)
                    {
                        result = true;
                        break;
                    }
                  }
                //Connection->Status is not 'connected':
                System.Threading.Thread.Sleep(100);
            }
            return result;
        } // End private static bool waitForConnected(uint timeout)

    } // End public class Gprs
} // End namespace Utils
