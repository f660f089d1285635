/*
 * Carries one progress or error message from WS to its subscribers. In the shown calls, status is
 * always empty and result holds the text.
 */
using System;


namespace VALTATRA.COM
{
    /// <summary>
    /// 调用WEB方法的事件参数
    /// </summary>
    public class CallWebEvent : EventArgs
    {
        public string status;
        public string result;

        public CallWebEvent(string status, string result)
        {
            this.status = status;
            this.result= result;
        }
    }
}
