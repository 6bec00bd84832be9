/*
 * Links an asset, by ID and GUID, to its UPC, EPC and beacon identifier; the two computed
 * properties are marked Ignore so the SQLite mapping skips them. Equals treats two tags as the
 * same when either the asset ID or the asset GUID matches and all three identifier strings match.
 */
using Cirrious.MvvmCross.Plugins.Sqlite;
using System;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Utils;

namespace DrabeLix.Common.Entities
{
  public class AssetTag
  {
    #region Public Properties

    public int ID { get; set; }

    public int AssetID { get; set; }

    public string Upc { get; set; }

    public string Epc { get; set; }

    public string BeaconID { get; set; }

    [Ignore]
    public string BeaconIDFormated
    {
      get { return DisplayTextProvider.GetBeaconIDDisplayText(BeaconID); }
    }

    public int IsHidden { get; set; }

    public string AssetGuid { get; set; }

    [Ignore]
    public bool BeaconIdAssigned{
      get
      {
        return !String.IsNullOrWhiteSpace(BeaconID);
      }
    } 

    #endregion

    #region Public Methods

    public bool Equals(AssetTag other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Either key is enough: tags with different AssetIDs but equal AssetGuids pass this gate,
      // and Object.Equals counts two null GUIDs as equal.
      if(
        Object.Equals(other.AssetID, AssetID) ||
        Object.Equals(other.AssetGuid, AssetGuid)
      )
      {
        if (
          Comparison.AreEqual(other.Upc, Upc) &&
          Comparison.AreEqual(other.Epc, Epc) &&
          Comparison.AreEqual(other.BeaconID, BeaconID)
        )
        {
          return true;
        }
      }
      return false;
    }

    #endregion
  }
}
