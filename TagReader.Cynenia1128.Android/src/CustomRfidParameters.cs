using System;
using CytaNo.Components.TagReader;

namespace TagReader.Cynenia1128.Android
{
    /// <summary>
    /// Custom RFID parameters
    /// </summary>
    /// <remarks>These custom parameters allow you to perform a query command using the Find/Read commands.<br />
    /// They can also be used to make the inventory command use the select request parameters.</remarks>
    public class CustomRfidParameters : Cloneable<CustomRfidParameters>
    {
        /// <summary>
        /// Both power bounds are inclusive, so 10 and 29 are accepted and 9 or 30 throw.
        /// </summary>
        public const int MinOutputPowerdBm = 10;
        public const int MaxOutputPowerdBm = 29;
        /// <summary>
        /// Both Q bounds are inclusive, so 0 through 15 are accepted.
        /// </summary>
        public const int MinQValue = 0;
        public const int MaxQValue = 15;
        /// <summary>
        /// The select used when a filter is on: matching tags assert SL, the others deassert it.
        /// </summary>
        public const SelectAction DefaultSelectAction = SelectAction.AssertSetA_DeassertSetB;
        public const SelectTarget DefaultSelectTarget = SelectTarget.SL;

        /// <summary>
        /// This is only written through the checked setter or by AssignTo, so it always stays in
        /// 10..29.
        /// </summary>
        private int outputPowerdBm;
        /// <summary>
        /// Null means no Q value was given, which is distinct from a Q of 0.
        /// </summary>
        private int? qValue;

        public CustomRfidParameters()
        {
            // A new instance starts at full power, 29 dBm, rather than the minimum.
            this.outputPowerdBm = CustomRfidParameters.MaxOutputPowerdBm;
            this.MustIncludeRssi = true;
            this.MustInventoryOnly = true;
            this.SelectBank = DataBank.NotSpecified;
            // Select fields begin as NotSpecified, null or zero, so a fresh instance carries no
            // select filter values.
            this.SelectData = null;
            this.SelectLength = 0;
            this.SelectOffset = 0;
            this.SelectAction = SelectAction.NotSpecified;
            this.SelectTarget = SelectTarget.NotSpecified;
            this.QAlgorithm = QAlgorithm.NotSpecified;
            // This writes the field directly because null is the unset state and needs no range
            // check.
            this.qValue = null;
            this.QuerySelect = QuerySelect.NotSpecified;
            this.QuerySession = QuerySession.NotSpecified;
            this.QueryTarget = QueryTarget.NotSpecified;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [must include RSSI].
        /// </summary>
        /// <value>
        /// <c>true</c> if [must include RSSI]; otherwise, <c>false</c>.
        /// </value>
        public bool MustIncludeRssi { get; set; }

        /// <summary>
        /// Gets or sets the output power (in dBm).
        /// </summary>
        /// <value>
        /// The output power.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException">value;Value must be in range: [
        ///             + MinOutputPowerdBm + ..
        ///             + MaxOutputPowerdBm + ].
        ///             </exception>
        public int OutputPowerdBm
        {
            get { return this.outputPowerdBm; }
            set
            {
                // An out-of-range value throws and leaves the previous power unchanged.
                if (value < CustomRfidParameters.MinOutputPowerdBm || value > CustomRfidParameters.MaxOutputPowerdBm)
                {
                    throw new ArgumentOutOfRangeException("value", String.Format("Value must be in range: [{0}..{1}].",
                        CustomRfidParameters.MinOutputPowerdBm, CustomRfidParameters.MaxOutputPowerdBm));
                }
                this.outputPowerdBm = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [must inventory only].
        /// </summary>
        /// <value>
        /// <c>true</c> if [must inventory only]; otherwise, <c>false</c>.
        /// </value>
        public bool MustInventoryOnly { get; set; }

        /// <summary>
        /// Gets or sets the select bank.
        /// </summary>
        /// <value>
        /// The select bank.
        /// </value>
        public DataBank SelectBank { get; set; }

        /// <summary>
        /// Gets or sets the select data.
        /// </summary>
        /// <value>
        /// The select data.
        /// </value>
        public string SelectData { get; set; }

        /// <summary>
        /// Gets or sets the length of the select data.
        /// </summary>
        /// <value>
        /// The length of the select.
        /// </value>
        public int SelectLength { get; set; }

        /// <summary>
        /// Gets or sets the select offset.
        /// </summary>
        /// <value>
        /// The select offset.
        /// </value>
        public int SelectOffset { get; set; }

        /// <summary>
        /// Gets or sets the select action.
        /// </summary>
        /// <value>
        /// The select action.
        /// </value>
        public SelectAction SelectAction { get; set; }

        /// <summary>
        /// Gets or sets the select target.
        /// </summary>
        /// <value>
        /// The select target.
        /// </value>
        public SelectTarget SelectTarget { get; set; }

        /// <summary>
        /// Gets or sets the query Q algorithm.
        /// </summary>
        /// <value>
        /// The Q algorithm.
        /// </value>
        public QAlgorithm QAlgorithm { get; set; }

        /// <summary>
        /// Gets or sets the query Q value.
        /// </summary>
        /// <value>
        /// The Q value.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException">value;Value must be in range: [
        ///             + MinQValue + ..
        ///             + MaxQValue + ].</exception>
        public int? QValue
        {
            get { return this.qValue; }
            set
            {
                // Null skips the range check, so assigning null clears the Q value instead of
                // throwing.
                if (value != null)
                {
                    // For example, 16 or -1 throws and the stored value stays as it was.
                    if (value < CustomRfidParameters.MinQValue || value > CustomRfidParameters.MaxQValue)
                    {
                        throw new ArgumentOutOfRangeException("value", String.Format("Value must be in range: [{0}..{1}].",
                         CustomRfidParameters.MinQValue, CustomRfidParameters.MaxQValue));
                    }
                }
                this.qValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the query select.
        /// </summary>
        /// <value>
        /// The query select.
        /// </value>
        public QuerySelect QuerySelect { get; set; }

        /// <summary>
        /// Gets or sets the query session.
        /// </summary>
        /// <value>
        /// The query session.
        /// </value>
        public QuerySession QuerySession { get; set; }

        /// <summary>
        /// Gets or sets the query target.
        /// </summary>
        /// <value>
        /// The query target.
        /// </value>
        public QueryTarget QueryTarget { get; set; }

        #region Cloneable

        /// <summary>
        /// Every field declared here must be copied below, or clones silently fall back to the
        /// constructor defaults for it.
        /// </summary>
        public override void AssignTo(CustomRfidParameters instance)
        {
            base.AssignTo(instance);
            // The backing fields are copied directly, which skips the setter checks; the source
            // values already passed them.
            instance.outputPowerdBm = this.outputPowerdBm;
            instance.MustIncludeRssi = this.MustIncludeRssi;
            instance.MustInventoryOnly = this.MustInventoryOnly;
            instance.SelectBank = this.SelectBank;
            // The string reference is shared, but strings are immutable, so the copy cannot be
            // changed through the source.
            instance.SelectData = this.SelectData;
            instance.SelectLength = this.SelectLength;
            instance.SelectOffset = this.SelectOffset;
            instance.SelectAction = this.SelectAction;
            instance.SelectTarget = this.SelectTarget;
            instance.QAlgorithm = this.QAlgorithm;
            instance.qValue = this.qValue;
            instance.QuerySelect = this.QuerySelect;
            instance.QuerySession = this.QuerySession;
            instance.QueryTarget = this.QueryTarget;
        }

        protected override CustomRfidParameters CreateInstance()
        {
            return new CustomRfidParameters();
        }
        #endregion
    }
}
