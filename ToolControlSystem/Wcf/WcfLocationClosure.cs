/*
 * Carries one ancestor and descendant location id pair with a depth value. LogInfo prints all
 * three, for example "Ancestor: 1 Descendant: 5 Depth: 2; ".
 */
using System;
using System.Runtime.Serialization;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable, DataContract]
    public class WcfLocationClosure : ILoggable
    {
        [DataMember]
        public int Ancestor { get; set; }
        [DataMember]
        public int Descendant { get; set; }
        [DataMember]
        public int Depth { get; set; }

        public string LogInfo()
        {
            return $"{nameof(Ancestor)}: {Ancestor} {nameof(Descendant)}: {Descendant} {nameof(Depth)}: {Depth}; ";
        }
    }
}
