// Stand-in for the Sanford.Multimedia.Midi library and a MIDI port, neither of which these
// machines have: only the members this program calls. OutputDevice prints every message it
// is sent to standard output as one line of hex bytes instead of sending it to a port.
using System;

namespace Sanford.Multimedia.Midi
{
    public class SysExMessage
    {
        public SysExMessage(byte[] data)
        {
            Data = data;
        }

        internal byte[] Data { get; }
    }

    public class OutputDevice : IDisposable
    {
        public OutputDevice(int deviceID)
        {
        }

        public void Send(SysExMessage message)
        {
            Console.WriteLine(BitConverter.ToString(message.Data).Replace('-', ' '));
        }

        public void Dispose()
        {
        }
    }
}
