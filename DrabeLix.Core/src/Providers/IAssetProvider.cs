/*
 * Provides asset data access: loading by ID, adding or updating with an optional GPS location and
 * optional inventory at a location, and checking tag associations and field uniqueness. Lookups
 * and validations return their text messages through out parameters.
 */
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Utils;
using Cirrious.MvvmCross.Plugins.Location;

namespace DrabeLix.Core.Providers
{
    public interface IAssetProvider
    {
        Asset GetAsset(int id, out string message);

        /// <summary>
        /// Returns a string rather than a success flag.
        /// </summary>
        string AddOrUpdate(Asset asset, bool commitChanges, MvxGeoLocation geoLocation = null, bool checkIfExist = false);

        string AddOrUpdateAndInventory(Asset asset, bool commitChanges, MvxGeoLocation geoLocation, bool inventory, int locationId, bool checkIfExist = false);

        bool ValidateAssociation(string upc, string epc, string beaconID, int id, out string message);

        bool ValidateFiledUniquness(Asset asset, out string uniqunessMessage);
    }
}
