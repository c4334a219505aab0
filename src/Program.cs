/*
 * Reads the command line and opens the chosen MIDI output. It then drives a KorgDW8000 profile in
 * one of two ways: it either stores the edit buffer into a program slot, or sends a random patch
 * and prints each parameter's name and value.
 */
using System;
using MidiPresetRandomizer.SynthProfiles;
using Sanford.Multimedia.Midi;

namespace MidiPresetRandomizer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int device, channel, program = 0;
            bool randomize = args.Length == 3 && args[2] == "randomize";
            // Program is parsed only in write mode and must be in 0..63. In randomize mode it
            // stays 0, so "0 10 write 5" gives program 5.
            bool write = args.Length == 4 && args[2] == "write" && int.TryParse(args[3], out program) && program >= 0 && program <= 63;
            // Device is not range-checked here. Any other argument count or mode word, or a
            // channel outside 1..16, exits with code 1.
            if (!(randomize || write) || !int.TryParse(args[0], out device) || !int.TryParse(args[1], out channel) || channel < 1 || channel > 16)
            {
                Console.Error.WriteLine("Usage: MidiPresetRandomizer <device> <channel 1-16> randomize | write <program 0-63>");
                return 1;
            }
            using (OutputDevice outputDevice = new OutputDevice(device))
            {
                KorgDW8000 profile = new KorgDW8000();
                // The user's channel 1..16 becomes the zero-based value MidiState holds, so
                // channel 10 is stored as 9.
                profile.CurrentMidiState = new MidiState { MidiChannel = channel - 1, MidiProgram = program, OutputDevice = outputDevice };
                if (write)
                {
                    profile.WritePresetToMemory();
                }
                else
                {
                    profile.SendRandomPatch(new Random());
                    foreach (Parameter parameter in profile.ParameterList)
                    {
                        Console.WriteLine(parameter.DisplayName + ": " + parameter.Value);
                    }
                }
            }
            return 0;
        }
    }
}
