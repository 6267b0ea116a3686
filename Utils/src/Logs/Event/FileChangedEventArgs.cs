/*
 * Carries two timestamps for a file-change notification, one for when the change happened and one
 * for when the event was raised; both are plain read-write values that stay DateTime.MinValue
 * until set.
 */
using System;

namespace Utils.Logs.Event
{
    public class FileChangedEventArgs
    {
        public FileChangedEventArgs()
        {
        }

        public DateTime DateTimeOfEvent
        {
            get
            {
                return this.vDateTimeOfEvent;
            }
            set
            {
                this.vDateTimeOfEvent = value;
            }
        }

        private DateTime vDateTimeOfChange = new DateTime();
        private DateTime vDateTimeOfEvent = new DateTime();

        public DateTime DateTimeOfChange
        {
            get
            {
                return this.vDateTimeOfChange;
            }
            set
            {
                this.vDateTimeOfChange = value;
            }
        }
    }
}
