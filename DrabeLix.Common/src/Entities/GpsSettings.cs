/*
 * SQLite-stored GPS options: a high-accuracy flag plus timeout and maximum age, both held in
 * milliseconds.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;
using System;

namespace DrabeLix.Common.Entities
{
  public class GpsSettings : IBusinessEntity
  {
    [PrimaryKey, AutoIncrement]
    public int ID { get; set; }

    public bool EnableHighAccuracy { get; set; }

    public long Timeout { get; set; }

    public long MaximumAge { get; set; }

    /// <summary>
    /// Fresh defaults on each call: high accuracy off, maximum age 60 minutes = 3,600,000 ms,
    /// timeout 1 min 20 s = 80,000 ms.
    /// </summary>
    public static GpsSettings Default { 
      get 
      {
        return new GpsSettings { 
          EnableHighAccuracy = false, 
          MaximumAge = (long)TimeSpan.FromMinutes(60).TotalMilliseconds, 
          Timeout = (long) new TimeSpan(0,1,20).TotalMilliseconds };
      } 
    }
  }
}
