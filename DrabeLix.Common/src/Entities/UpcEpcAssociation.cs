/*
 * Holds a tag association: UPC, EPC and beacon ID strings, plus an optional battery start date and
 * battery life. These can be set through either constructor or through the properties.
 */
using System;

namespace DrabeLix.Common.Entities
{
    public class UpcEpcAssociation
    {
        /// <summary>
        /// Leaves the three codes as empty strings and both battery values as null.
        /// </summary>
        public UpcEpcAssociation()
        {
        }

        /// <summary>
        /// Stores the arguments as given, so a null code replaces the empty-string default.
        /// </summary>
        public UpcEpcAssociation(string upc, string epc, string beaconID, DateTime? batteryStartDate, int? batteryLife)
        {
            this.upc = upc;
            this.epc = epc;
            this.beaconID = beaconID;
            this.batteryLife = batteryLife;
            this.batteryStartDate = batteryStartDate;
        }

        private string upc = string.Empty;

        public string Upc
        {
            get { return upc; }
            set { upc = value; }
        }

        private string epc = string.Empty;

        public string Epc
        {
            get { return epc; }
            set { epc = value; }
        }

        private string beaconID = string.Empty;

        public string BeaconID
        {
            get { return beaconID; }
            set { beaconID = value; }
        }

        private DateTime? batteryStartDate;

        public DateTime? BatteryStartDate
        {
            get { return batteryStartDate; }
            set { batteryStartDate = value; }
        }

        private int? batteryLife;

        public int? BatteryLife
        {
            get { return batteryLife; }
            set { batteryLife = value; }
        }
    }
}
