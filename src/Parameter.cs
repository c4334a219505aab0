/*
 * One synth setting: its SysEx address, inclusive Min..Max range, draw weight, label and current
 * value.
 */
namespace MidiPresetRandomizer.SynthProfiles
{
    internal class Parameter
    {
        public int SysexAddress { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
        public int Weight { get; set; }
        public string DisplayName { get; set; }
        public int Value { get; set; }
    }
}
