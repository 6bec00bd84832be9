/*
 * A drawer item that shows an integer setting as a seek bar between a minimum and a maximum, with
 * a formatted title next to it. UpdateState pulls the current value through a getter delegate, and
 * SaveState pushes the slider value back through a setter delegate. Tapping the item does nothing.
 * Visibility and enablement come from the base class's allowed-handler logic, and the base
 * constructor used here leaves the image hidden.
 */
using System;
using System.Linq.Expressions;
using Cirrious.MvvmCross.Commands;

namespace DrabeLix.Core.ViewModels
{
    public class LeftDrawerSliderViewModel : LeftDrawerViewModel
    {
        private readonly string leftTitleFormat;
        private readonly Func<int> getValueHandler;
        private readonly Action<int> saveValueHandler;
        private float localValue;
        private string leftTitle;

        public LeftDrawerSliderViewModel(string caption, int minValue, int maxValue, int value, string leftTitleFormat, Func<int> getValueHandler, Action<int> saveValueHandler, Func<bool> itemAllowedHandler = null, bool hideIfNotAllowed = false)
            : base(caption, itemAllowedHandler, hideIfNotAllowed)
        {
            this.leftTitleFormat = leftTitleFormat;
            this.getValueHandler = getValueHandler;
            this.saveValueHandler = saveValueHandler;

            MinValue = minValue;
            MaxValue = maxValue;
            // Computed once from the constructor arguments. For example, min 10 and max 30 give a
            // Delta of 20.
            Delta = maxValue - minValue;
            Value = value;
        }

        /// <summary>
        /// Fixed to true so the drawer renders this item as a seek bar. The setter ignores
        /// assignments, so bindings cannot change the item kind.
        /// </summary>
        public override bool SeekBarListItem
        {
            get { return true; }
            set { }
        }

        public override bool PlainListItem
        {
            get { return false; }
            set { }
        }

        public string LeftTitle
        {
            get { return leftTitle; }
            set
            {
                // Any assigned text is passed through the format when one exists. For example, a
                // Value of 25 gives string.Format(leftTitleFormat, "25"), and with an empty format
                // the title is just "25".
                leftTitle = !string.IsNullOrEmpty(leftTitleFormat) ? string.Format(leftTitleFormat, value) : value;
                RaisePropertyChanged(() => LeftTitle);
            }
        }

        public float MinValue { get; private set; }
        public float MaxValue { get; private set; }
        public float Delta { get; private set; }

        /// <summary>
        /// Stored as float for the slider. Each assignment also rewrites LeftTitle, so the label
        /// follows the slider.
        /// </summary>
        public float Value
        {
            get { return localValue; }
            set
            {
                localValue = value;

                LeftTitle = value.ToString();
                RaisePropertyChanged(() => Value);
            }
        }

        public override IMvxCommand SelectDrawerItemCommand
        {
            // Has no CanExecute, unlike the base command, and the action below is empty, so
            // selecting this item has no effect.
            get { return new MvxRelayCommand(DoSelectDrawerItemCommand); }
        }

        public override void DoSelectDrawerItemCommand()
        {
        }

        public override void UpdateState()
        {
            // The base call refreshes Enabled and Visible from the allowed handler first. The
            // current value is read afterwards.
            base.UpdateState();
            var f = getValueHandler;
            if (f != null)
                Value = f();
        }

        public override void SaveState()
        {
            // The float is truncated toward zero by the cast. For example, 12.7 is saved as 12.
            if (saveValueHandler != null)
                saveValueHandler((int)Value);
        }
    }
}
