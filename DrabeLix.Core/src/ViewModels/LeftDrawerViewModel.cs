/*
 * A bindable entry in the app's left drawer. Each entry is a plain action item or a check box
 * whose behaviour is supplied as delegates: what selecting it does, whether it is allowed, its
 * checked state and, optionally, its caption. The constructors fill the handlers and set the
 * initial Visible value. UpdateState later re-reads the handlers to refresh Enabled, Visible,
 * Checked and Caption. Subclasses override the item-kind flags, the command, UpdateState and
 * SaveState to become other kinds of row, such as a seek bar.
 */
using System;
using System.Linq.Expressions;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Utils;

namespace DrabeLix.Core.ViewModels
{
    public class LeftDrawerViewModel : BaseViewModel
    {
        /// <summary>
        /// Image file names for drawer icons, passed as the image argument of the constructors.
        /// </summary>
        public const string TakePictureImage = "UploadLight.png";
        public const string AttachmentsLightImage = "AttachmentsLight.png";
        public const string ScanBarcodeImage = "BarcodeScanner.png";
        public const string ScanOcrImage = "BarcodeScanner.png";
        public const string SpotInventoryImage = "SpotInventory.png";
        public const string StartTagReadImage = "TagReadIcon.png";
        public const string StartBeaconReadImage = "BeaconIcon.png";
        public const string HelpImage = "HelpIcon.png";
        public const string InventoryImage = "Inventory.png";
        public const string EditLocationImage = "EditPoint.png";
        public const string EditAssetImage = "EditAsset.png";
        public const string AssetTagsImage = "Tags.png";
        public const string ResetImage = "Reset.png";
        public const string MapImage = "Point.png";
        public const string AddImage = "Add.png";
        public const string AssetReplacementImage = "AssetReplacement.png";

        private readonly Action selectItemHandler;
        private readonly Action<bool> stateChangedHandler;
        private readonly Func<bool> itemAllowedHandler;
        private readonly Func<bool> checkedStateHandler;
        private readonly Func<string> getCaptionHandler;

        /// <summary>
        /// Set by the constructors that take a flag. When true, UpdateState makes Visible follow
        /// the allowed handler.
        /// </summary>
        private readonly bool hideIfNotAllowed;
        
        private string caption;
        private string image;
        private bool enabled;
        private bool textEnabled;
        private bool @checked;
        private bool checkBoxAllowed;
        private bool imageVisible;
        private bool visible;

        /// <summary>
        /// Chains with an empty caption and then stores the caption delegate, so the real caption
        /// first appears when UpdateState runs.
        /// </summary>
        public LeftDrawerViewModel(Func<string> getCaptionHandler, Action selectItemHandler, Func<bool> itemAllowedHandler, string image, bool hideIfNotAllowed = false)
            : this(string.Empty, selectItemHandler, itemAllowedHandler, image, hideIfNotAllowed)
        {
            this.getCaptionHandler = getCaptionHandler;
        }
        public LeftDrawerViewModel(string caption, Action selectItemHandler, Func<bool> itemAllowedHandler, string image, bool hideThisDrawerItemOnClick = false)
        {
            Caption = caption;
            Image = image;
            ImageVisible = true;
            CheckBoxAllowed = false;
            this.selectItemHandler = selectItemHandler;
            this.itemAllowedHandler = itemAllowedHandler;

            // The flag is stored under the hide-if-not-allowed field and acts exactly as in the
            // other constructors.
            this.hideIfNotAllowed = hideThisDrawerItemOnClick;
            // Initial visibility: hidden only when hiding is requested and the handler currently
            // returns false. For example, hide=true with a handler returning false gives
            // Visible=false. No constructor sets Enabled, so it stays false until UpdateState or a
            // caller sets it.
            if (itemAllowedHandler != null)
                Visible = !hideThisDrawerItemOnClick || itemAllowedHandler();
            else
                Visible = true;
        }
        /// <summary>
        /// Check-box variant. Of the constructors, only this one sets TextEnabled to true at the
        /// start.
        /// </summary>
        public LeftDrawerViewModel(string caption, Func<bool> checkedStateHandler, Action<bool> stateChangedHandler, string image, Func<bool> itemAllowedHandler = null, bool hideIfNotAllowed = false)
        {
            TextEnabled = true;
            Caption = caption;
            Image = image;
            ImageVisible = true;
            CheckBoxAllowed = true;
            this.stateChangedHandler = stateChangedHandler;
            this.checkedStateHandler = checkedStateHandler;
            this.itemAllowedHandler = itemAllowedHandler;

            this.hideIfNotAllowed = hideIfNotAllowed;
            if (itemAllowedHandler != null)
                Visible = !hideIfNotAllowed || itemAllowedHandler();
            else
                Visible = true;
        }

        /// <summary>
        /// For subclasses: always visible, with no image and no handlers.
        /// </summary>
        protected LeftDrawerViewModel(string caption)
        {
            Caption = caption;
            Visible = true;
            ImageVisible = false;
        }
        protected LeftDrawerViewModel(string caption, Func<bool> itemAllowedHandler, bool hideIfNotAllowed = false)
        {
            Caption = caption;
            ImageVisible = false;
            this.itemAllowedHandler = itemAllowedHandler;

            this.hideIfNotAllowed = hideIfNotAllowed;
            if (itemAllowedHandler != null)
                Visible = !hideIfNotAllowed || itemAllowedHandler();
            else
                Visible = true;
        }
        public LeftDrawerViewModel(string caption, Action selectItemHandler, Func<bool> itemAllowedHandler, bool hideIfNotAllowed = false)
        {
            Caption = caption;
            CheckBoxAllowed = false;
            this.selectItemHandler = selectItemHandler;
            this.itemAllowedHandler = itemAllowedHandler;

            this.hideIfNotAllowed = hideIfNotAllowed;
            ImageVisible = false;
            if (itemAllowedHandler != null)
                Visible = !hideIfNotAllowed || itemAllowedHandler();
            else
                Visible = true;
        }

        /// <summary>
        /// Overridable item-kind flags read by the drawer view. The setters are no-ops, so only an
        /// override changes the reported kind.
        /// </summary>
        public virtual bool SeekBarListItem
        {
            get { return false; }
            set { }
        }

        public virtual bool RangeListItem
        {
            get { return false; }
            set { }
        }

        public virtual bool PlainListItem
        {
            get { return true; }
            set { }
        }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                RaisePropertyChanged(() => Caption);
            }
        }

        public string Image
        {
            get { return image; }
            set
            {
                image = value;
                RaisePropertyChanged(() => Image);
            }
        }

        public bool ImageVisible
        {
            get { return imageVisible; }
            set
            {
                imageVisible = value;
                RaisePropertyChanged(() => ImageVisible);
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                RaisePropertyChanged(() => Enabled);
                // Text enablement follows Enabled on every assignment, which overwrites any
                // earlier TextEnabled value.
                TextEnabled = value;
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                RaisePropertyChanged(() => Visible);
            }
        }

        public bool HideIfNotAllowed
        {
            get { return hideIfNotAllowed; }
        }

        public bool TextEnabled
        {
            get { return textEnabled; }
            set
            {
                textEnabled = value;
                RaisePropertyChanged(() => TextEnabled);
            }
        }

        public bool Checked
        {
            get { return @checked; }
            set
            {
                @checked = value;
                RaisePropertyChanged(() => Checked);

                // The handler runs on every assignment, including the refresh in UpdateState, so
                // reloading the stored state also calls it back with that same value.
                var stateChangedHandler = this.stateChangedHandler;
                if (stateChangedHandler != null)
                    stateChangedHandler(value);
            }
        }

        public bool CheckBoxAllowed
        {
            get { return checkBoxAllowed; }
            set
            {
                checkBoxAllowed = value;
                RaisePropertyChanged(() => CheckBoxAllowed);
            }
        }

        public override IMvxCommand SelectDrawerItemCommand
        {
            // A new command is built on each get. CanExecute reads Enabled when it is evaluated,
            // so a disabled item cannot be run.
            get { return new MvxRelayCommand(DoSelectDrawerItemCommand, () => Enabled); }
        }

        public virtual void DoSelectDrawerItemCommand()
        {
            // Both delegates must be present and the item must be allowed at the moment of
            // selection. With a null allowed handler, the select action never runs.
            if (selectItemHandler != null && itemAllowedHandler != null && itemAllowedHandler())
                selectItemHandler();
        }

        /// <summary>
        /// Refresh order: allowed state into Enabled, which also sets TextEnabled, then Visible
        /// when hiding applies, then Checked, then Caption. Each step runs only when its delegate
        /// exists.
        /// </summary>
        public virtual void UpdateState()
        {
            if (itemAllowedHandler != null)
            {
                Enabled = itemAllowedHandler();
                if (hideIfNotAllowed)
                    Visible = Enabled;
            }

            if (checkedStateHandler != null)
                Checked = checkedStateHandler();

            if (getCaptionHandler != null)
                Caption = getCaptionHandler();
        }

        /// <summary>
        /// Empty by default. Subclasses that hold an editable value override it to persist that
        /// value.
        /// </summary>
        public virtual void SaveState()
        {
        }
    }
}
