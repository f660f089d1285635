namespace ZENNETO
{
    /// <summary>
    /// Delegate สำหรับ Dispaly ID Card
    /// </summary>
    public delegate void dlgDisplayCardInfo();

    /// <summary>
    /// Delegate สำหรับ Update StatusBar
    /// </summary>
    /// <param name="text">ข้อความที่ต้องการ Update</param>
    public delegate void dlgUpdateStatusBar(string text);

    /// <summary>
    /// Delegate for showing the blacklist comparison on the form's thread
    /// </summary>
    public delegate void dlgShowCmpList();
}
