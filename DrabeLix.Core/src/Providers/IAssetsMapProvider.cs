/*
 * Returns assets that have GPS positions, and gives back the map region and a message through out
 * parameters.
 */
using System.Collections.Generic;
using DrabeLix.Common.Entities.Gps;

namespace DrabeLix.Core.Providers
{
    public interface IAssetsMapProvider
    {
        List<AssetWithGpsLocation> GetPoints(out MapRegion mapRegion, out string message);
    }
}
