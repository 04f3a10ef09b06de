// Stand-in, not the real thing: the serial port the control talks through, for machines
// where no instrument and no usable serial port are present (built in off Windows by
// src/ISWU.csproj). It holds only the members the control calls and hands every command
// to the simulated monochromator in Instrument.cs, which answers on COM1 alone.
using System;
using System.IO;
using System.IO.Ports;
using System.Text;

namespace _FENRIREL
{
    public class SerialPort
    {
        private readonly StringBuilder Received = new StringBuilder();

        public SerialPort()
        {
            PortName = "COM1";
        }

        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }
        public Parity Parity { get; set; }
        public int ReceivedBytesThreshold { get; set; }
        public bool DtrEnable { get; set; }
        public Handshake Handshake { get; set; }
        public int ReadBufferSize { get; set; }
        public int WriteBufferSize { get; set; }
        public bool RtsEnable { get; set; }
        public bool IsOpen { get; private set; }

        public event SerialDataReceivedEventHandler DataReceived;

        public void Open()
        {
            if (IsOpen)
            {
                throw new InvalidOperationException("The port is already open.");
            }
            if (PortName != Instrument.PortName)
            {
                throw new IOException("The port '" + PortName + "' does not exist.");
            }
            IsOpen = true;
            Instrument.Connect(this);
        }

        public void Close()
        {
            IsOpen = false;
            Instrument.Disconnect(this);
            lock (Received)
            {
                Received.Length = 0;
            }
        }

        public string ReadExisting()
        {
            lock (Received)
            {
                string s = Received.ToString();
                Received.Length = 0;
                return s;
            }
        }

        public void Write(string text)
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("The port is closed.");
            }
            Instrument.Receive(text);
        }

        // Called on the instrument's thread: the bytes arrive and DataReceived is raised there,
        // as a real port raises it on its own thread.
        internal void Deliver(string text)
        {
            lock (Received)
            {
                Received.Append(text);
            }
            SerialDataReceivedEventHandler handler = DataReceived;
            if (IsOpen && handler != null)
            {
                handler(this, null);
            }
        }
    }
}
