/*
 * Stores capability rows per customer and brings them in line with a supplied list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DrabeLix.Common.Entities.Configuration;
using DrabeLix.Common.Log;

namespace DrabeLix.Common.Managers
{
	public class CapabilitiesManager : DrabeLixManagerBase
	{
		#region fields

		private static readonly ILog Log = LogManager.GetLogger(typeof (CapabilitiesManager));

		#endregion fields

		#region Methods

		public List<Capability> GetCapabilities(string customerName)
		{
			lock (Locker)
			{
				using (var connection = GetConnection())
				{
					return connection.Table<Capability>().Where(c => c.CustomerName == customerName).ToList();
				}
			}
		}

		/// <summary>
		/// Each incoming capability takes the ID of the stored one with the same name, is saved,
		/// and that stored one is struck off; whatever stored rows remain are deleted. For example,
		/// stored {A, B} with incoming {A, C} saves A under its old ID, saves C as new and deletes
		/// B, and a null or empty list deletes all of them. Errors are logged, not thrown.
		/// </summary>
		public void UpdateCapabilities(List<Capability> capabilities, string customerName)
		{
			try
			{
				var existsCapabilities = GetCapabilities(customerName);
				if (capabilities != null && capabilities.Count > 0)
				{
					foreach (var capability in capabilities)
					{
						var existsCap = existsCapabilities.FirstOrDefault(c => c.CapabilityName == capability.CapabilityName);
						if (existsCap != null)
						{
							capability.ID = existsCap.ID;
							existsCapabilities.Remove(existsCap);
						}
						capability.CustomerName = customerName;
						SaveItem(capability);
					}
				}
				RemoveCapabilities(existsCapabilities);
			}
			catch (Exception ex)
			{
				Log.Error("Cannot update сapabilities for DrabeLix.", ex);
			}
		}

		/// <summary>
		/// Deletes by ID one by one; an exception stops the loop and is only logged.
		/// </summary>
		private void RemoveCapabilities(IEnumerable<Capability> capabilities)
		{
			try
			{
				foreach(var capability in capabilities)
				{
					DeleteItem<Capability>(capability.ID);
				}
			}
			catch (Exception ex)
			{
				Log.Error("Cannot remove сapabilities for DrabeLix.", ex);
			}
		}

		#endregion Methods

	}
}
