/*
 * Holds compact location data on top of CompactEntityInfo: a modification time, three property
 * entries, a flag for assets in any level, and a list of level entries.
 */
using System;
using System.Collections.Generic;
using DrabeLix.Common.CustomEntities.Location;

namespace DrabeLix.Common.ServiceData
{
	public class CompactLocationInfo : CompactEntityInfo
	{
		/// <summary>
		/// Starts as an empty list, so Levels is non-null until a caller assigns null through the
		/// setter.
		/// </summary>
		private List<CompactLocationLevelInfo> levels = new List<CompactLocationLevelInfo>();

		public DateTime ModificationTime { get; set; }

		public CompactPropertyInfo Upc { get; set; }
		public CompactPropertyInfo Epc { get; set; }
		public CompactPropertyInfo VatBeaconID { get; set; }
		public bool AssetsInAnyLocationLevelAllowed { get; set; }

		public List<CompactLocationLevelInfo> Levels
		{
			get { return levels; }
			set { levels = value; }
		}
	}
}
