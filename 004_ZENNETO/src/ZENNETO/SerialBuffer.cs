/*
 * Collects bytes received from the card reader in a fixed 5120-byte array, appending at a cursor
 * that also counts the bytes held. Callers reset it with init, append with add, then read back
 * with getSize and getByte from index zero.
 */
namespace ZENNETO
{
    /// <summary>
    /// Class ของ Byte buffer ทีใช้ในการรับไฟล์่จาก Card Reader SD-A300
    /// </summary>
    public class SerialBuffer
    {
        private const int BUF_SIZE = 5120;
        private byte[] buffer;
        private int cursor;

        /// <summary>
        /// Constructor
        /// </summary>
        public SerialBuffer()
        {
            cursor = 0;
            buffer = new byte[BUF_SIZE];
        }

        /// <summary>
        /// ตัวทำลายตัวเอง
        /// </summary>
        ~SerialBuffer()
        {
            // Zeroes the received bytes before the array is dropped.
            System.Array.Clear(buffer, 0, BUF_SIZE);
            buffer = null;
        }

        /// <summary>
        /// ล้างค่าในบัฟเฟอร์
        /// </summary>
        public void init()
        {
            // Resetting the cursor to 0 makes getSize report 0 again, and the clear leaves every
            // slot zero.
            cursor = 0;
            System.Array.Clear(buffer, 0, BUF_SIZE);
        }

        /// <summary>
        /// เพิ่ม Byte ลงใน Buffer
        /// </summary>
        /// <param name="value"></param>
        public void add(byte value)
        {
            // Writes at the cursor, then advances it. Once the 5120th byte has been written, the
            // cursor wraps to 0, so getSize reports 0 and later bytes overwrite the array from the
            // start.
            buffer[cursor++] = value;

            if (cursor == BUF_SIZE)
                cursor = 0;
        }

        /// <summary>
        /// อ่านค่า Byte ใน Buffer ที่ตำแหน่งนั้น
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte getByte(int index)
        {
            // The index is not compared with the cursor, so any slot from 0 to 5119 can be read.
            return buffer[index];
        }

        /// <summary>
        /// อ่านขนาดของ Buffer
        /// </summary>
        /// <returns></returns>
        public int getSize()
        {
            return cursor;
        }
    }
}
