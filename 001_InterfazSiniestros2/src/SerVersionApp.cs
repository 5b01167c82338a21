/*
 * Extends SerBase with a single settable integer Version property.
 */
using System;

namespace InterfazSiniestros2
{
    public class SerVersionApp : SerBase
    {
        public int Version { get; set; }
    }
}
