/*
 * Serializable pair of an integer RPM and a double value, with an empty constructor for
 * serializers.
 */
using System;

namespace Knock_Detection.Data
{
    [Serializable]
    public class RpmValuePair
    {
        public RpmValuePair()
        {

        }

        public RpmValuePair(int Rpm, double Value)
        {
            this.rpm = Rpm;
            this.value = Value;
        }

        public int rpm { get; set; }
        public double value { get; set; }
    }
}
