/*
 * Holds reader configuration values as settable properties that satisfy ICyneniaReaderSettings and
 * IAsReaderSettings, with value equality. Two instances are equal when all thirty properties
 * match, and GetHashCode mixes the same thirty properties, so equal instances give equal hashes.
 * Because every property stays settable and the hash depends on all of them, an instance used as a
 * dictionary key or set member must not be changed while stored, or lookups will no longer find
 * it.
 */
using System;
using DrabeLix.Plugins.AsTagReader;
using DrabeLix.Plugins.AsTagReader.Enums;
using DrabeLix.Plugins.TagReader;
using DrabeLix.Plugins.TagReader.Enums;

namespace DrabeLix.Common.Entities.Devices
{
    public class ReaderSettingsBase : ICyneniaReaderSettings, IAsReaderSettings, IEquatable<ReaderSettingsBase>
    {
        public int TransmitPower { get; set; }

        public bool StoredMode { get; set; }

        public bool ReportMode { get; set; }

        public bool ContinuousMode { get; set; }

        public int OperationTime { get; set; }

        public int InventoryTime { get; set; }

        public int IdleTime { get; set; }

        public int SleepTime { get; set; }

        public int AutoOffTime { get; set; }

        public BuzzerState BuzzerState { get; set; }

        public VibratorState VibratorState { get; set; }

        public bool EnableFilter { get; set; }

        public DataBank Bank { get; set; }

        public string Data { get; set; }

        public int Length { get; set; }

        public int Offset { get; set; }

        public SelectAction Action { get; set; }

        public SelectTarget Target { get; set; }

        public int QAlgorithm { get; set; }

        public int QValue { get; set; }

        public int QuerySelect { get; set; }

        public int QuerySession { get; set; }

        public int QueryTarget { get; set; }

        public bool ControlTagReaderThroughtProgram { get; set; }

        public bool ScanBarcodeOnSingleTriggerPull { get; set; }

        public bool BarcodeOnlyModeForAssociation { get; set; }

        public bool BarcodeOnlyModeForInventory { get; set; }

        public int RssiClose { get; set; }

        public int RssiNear { get; set; }

        public int RssiFar { get; set; }

        #region Comparisons
        /// <summary>
        /// Null gives false and the same reference gives true; otherwise all thirty properties are
        /// compared. Data is compared with the static string.Equals, so two null strings count as
        /// equal. Fields added by a subclass are not considered.
        /// </summary>
        public bool Equals(ReaderSettingsBase other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return TransmitPower == other.TransmitPower && StoredMode == other.StoredMode && ReportMode == other.ReportMode && ContinuousMode == other.ContinuousMode && OperationTime == other.OperationTime && InventoryTime == other.InventoryTime && IdleTime == other.IdleTime && SleepTime == other.SleepTime && AutoOffTime == other.AutoOffTime && BuzzerState == other.BuzzerState && VibratorState == other.VibratorState && EnableFilter == other.EnableFilter && Bank == other.Bank && string.Equals(Data, other.Data) && Length == other.Length && Offset == other.Offset && Action == other.Action && Target == other.Target && QAlgorithm == other.QAlgorithm && QValue == other.QValue && QuerySelect == other.QuerySelect && QuerySession == other.QuerySession && QueryTarget == other.QueryTarget && ControlTagReaderThroughtProgram == other.ControlTagReaderThroughtProgram && ScanBarcodeOnSingleTriggerPull == other.ScanBarcodeOnSingleTriggerPull && BarcodeOnlyModeForAssociation == other.BarcodeOnlyModeForAssociation && BarcodeOnlyModeForInventory == other.BarcodeOnlyModeForInventory && RssiClose == other.RssiClose && RssiNear == other.RssiNear && RssiFar == other.RssiFar;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Requires the exact same runtime type, so through this overload a subclass instance
            // never equals a base instance, even when all shared properties match.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((ReaderSettingsBase)obj);
        }

        /// <summary>
        /// Starts from TransmitPower, then for each further property, in the same order as Equals,
        /// multiplies by 397 and XORs in that property's hash; unchecked lets the product wrap.
        /// Example: TransmitPower 10, StoredMode true and ReportMode false give 10*397 ^ 1 = 3971,
        /// then 3971*397 ^ 0 = 1576487.
        /// </summary>
        public override int GetHashCode()
        {
            // ReSharper disable NonReadonlyMemberInGetHashCode
            unchecked
            {
                var hashCode = TransmitPower;
                hashCode = (hashCode * 397) ^ StoredMode.GetHashCode();
                hashCode = (hashCode * 397) ^ ReportMode.GetHashCode();
                hashCode = (hashCode * 397) ^ ContinuousMode.GetHashCode();
                hashCode = (hashCode * 397) ^ OperationTime;
                hashCode = (hashCode * 397) ^ InventoryTime;
                hashCode = (hashCode * 397) ^ IdleTime;
                hashCode = (hashCode * 397) ^ SleepTime;
                hashCode = (hashCode * 397) ^ AutoOffTime;
                // Enum properties enter as their integer values.
                hashCode = (hashCode * 397) ^ (int)BuzzerState;
                hashCode = (hashCode * 397) ^ (int)VibratorState;
                hashCode = (hashCode * 397) ^ EnableFilter.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)Bank;
                // Null Data contributes 0, which matches Equals treating two null strings as
                // equal.
                hashCode = (hashCode * 397) ^ (Data != null ? Data.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Length;
                hashCode = (hashCode * 397) ^ Offset;
                hashCode = (hashCode * 397) ^ (int)Action;
                hashCode = (hashCode * 397) ^ (int)Target;
                hashCode = (hashCode * 397) ^ QAlgorithm;
                hashCode = (hashCode * 397) ^ QValue;
                hashCode = (hashCode * 397) ^ QuerySelect;
                hashCode = (hashCode * 397) ^ QuerySession;
                hashCode = (hashCode * 397) ^ QueryTarget;
                hashCode = (hashCode * 397) ^ ControlTagReaderThroughtProgram.GetHashCode();
                hashCode = (hashCode * 397) ^ ScanBarcodeOnSingleTriggerPull.GetHashCode();
                hashCode = (hashCode * 397) ^ BarcodeOnlyModeForAssociation.GetHashCode();
                hashCode = (hashCode * 397) ^ BarcodeOnlyModeForInventory.GetHashCode();
                // For an int, GetHashCode returns the value itself, so these terms behave like the
                // plain int terms above.
                hashCode = (hashCode * 397) ^ RssiClose.GetHashCode();
                hashCode = (hashCode * 397) ^ RssiNear.GetHashCode();
                hashCode = (hashCode * 397) ^ RssiFar.GetHashCode();
                return hashCode;
            }
            // ReSharper enable NonReadonlyMemberInGetHashCode
        }
        #endregion
    }
}
