/*
 * Keeps one process-wide copy of the beacon device list, loaded from the database on first access
 * and matched against tag IDs. Loading uses double-checked locking. If loading throws, the error
 * is logged, Devices stays null and the next access tries again. Resset drops the list so the next
 * read reloads it, and the lookups treat a null list as having no devices.
 */
using System;
using System.Linq;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Log;


namespace DrabeLix.Common.Managers
{
    public sealed class BeaconsCache
    {
        #region Fields

        public static readonly BeaconsCache Instance = new BeaconsCache();
        private static readonly ILog Log = LogManager.GetLogger(typeof(BeaconsCache));

        private static readonly object locker = new object();
        private BeaconDevice[] devices;

        #endregion Fields

        #region Properties

        public BeaconDevice[] Devices
        {
            get
            {
                if (devices == null)
                {
                    lock (locker)
                    {
                        if (devices == null)
                        {
                            try
                            {
                                devices = new BleUuidManager().GetDevices().ToArray();
                            }
                            catch (Exception)
                            {
                                Log.Error("Unable to load beacon device UUIDs");
                            }
                        }
                    }
                }
                return devices;
            }
        }

        #endregion Properties

        #region .ctor

        private BeaconsCache()
        {
        }

        #endregion .ctor

        #region Methods

        public BeaconDevice GetBeaconDevice(string tagID)
        {
            if (Devices == null) return null;
            return Devices.FirstOrDefault(device => Equal(device, tagID));
        }

        /// <summary>
        /// Also requires the device's protocol to be among the given ones; an empty protocols
        /// sequence matches nothing.
        /// </summary>
        public BeaconDevice GetBeaconDevice(string tagID, System.Collections.Generic.IEnumerable<BleAdvertisingProtocols> protocols)
        {
            if (Devices == null) return null;
            return Devices.FirstOrDefault(device => protocols.Any(protocol => device.BleAdvertisingProtocol == protocol) && Equal(device, tagID));
        }

        public bool SupportProtocol(BleAdvertisingProtocols protocol)
        {
            if (Devices == null) return false;
            return Devices.Any(device => device.BleAdvertisingProtocol == protocol);
        }
        /// <summary>
        /// Matches when the tag ID, with dashes removed and upper-cased, contains the device UUID
        /// treated the same way; for example, tag "ab-cd-12" contains UUID "ABCD". Neither tagID
        /// nor the UUID may be null.
        /// </summary>
        public bool Equal(BeaconDevice device, string tagID)
        {
            return tagID.Replace("-", string.Empty).ToUpper().Contains(device.UUID.Replace("-", string.Empty).ToUpper());
        }
        public void Resset()
        {
            if (devices != null)
            {
                lock (locker)
                {
                    devices = null;
                }
            }
        }

        #endregion Methods
    }
}
