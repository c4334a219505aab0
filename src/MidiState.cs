/*
 * Holds the channel, program and output device that a profile sends its messages through.
 */
using Sanford.Multimedia.Midi;

namespace MidiPresetRandomizer
{
    internal class MidiState
    {
        // Zero-based, 0..15.
        public int MidiChannel { get; set; }
        public int MidiProgram { get; set; }
        public OutputDevice OutputDevice { get; set; }
    }
}
