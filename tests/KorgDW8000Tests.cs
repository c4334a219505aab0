/*
 * Checks the SysEx bytes a KorgDW8000 profile emits. Each test builds a profile on a fresh
 * OutputDevice, which prints every sent message to Console.Out as a line of hex bytes. The tests
 * capture that text and compare it line by line. They cover storing to a program slot, the order,
 * range and byte layout of a random patch, and how Weight skews the draws.
 */
using System;
using System.IO;
using System.Linq;
using MidiPresetRandomizer.SynthProfiles;
using Sanford.Multimedia.Midi;
using Xunit;

namespace MidiPresetRandomizer.Tests
{
    // Every test here reads what the stand-in device prints, so they share one class and never
    // redirect Console.Out in parallel.
    public class KorgDW8000Tests
    {
        private static KorgDW8000 CreateProfile(int channel, int program)
        {
            KorgDW8000 profile = new KorgDW8000();
            profile.CurrentMidiState = new MidiState { MidiChannel = channel, MidiProgram = program, OutputDevice = new OutputDevice(0) };
            return profile;
        }

        /// <summary>
        /// Swaps Console.Out for a buffer and restores it in finally, even if the action throws. It
        /// returns one entry per printed line and drops empty lines.
        /// </summary>
        private static string[] SentMessages(Action action)
        {
            TextWriter original = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(original);
            }
            return writer.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void WriteStoresEditBufferInProgram()
        {
            // Channel 2 and program 63 should appear in the message as bytes 32 and 3F.
            KorgDW8000 profile = CreateProfile(2, 63);

            Assert.Equal(new[] { "F0 42 32 03 11 3F F7" }, SentMessages(profile.WritePresetToMemory));
        }

        [Fact]
        public void RandomizeSendsEveryParameterInListOrderWithinItsRange()
        {
            KorgDW8000 profile = CreateProfile(15, 0);

            string[] messages = SentMessages(() => profile.SendRandomPatch(new Random(1)));

            // One message is expected per ParameterList entry, and each is checked against the
            // parameter at the same index.
            Assert.Equal(50, messages.Length);
            for (int i = 0; i < messages.Length; i++)
            {
                Parameter parameter = profile.ParameterList[i];
                Assert.InRange(parameter.Value, parameter.Min, parameter.Max);
                // Byte 3F is 30 plus channel 15. The address and value each follow as two hex
                // digits.
                Assert.Equal($"F0 42 3F 03 41 {parameter.SysexAddress:X2} {parameter.Value:X2} F7", messages[i]);
            }
            // No message may target address 0E.
            Assert.DoesNotContain(messages, message => message.StartsWith("F0 42 3F 03 41 0E "));
        }

        [Fact]
        public void WeightPullsTheDrawTowardMinOrMax()
        {
            KorgDW8000 profile = CreateProfile(0, 0);
            Parameter unbiased = profile.ParameterList.Single(p => p.DisplayName == "EG amount");
            Parameter negative = profile.ParameterList.Single(p => p.DisplayName == "VCF attack");
            Parameter positive = profile.ParameterList.Single(p => p.DisplayName == "Osc1 level");
            // A fixed seed makes all 6000 draws repeat from run to run.
            Random random = new Random(7);
            int[][] draws = { new int[2000], new int[2000], new int[2000] };

            SentMessages(() =>
            {
                for (int i = 0; i < 2000; i++)
                {
                    profile.SendRandomPatch(random);
                    draws[0][i] = unbiased.Value;
                    draws[1][i] = negative.Value;
                    draws[2][i] = positive.Value;
                }
            });

            Assert.Contains(unbiased.Min, draws[0]);
            Assert.Contains(unbiased.Max, draws[0]);
            // A negative weight should lower the average draw and a positive one raise it,
            // compared with the unweighted parameter.
            Assert.True(draws[1].Average() < draws[0].Average());
            Assert.True(draws[2].Average() > draws[0].Average());
        }
    }
}
