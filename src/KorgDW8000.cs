/*
 * Describes one instrument's editable sound parameters and turns single parameter changes and
 * store-program requests into short SysEx messages for the output device. The constructor fills
 * the inherited ParameterList once. SendParameter sends one parameter using its SysexAddress and
 * current Value. WritePresetToMemory sends a separate message carrying the current program number.
 * Both send methods read the channel, program and output device from CurrentMidiState.
 */
using System.Collections.Generic;
using Sanford.Multimedia.Midi;

namespace MidiPresetRandomizer.SynthProfiles
{
    /// <summary>
    /// Overrides the two send hooks of BaseProfile; everything else about the parameters is plain
    /// data handed to the base class through ParameterList.
    /// </summary>
    internal class KorgDW8000 : BaseProfile
    {
        /// <summary>
        /// Builds a new list on each construction, so every profile instance owns its own Parameter
        /// objects and their Values.
        /// </summary>
        public KorgDW8000()
        {
            // Replaces whatever ParameterList held before, so each instance ends with exactly the
            // fifty entries added below.
            ParameterList = new List<Parameter>();
            // Every entry has Min 0 and a Max of at most 63, so any Value in its declared range
            // fits in a 7-bit SysEx data byte without being changed by the mask in SendParameter.
            ParameterList.Add(new Parameter { SysexAddress = 0, Min = 0, Max = 2, Weight = 0, DisplayName = "Osc1 oct" });
            ParameterList.Add(new Parameter { SysexAddress = 1, Min = 0, Max = 15, Weight = 0, DisplayName = "Osc1 waveform" });
            ParameterList.Add(new Parameter { SysexAddress = 2, Min = 0, Max = 31, Weight = 8, DisplayName = "Osc1 level" });
            ParameterList.Add(new Parameter { SysexAddress = 3, Min = 0, Max = 3, Weight = -6, DisplayName = "Autobend target" });
            ParameterList.Add(new Parameter { SysexAddress = 4, Min = 0, Max = 1, Weight = 0, DisplayName = "Autobend direction" });
            ParameterList.Add(new Parameter { SysexAddress = 5, Min = 0, Max = 31, Weight = -6, DisplayName = "Bend time" });
            ParameterList.Add(new Parameter { SysexAddress = 6, Min = 0, Max = 31, Weight = -6, DisplayName = "Bend amount" });
            ParameterList.Add(new Parameter { SysexAddress = 7, Min = 0, Max = 2, Weight = 0, DisplayName = "Osc2 oct" });
            ParameterList.Add(new Parameter { SysexAddress = 8, Min = 0, Max = 15, Weight = 0, DisplayName = "Osc2 waveform" });
            ParameterList.Add(new Parameter { SysexAddress = 9, Min = 0, Max = 31, Weight = 8, DisplayName = "Osc2 level" });
            ParameterList.Add(new Parameter { SysexAddress = 10, Min = 0, Max = 7, Weight = -5, DisplayName = "Interval" });
            ParameterList.Add(new Parameter { SysexAddress = 11, Min = 0, Max = 6, Weight = -5, DisplayName = "Detune" });
            ParameterList.Add(new Parameter { SysexAddress = 12, Min = 0, Max = 31, Weight = -8, DisplayName = "Noise level" });
            ParameterList.Add(new Parameter { SysexAddress = 13, Min = 0, Max = 3, Weight = -6, DisplayName = "Assign mode" });
            // Addresses run from 0 to 50 with 14 left out, so no parameter is ever sent for
            // address 14; the address is the number sent, not the entry's position in the list.
            ParameterList.Add(new Parameter { SysexAddress = 15, Min = 0, Max = 63, Weight = -1, DisplayName = "Cutoff" });
            ParameterList.Add(new Parameter { SysexAddress = 16, Min = 0, Max = 15, Weight = -2, DisplayName = "Resonance" });
            ParameterList.Add(new Parameter { SysexAddress = 17, Min = 0, Max = 3, Weight = 0, DisplayName = "Kbd track" });
            ParameterList.Add(new Parameter { SysexAddress = 18, Min = 0, Max = 1, Weight = -8, DisplayName = "Polarity" });
            ParameterList.Add(new Parameter { SysexAddress = 19, Min = 0, Max = 31, Weight = 0, DisplayName = "EG amount" });
            ParameterList.Add(new Parameter { SysexAddress = 20, Min = 0, Max = 31, Weight = -10, DisplayName = "VCF attack" });
            ParameterList.Add(new Parameter { SysexAddress = 21, Min = 0, Max = 31, Weight = -3, DisplayName = "VCF decay" });
            ParameterList.Add(new Parameter { SysexAddress = 22, Min = 0, Max = 31, Weight = 4, DisplayName = "VCF breakpoint level" });
            ParameterList.Add(new Parameter { SysexAddress = 23, Min = 0, Max = 31, Weight = -1, DisplayName = "VCF slope time" });
            ParameterList.Add(new Parameter { SysexAddress = 24, Min = 0, Max = 31, Weight = -2, DisplayName = "VCF sustain" });
            ParameterList.Add(new Parameter { SysexAddress = 25, Min = 0, Max = 31, Weight = -6, DisplayName = "VCF release" });
            ParameterList.Add(new Parameter { SysexAddress = 26, Min = 0, Max = 7, Weight = 0, DisplayName = "VCF velocity sense" });
            ParameterList.Add(new Parameter { SysexAddress = 27, Min = 0, Max = 31, Weight = -10, DisplayName = "VCA attack" });
            ParameterList.Add(new Parameter { SysexAddress = 28, Min = 0, Max = 31, Weight = -3, DisplayName = "VCA decay" });
            ParameterList.Add(new Parameter { SysexAddress = 29, Min = 0, Max = 31, Weight = 4, DisplayName = "VCA breakpoint level" });
            ParameterList.Add(new Parameter { SysexAddress = 30, Min = 0, Max = 31, Weight = -1, DisplayName = "VCA slope time" });
            ParameterList.Add(new Parameter { SysexAddress = 31, Min = 0, Max = 31, Weight = -2, DisplayName = "VCA sustain" });
            ParameterList.Add(new Parameter { SysexAddress = 32, Min = 0, Max = 31, Weight = -6, DisplayName = "VCA release" });
            ParameterList.Add(new Parameter { SysexAddress = 33, Min = 0, Max = 7, Weight = 0, DisplayName = "VCA velocity sense" });
            ParameterList.Add(new Parameter { SysexAddress = 34, Min = 0, Max = 3, Weight = -4, DisplayName = "MG waveform" });
            ParameterList.Add(new Parameter { SysexAddress = 35, Min = 0, Max = 31, Weight = 0, DisplayName = "MG frequency" });
            ParameterList.Add(new Parameter { SysexAddress = 36, Min = 0, Max = 31, Weight = 1, DisplayName = "MG delay" });
            ParameterList.Add(new Parameter { SysexAddress = 37, Min = 0, Max = 31, Weight = -6, DisplayName = "MG osc" });
            ParameterList.Add(new Parameter { SysexAddress = 38, Min = 0, Max = 31, Weight = -6, DisplayName = "MG vcf" });
            // Unlike most ranges here, Max is 12 rather than one less than a power of two, so this
            // entry has thirteen possible values, 0 through 12.
            ParameterList.Add(new Parameter { SysexAddress = 39, Min = 0, Max = 12, Weight = 0, DisplayName = "Bend osc" });
            ParameterList.Add(new Parameter { SysexAddress = 40, Min = 0, Max = 1, Weight = 0, DisplayName = "Bend VCF" });
            ParameterList.Add(new Parameter { SysexAddress = 41, Min = 0, Max = 7, Weight = 0, DisplayName = "Delay time" });
            ParameterList.Add(new Parameter { SysexAddress = 42, Min = 0, Max = 15, Weight = 0, DisplayName = "Delay factor" });
            ParameterList.Add(new Parameter { SysexAddress = 43, Min = 0, Max = 15, Weight = -2, DisplayName = "Delay feedback" });
            ParameterList.Add(new Parameter { SysexAddress = 44, Min = 0, Max = 31, Weight = 0, DisplayName = "Delay frequency" });
            ParameterList.Add(new Parameter { SysexAddress = 45, Min = 0, Max = 31, Weight = 0, DisplayName = "Delay amount" });
            ParameterList.Add(new Parameter { SysexAddress = 46, Min = 0, Max = 15, Weight = -4, DisplayName = "Delay effect level" });
            ParameterList.Add(new Parameter { SysexAddress = 47, Min = 0, Max = 31, Weight = -8, DisplayName = "Portamento" });
            ParameterList.Add(new Parameter { SysexAddress = 48, Min = 0, Max = 3, Weight = 0, DisplayName = "Aftertouch osc MG" });
            ParameterList.Add(new Parameter { SysexAddress = 49, Min = 0, Max = 3, Weight = 0, DisplayName = "Aftertouch VCF" });
            ParameterList.Add(new Parameter { SysexAddress = 50, Min = 0, Max = 3, Weight = 0, DisplayName = "Aftertouch VCA" });
        }
            /// <summary>
            /// Sends only the one parameter passed in, which makes it suitable for sending each
            /// change as it happens; it does not check Value against Min or Max.
            /// </summary>
            public override void SendParameter(Parameter parameter)
            {
                // The message is framed by 240 and 247, the MIDI SysEx start and end bytes. The
                // third byte adds the channel to 48, so channel 0 gives 48 and channel 5 gives 53.
                // Address and value are masked with 0x7F because SysEx data bytes must stay below
                // 128; for example, a Value of 130 would be sent as 2.
                SysExMessage sysex = new SysExMessage(new byte[] { 240, 66, (byte)(48 + CurrentMidiState.MidiChannel), 0x03, 0x41, (byte)(parameter.SysexAddress & 0x7F), (byte)(parameter.Value & 0x7F), 247 });
                // The message goes to whatever device CurrentMidiState holds when the call is
                // made, so changing OutputDevice redirects later sends.
                CurrentMidiState.OutputDevice.Send(sysex);
            }

            /// <summary>
            /// Sends no parameter values; it only names a program slot, so the settings to keep
            /// must already have been sent with SendParameter.
            /// </summary>
            public override void WritePresetToMemory()
            {
                // Uses the same header as SendParameter but 0x11 in place of 0x41, and it is one
                // byte shorter. The program number is masked to seven bits, so program 130 would
                // be sent as 2.
                SysExMessage sysex = new SysExMessage(new byte[] { 240, 66, (byte)(48 + CurrentMidiState.MidiChannel), 0x03, 0x11, (byte)(CurrentMidiState.MidiProgram & 0x7F), 247 });
                CurrentMidiState.OutputDevice.Send(sysex);
            }
    }
}
