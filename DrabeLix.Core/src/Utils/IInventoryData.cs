/*
 * Returns the unread, read and total asset counts for a location ID through out parameters.
 */
using DrabeLix.Common.Entities.Locations;

namespace DrabeLix.Core.Utils
{
        public delegate void InventoridAssetsCountDelegate(int locationID, out int unreadAssetsCount, out int readAssetsCount, out int totalAssetsCount);
}
