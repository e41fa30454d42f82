/*
 * Describes a session as an optional list of lane numbers and a frame count.
 */
using System.Collections.Generic;

namespace MyDatabase
{
    public class SessionConfigurationModel
    {
        public List<int>? Lanes { get; set; }
        public int FramesCount { get; set; }
    }
}
