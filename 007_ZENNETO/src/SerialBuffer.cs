/*
 * Collects bytes into a fixed 5120-byte array at a cursor that wraps to zero when full, so getSize
 * reports bytes added since the last wrap or init.
 */
using System;

namespace ZENNETO
{
    public class SerialBuffer
    {
        private const int BUF_SIZE = 5120;
        private byte[] buffer;
        private int cursor;

        public SerialBuffer() {
            cursor = 0;
            buffer = new byte[BUF_SIZE];
        }
        ~SerialBuffer() {
            Array.Clear(buffer, 0, BUF_SIZE);
            buffer = null;
        }
        public void init() {
            cursor = 0;
            Array.Clear(buffer, 0, BUF_SIZE);
        }

        public void add(byte value) {
            buffer[cursor++] = value;
            if (cursor == BUF_SIZE) {
                cursor = 0;
            }
        }

        /// <summary>
        /// Reads any slot regardless of the cursor, so indexes at or past getSize return zeros or
        /// bytes from before a wrap.
        /// </summary>
        public byte getByte(int index) {
            return buffer[index];
        }

        public int getSize() {
            return cursor;
        }
    }
}
