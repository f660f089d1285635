/*
 * Stand-in for the ID-card reader module on serial port COM4: the port class the reader code
 * uses in place of System.IO.Ports.SerialPort (Mono can neither open the device nor raise
 * DataReceived). Each command written is answered as the reader would, the reply frame being
 * computed from the card on the reader and raised through DataReceived on a pool thread.
 *
 * The card is a text file named by the setting READER_CARD (environment), UTF-8, one field a line:
 * name, sex code (1 male, 2 female), nation code (01..56, 97, 98), birth date yyyyMMdd, address,
 * ID number, issuing authority, start date yyyyMMdd, end date yyyyMMdd or 长期 (card1.txt and
 * card2.txt here are two such cards). No setting or no such file: no card on the reader. While
 * the power switch file (DEVICE_POWER_FILE) reads "0", the reader is off and answers nothing.
 *
 * Two protocols: the binary frames of the card library (AA AA AA 96 69, 2-byte length, payload,
 * XOR of length and payload; find 20 01, select 20 02, read 30 01, module serial 12 FF), and the
 * ASCII-hex exchange of ZENNETO_OLD ("D&C00040101"; the command echoed back means no card).
 * The read answers a 256-byte text block (UTF-16LE, fields at fixed widths) and 1024 photo bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Threading;

namespace ReaderStub
{
    public class SerialPort : Component
    {
        // text block: name, sex, nation, birthday, address, id, authority, start, end, reserved
        private static readonly int[] WIDTHS = { 15, 1, 2, 8, 35, 18, 15, 8, 8, 18 };
        private const int PHOTO_SIZE = 1024;
        private static readonly byte[] HEAD = { 0xAA, 0xAA, 0xAA, 0x96, 0x69 };

        private readonly Queue<byte> input = new Queue<byte>();
        private bool isOpen;

        public SerialPort()
        {
            PortName = "COM1";
            BaudRate = 9600;
        }

        public SerialPort(IContainer container) : this()
        {
            container.Add(this);
        }

        public event SerialDataReceivedEventHandler DataReceived;

        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }

        public bool IsOpen
        {
            get { return isOpen; }
        }

        public int BytesToRead
        {
            get { lock (input) return input.Count; }
        }

        public void Open()
        {
            if (isOpen)
                throw new InvalidOperationException("The port is already open.");
            isOpen = true;
        }

        public void Close()
        {
            isOpen = false;
            lock (input) input.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
        }

        public int ReadByte()
        {
            lock (input)
            {
                if (input.Count == 0)
                    throw new TimeoutException("The operation has timed out.");
                return input.Dequeue();
            }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (!isOpen)
                throw new InvalidOperationException("The port is closed.");
            byte[] command = new byte[count];
            Array.Copy(buffer, offset, command, 0, count);
            byte[] reply = Answer(command);
            if (reply == null)
                return;
            ThreadPool.QueueUserWorkItem(delegate
            {
                lock (input)
                    foreach (byte b in reply)
                        input.Enqueue(b);
                SerialDataReceivedEventHandler handler = DataReceived;
                if (handler != null && isOpen)
                    handler(this, (SerialDataReceivedEventArgs)Activator.CreateInstance(typeof(SerialDataReceivedEventArgs),
                        BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { SerialData.Chars }, null));
            });
        }

        private static byte[] Answer(byte[] command)
        {
            string power = Environment.GetEnvironmentVariable("DEVICE_POWER_FILE");
            if (!string.IsNullOrEmpty(power) && File.Exists(power) && File.ReadAllText(power).Trim() == "0")
                return null;
            string[] card = ReadCardFile();
            if (command.Length >= 10 && StartsWith(command, HEAD))
                return AnswerBinary(command[7], command[8], card);
            if (Encoding.ASCII.GetString(command) == "D&C00040101")
                return AnswerAscii(command, card);
            return null;
        }

        private static string[] ReadCardFile()
        {
            string path = Environment.GetEnvironmentVariable("READER_CARD");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;
            string[] lines = File.ReadAllText(path, Encoding.UTF8).Replace("\r", "").Split('\n');
            string[] fields = new string[WIDTHS.Length];
            for (int i = 0; i < fields.Length; i++)
                fields[i] = i < lines.Length ? lines[i].Trim() : "";
            return fields;
        }

        private static byte[] AnswerBinary(byte cmd, byte para, string[] card)
        {
            if (cmd == 0x20 && para == 0x01)
                return card == null ? Frame(0x80) : Frame(0x9F, new byte[4]);
            if (cmd == 0x20 && para == 0x02)
                return card == null ? Frame(0x81) : Frame(0x90, new byte[8]);
            if (cmd == 0x30 && para == 0x01)
                return card == null ? Frame(0x41) : Frame(0x90, new byte[] { 0x00, 0x01, 0x00, 0x04 }, TextBlock(card), Photo(card));
            if (cmd == 0x12 && para == 0xFF)
                return Frame(0x90, new byte[] { 0x01, 0x00, 0x01, 0x00 }, new byte[12]); // version 1, release 1, serial 0-0-0
            return Frame(0x21); // unknown command
        }

        // AA AA AA 96 69, length (of what follows it), SW1 SW2 SW3, data, XOR of length to data
        private static byte[] Frame(byte sw3, params byte[][] data)
        {
            List<byte> body = new List<byte>(new byte[] { 0x00, 0x00, sw3 });
            foreach (byte[] part in data)
                body.AddRange(part);
            int len = body.Count + 1;
            body.Insert(0, (byte)(len & 0xFF));
            body.Insert(0, (byte)(len >> 8));
            byte check = 0;
            foreach (byte b in body)
                check ^= b;
            body.Add(check);
            body.InsertRange(0, HEAD);
            return body.ToArray();
        }

        // "D&C", length, command, status "0090", text and photo lengths, text, photo, check: all hex
        private static byte[] AnswerAscii(byte[] command, string[] card)
        {
            if (card == null)
                return command;
            List<byte> data = new List<byte>(new byte[] { 0x00, 0x90, 0x00, 0x01, 0x00, 0x04 });
            data.AddRange(TextBlock(card));
            data.AddRange(Photo(card));
            byte check = 0;
            foreach (byte b in data)
                check ^= b;
            data.Add(check);
            StringBuilder reply = new StringBuilder("D&C");
            reply.Append((data.Count).ToString("X4")).Append("0101");
            foreach (byte b in data)
                reply.Append(b.ToString("X2"));
            return Encoding.ASCII.GetBytes(reply.ToString());
        }

        private static byte[] TextBlock(string[] card)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < WIDTHS.Length; i++)
            {
                string field = card[i].PadRight(WIDTHS[i]);
                text.Append(field.Substring(0, WIDTHS[i]));
            }
            return Encoding.Unicode.GetBytes(text.ToString());
        }

        // the card's photo bytes: the stand-in card has none, so they are made from its ID and name
        private static byte[] Photo(string[] card)
        {
            byte[] id = Encoding.UTF8.GetBytes(" " + card[5] + card[0]);
            byte[] photo = new byte[PHOTO_SIZE];
            for (int i = 0; i < PHOTO_SIZE; i++)
                photo[i] = id[i % id.Length];
            return photo;
        }

        private static bool StartsWith(byte[] bytes, byte[] head)
        {
            for (int i = 0; i < head.Length; i++)
                if (bytes[i] != head[i])
                    return false;
            return true;
        }
    }
}
