/*
 * Fixed-size byte store that takes serial bytes one at a time and lets callers read them by
 * absolute offset; initBuffer resets the write position and zeroes the contents before each
 * command.
 */
namespace Syvivex.Police
{
    class SerialBuffer
    {
        private byte[] sbuf;
        /// <summary>
        /// Both the next write position and the count of bytes added since initBuffer.
        /// </summary>
        private int index;
        private int size;

        public SerialBuffer()
        {
            size = 4096;
            sbuf = new byte[size];
        }
        public SerialBuffer(int size)
        {
            this.size = size;
            sbuf = new byte[size];
        }

        public int getIndex()
        {
            return index;
        }

        public void initBuffer()
        {
            index = 0;
            // A fresh array makes unwritten positions read as zero, which the reply checks depend
            // on.
            sbuf = new byte[size];
        }

        public void add(byte b)
        {
            // Adding more than size bytes throws IndexOutOfRangeException.
            sbuf[index++] = b;
        }

        public byte getByte(int i)
        {
            // Any offset below size is readable, including ones not yet written.
            return sbuf[i];
        }
        public byte[] getBytes()
        {
            return getSub(0, index);
        }

        public byte[] getSub(int start, int len)
        {
            int i;
            byte[] part = new byte[len];
            for (i = 0; i < len; i++)
            {
                part[i] = sbuf[i + start];
            }
            return part;
        }

        public static byte[] getSubArray(byte[] src, int start, int len)
        {
            byte[] buff = new byte[len];
            for (int i = 0; i < len; i++)
            {
                buff[i] = src[start + i];
            }
            return buff;
        }
    }
}
