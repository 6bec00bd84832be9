/*
 * Packs find-me settings into one 32-bit word, FindMeData, which each property reads and writes
 * through shifts and masks. Bits 0-4 hold Mode, 5-14 TimeoutSec, 15-18 TxPower, 19-22 AdvInterval,
 * 23-26 Color1 and 27-30 Color2. Each setter clears only its own bits before ORing the new value
 * in, so the fields can be set in any order. The two factory methods build ready-made start and
 * stop words, and the static fields give timeouts in seconds.
 */
using System;


namespace DrabeLix.Common.Entities.Ble
{
    public struct FindMe
    {
        /// <summary>
        /// The gap timeout is 300 seconds and the scan timeouts below are 10 and 30 seconds; these
        /// are plain static fields, so any code can change them.
        /// </summary>
        public static int FindMeGapTimeoutSec = (int) TimeSpan.FromMinutes(5).TotalSeconds;
        public static int FindMeScanTimeoutSec = (int)TimeSpan.FromSeconds(10).TotalSeconds;
        public static int MultiFindMeScanTimeoutSec = (int)TimeSpan.FromSeconds(30).TotalSeconds;

        public uint FindMeData;
        
        public FindMeMode Mode
        {
            get { return (FindMeMode)(byte)(FindMeData & 0b11111); }
            set
            {
                var d = (byte)value;
                // Mask 0xFFFFFFE0 clears bits 0-4 first; the value is ORed in unmasked, so it must
                // fit in five bits.
                this.FindMeData = (this.FindMeData & 0xFFFFFFE0) | d;
            }
        }
        
        public ushort TimeoutSec
        {
            get { return (ushort)((FindMeData >> 5) & 0b1111111111); }
            set
            {
                uint d = value;
                // Ten bits hold the timeout, giving a range of 0 to 1023 seconds. For example, 300
                // becomes 300 << 5 = 0x2580, and mask 0xFFFF801F clears bits 5-14 first.
                d = (d << 5);
                this.FindMeData = (this.FindMeData & 0xFFFF801F) | d;
            }
        }

        public byte TxPower
        {
            get { return (byte)((FindMeData >> 15) & 0b1111); }
            set
            {
                uint d = value;
                d = (d << 15);
                this.FindMeData = (this.FindMeData & 0xFFF87FFF) | d;
            }
        }

        public byte AdvInterval
        {
            get { return (byte)((FindMeData >> 19) & 0b1111); }
            set
            {
                uint d = value;
                d = (d << 19);
                this.FindMeData = (this.FindMeData & 0xFF87FFFF) | d;
            }
        }

        public byte Color1
        {
            get { return (byte)((FindMeData >> 23) & 0b1111); }
            set
            {
                uint d = value;
                d = (d << 23);
                this.FindMeData = (this.FindMeData & 0xF87FFFFF) | d;
            }
        }

        public byte Color2
        {
            get { return (byte)((FindMeData >> 27) & 0b1111); }
            set
            {
                uint d = value;
                d = (d << 27);
                this.FindMeData = (this.FindMeData & 0x87FFFFFF) | d;
            }
        }

        public byte Reserved
        {
            // Always reads zero and ignores writes, so nothing is stored in FindMeData.
            get { return 0x00; }
            set
            {
            }
        }

        /// <summary>
        /// Returns the same start word whatever the value of iOS: timeout 300, four mode flags,
        /// TxPower 7 and AdvInterval 1. Without Mode that is 0x80000 | 0x38000 | 0x2580 = 0xBA580.
        /// </summary>
        public static FindMe FindMeWithGapConfiguration(bool iOS)
        {
            if (iOS)
            {
                return new FindMe
                {
                    TimeoutSec = (ushort) FindMeGapTimeoutSec,
                    Mode = FindMeMode.MainLed | FindMeMode.SeccondaryLed | FindMeMode.Buzzer | FindMeMode.Advertisiment,
                    TxPower = 0x7,
                    AdvInterval = 0x1
                };
            }

            return new FindMe
            {
                TimeoutSec = (ushort)FindMeGapTimeoutSec,
                Mode = FindMeMode.MainLed | FindMeMode.SeccondaryLed | FindMeMode.Buzzer | FindMeMode.Advertisiment,
                TxPower = 0x7,
                AdvInterval = 0x1
            };
        }

        /// <summary>
        /// Keeps the same timeout and interval as the start word, but sets Mode to Off and TxPower
        /// to 5 (5 &lt;&lt; 15 = 0x28000).
        /// </summary>
        public static FindMe StopFindMe()
        {
            return new FindMe
            {
                TimeoutSec = (ushort) FindMeGapTimeoutSec,
                Mode = FindMeMode.Off,
                TxPower = 0x5,
                AdvInterval = 0x1
            };
        }
    }
}
