/*
 * Flattens an MvvmCross geolocation into accuracy, latitude and longitude; the Point extension
 * returns null when the location or its coordinates are null.
 */
using Cirrious.MvvmCross.Plugins.Location;

namespace DrabeLix.Common.Entities
{
  public class GeoLocationPoint
  {
    public int Accuracy { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
  }

  public static class GeoLocationPointExtention
  {
    public static GeoLocationPoint Point(this MvxGeoLocation location)
    {
      if (location != null && location.Coordinates != null)
      {
        // The int cast drops the fraction of the accuracy, so 12.9 becomes 12.
        return new GeoLocationPoint
        {
          Accuracy = (int)location.Coordinates.Accuracy,
          Latitude = location.Coordinates.Latitude,
          Longitude = location.Coordinates.Longitude
        };
      }
      return null;
    }
  }
}
