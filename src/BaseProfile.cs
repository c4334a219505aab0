using System;
using System.Collections.Generic;

namespace MidiPresetRandomizer.SynthProfiles
{
    internal abstract class BaseProfile
    {
        public List<Parameter> ParameterList { get; protected set; }
        public MidiState CurrentMidiState { get; set; }

        public abstract void SendParameter(Parameter parameter);

        public abstract void WritePresetToMemory();

        /// <summary>
        /// Draws each parameter's value in Min..Max, in list order, and sends it at once. Weight
        /// raises the uniform draw to a power: below 0 it pulls toward Min, above 0 toward Max.
        /// </summary>
        public void SendRandomPatch(Random random)
        {
            foreach (Parameter parameter in ParameterList)
            {
                double position = Math.Pow(random.NextDouble(), Math.Pow(2, -parameter.Weight / 4.0));
                parameter.Value = parameter.Min + (int)(position * (parameter.Max - parameter.Min + 1));
                SendParameter(parameter);
            }
        }
    }
}
