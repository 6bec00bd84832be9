/*
 * Declares location lookup by id, a list of lightweight locations with GPS coordinates, and a
 * search by latitude, longitude and accuracy.
 */
using System.Collections.Generic;

using DrabeLix.Common.Entities.Locations;

namespace DrabeLix.Common.Providers
{
    public interface IPhysicalLocationsProvider
    {
		Location Get(int id);

		List<Location> GetAllLightWeightLocationsWithGpsCoordinates();

        List<Location> FindClosestLocations(double latitude, double longitude, double accuracy);
    }
}
