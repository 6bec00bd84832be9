using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;

namespace DrabeLix.Common.Utils
{
	/// <summary>
	/// Caches locations by ID in memory, loading misses through LocationsManager either on its own
	/// or on a caller's SQLite connection.
	/// </summary>
	public class LocationsCache
	{
		private readonly Dictionary<int, Location> locations = new Dictionary<int, Location>();

		private static readonly ILog Log = LogManager.GetLogger(typeof(LocationsCache));

		public Location Get(int locationId)
		{
			Location location;
			// Only successful loads are stored. A null result or a failed load, which is logged,
			// returns null and is queried again on the next call.
			if (!locations.TryGetValue(locationId, out location))
			{
				try
				{
					var locationsManager = new LocationsManager();
					location = locationsManager.Get(locationId);
				}
				catch (Exception e)
				{
					Log.Error(string.Format("{0}: {1}", "Failed to load location from database.", e.Message), e);
					location = null;
				}

				if (location != null)
				{
					// Entries are keyed by the loaded location's own ID, not by the requested ID.
					locations.Add(location.ID, location);
				}
			}
			return location;
		}

		public Location Get(ISQLiteConnection connection, int locationId)
		{
			Location location;
			if (!locations.TryGetValue(locationId, out location))
			{
				try
				{
					var locationsManager = new LocationsManager();
					location = locationsManager.Get(connection, locationId);
				}
				catch (Exception e)
				{
					Log.Error(string.Format("{0}: {1}", "Failed to load location from database.", e.Message), e);
					location = null;
				}

				if (location != null)
				{
					locations.Add(location.ID, location);
				}
			}
			return location;
		}

		public void Add(Location location)
		{
			// Unlike the loaders, Add overwrites any existing entry for the same ID.
			locations[location.ID] = location;
		}

	}
}
