using System;

namespace BravaVia
{
    /// <summary>
    /// One received message, as the history list shows it and DM_CSV writes it.
    /// </summary>
    public class PublishedRecord
    {
        public long UniqueID { get; set; }
        public DateTime ReceivedTime { get; set; }
        public DateTime SentTime { get; set; }
        public string Topic { get; set; }
        public string Message { get; set; }
        public byte QoS { get; set; }
        public bool Retained { get; set; }
        public bool Duplicate { get; set; }
    }
}
