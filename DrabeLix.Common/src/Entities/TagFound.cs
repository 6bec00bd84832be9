using System;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Entities.Enums;

namespace DrabeLix.Common.Entities
{
    /// <summary>
    /// A tag read at a location; the flags pick which of Upc, Epc or BeaconID is the tag that was
    /// read.
    /// </summary>
    public class TagFound
    {
        public int ID { get; set; }

        public string Upc { get; set; }

        public string Epc { get; set; }

        public string BeaconID { get; set; }

        public int UserID { get; set; }

        public int LocationID { get; set; }

        public DateTime ModificationTime { get; set; }

        [SQLite.Column("IsEPC")]
        [Column("IsEPC")]
        public bool IsEpc { get; set; }

        public bool? IsBeaconID { get; set; }

        /// <summary>
        /// Marks whether this read has already been committed.
        /// </summary>
        [SQLite.Column("Sys_IsCommitted")]
        [Column("Sys_IsCommitted")]
        public bool SysIsCommitted { get; set; }

        /// <summary>
        /// Gets or sets the GPS accuracy in meters.
        /// </summary>
        /// <value>
        /// The gps accuracy.
        /// </value>
        public int? VatGpsAccuracy { get; set; }

        /// <summary>
        /// Gets or sets the GPS Latitude.
        /// </summary>
        /// <value>
        /// The latitude.
        /// </value>
        public decimal? VatGpsLatitude { get; set; }

        /// <summary>
        /// Gets or sets the GPS Longitude.
        /// </summary>
        /// <value>
        /// The longitude.
        /// </value>
        public decimal? VatGpsLongitude { get; set; }

        /// <summary>
        /// Null counts as not a beacon, so older rows without the column behave as UPC or EPC
        /// reads.
        /// </summary>
        public bool IsBeacon =>
        IsBeaconID.HasValue
                    ? IsBeaconID.Value
                    : false;

        /// <summary>
        /// Beacon takes priority over EPC, then UPC, and Tag follows the same order so the two
        /// always agree.
        /// </summary>
        public TagType TagType
        {
            get
            {
                if (IsBeacon)
                {
                    return TagType.BeaconID;
                }
                else if (IsEpc)
                {
                    return TagType.Epc;
                }
                else
                {
                    return TagType.Upc;
                }
            }
        }

        public string Tag
        {
            get
            {
                if (IsBeacon)
                {
                    return BeaconID;
                }
                else if (IsEpc)
                {
                    return Epc;
                }
                else
                {
                    return Upc;
                }
            }
        }


        /// <summary>
        /// Gets or sets DeviceAPI that is used by iOS devices to check for motions
        /// </summary>
        /// <value>
        /// Sensor1 value
        /// </value>
        public int? Sensor1 { get; set; }


        /// <summary>
        /// Gets or sets DeviceAPI that is used by iOS devices to check for Magnetometers
        /// </summary>
        /// <value>
        /// Sensor2 value
        /// </value>
        public int? Sensor2 { get; set; }
    }
}
