/*
 * A drawer item holding a two-ended range, with a title for each end that is rebuilt whenever that
 * end's value changes. UpdateState pulls values from the getter delegates, and selecting or saving
 * pushes both values together to the change handler. The three item-kind flags are fixed so that
 * the drawer treats this item as a range row.
 */
using System;
using Cirrious.MvvmCross.Commands;

namespace DrabeLix.Core.ViewModels
{
    public class LeftDrawerRangeViewModel : LeftDrawerViewModel
    {
        private readonly Action<float, float> valueChangedHandler;
        private readonly Func<float> getLeftValueHandler;
        private readonly Func<float> getRightValueHandler;
        private readonly Func<float, string> leftTitleFormater;
        private readonly Func<float, string> rightTitleFormater;
        private float leftValue;
        private float rightValue;
        private string leftTitle;
        private string rightTitle;

        public LeftDrawerRangeViewModel(string caption, float leftValue, float rightValue, Func<float, string> leftTitleFormater, Func<float, string> rightTitleFormater, Func<float> getLeftValueHandler, Func<float> getRightValueHandler, Action<float, float> valueChangedHandler, Func<bool> itemAllowedHandler = null, bool hideIfNotAllowed = false) : base(caption, itemAllowedHandler, hideIfNotAllowed)
        {
            this.leftTitleFormater = leftTitleFormater;
            this.rightTitleFormater = rightTitleFormater;
            this.getLeftValueHandler = getLeftValueHandler;
            this.getRightValueHandler = getRightValueHandler;
            this.valueChangedHandler = valueChangedHandler;
            // The delegates are stored first because the value setters call the title formatters
            // immediately.
            LeftValue = leftValue;
            RightValue = rightValue;
        }

        public override bool SeekBarListItem
        {
            get { return false; }
            set { }
        }

        public override bool PlainListItem
        {
            get { return false; }
            set { }
        }

        public override bool RangeListItem
        {
            get { return true; }
            set { }
        }

        public string LeftTitle
        {
            get { return this.leftTitle; }
            set
            {
                // When a formatter exists, the assigned text is ignored and the title is rebuilt
                // from LeftValue; for example, a formatter that appends km turns a LeftValue of 5
                // into 5 km. Without a formatter, the assigned text is used as given.
                leftTitle = this.leftTitleFormater != null ? this.leftTitleFormater(this.LeftValue) : value;
                this.RaisePropertyChanged(() => this.LeftTitle);
            }
        }

        public string RightTitle
        {
            get { return this.rightTitle; }
            set
            {
                rightTitle = this.rightTitleFormater != null ? this.rightTitleFormater(this.RightValue) : value;
                this.RaisePropertyChanged(() => this.RightTitle);
            }
        }

        public float LeftValue
        {
            get { return leftValue; }
            set
            {
                // The field is set before the title, so the formatter reads the new value; the
                // text passed to LeftTitle matters only when there is no formatter.
                leftValue = value;
                LeftTitle = value.ToString();
                RaisePropertyChanged(() => LeftValue);
            }
        }

        public float RightValue
        {
            get { return rightValue; }
            set
            {
                rightValue = value;
                RightTitle = value.ToString();
                RaisePropertyChanged(() => RightValue);
            }
        }

        public override IMvxCommand SelectDrawerItemCommand
        {
            get { return new MvxRelayCommand(this.DoSelectDrawerItemCommand); }
        }

        public override void DoSelectDrawerItemCommand()
        {
            // Both ends are reported together, even if only one of them changed.
            this.valueChangedHandler?.Invoke(this.LeftValue, this.RightValue);
        }

        public override void UpdateState()
        {
            // Values are refreshed only from the getters that exist; a missing getter leaves that
            // end as it is.
            base.UpdateState();
            if (getLeftValueHandler != null)
                LeftValue = getLeftValueHandler();
            if (getRightValueHandler != null)
                RightValue = getRightValueHandler();

        }

        public override void SaveState()
        {
            // Makes the same call as selecting the item, so saving and selecting report identical
            // values.
            this.valueChangedHandler?.Invoke(LeftValue, RightValue);
        }
    }
}
