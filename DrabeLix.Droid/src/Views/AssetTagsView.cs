/*
 * Screen for listing and adding an asset's tags. Tags come from hardware readers, a hidden text
 * field that stands in for an RFID read, and the search box. OnResume starts the readers and
 * registers the beacon handler, and OnPause disposes them again. The add dialog is built fresh
 * each time it opens. Its text fields are filled from the view model's Upc, Epc and Beacon ID
 * change notifications while AddMode is on. OnClick saves the tag through the view model and
 * closes the dialog only when the save succeeds.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using CytaNo.Components.TagReader;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Entities.Assets;
using static DrabeLix.Core.Devices.BeaconReaderFactory;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Utils.Design;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.BarcodeScanner.Droid;

namespace DrabeLix.Droid.Views
{
    [Activity(
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustResize)]
    public class AssetTagsView : BaseView<AssetTagsViewModel>, IBarcodeScannerActivity, TextView.IOnEditorActionListener, View.IOnClickListener
    {
        /// <summary>
        /// Each view field is looked up lazily by its property below on first access, so none of
        /// them may be read before SetContentView runs in OnViewModelSet.
        /// </summary>
        private MvxBindableListView assetList;
        private EditText txtMockRfidReplace;
        private EditText txtSearch;
        private ImageButton btnMenu;
        private LinearLayout searchBar;
        private Button btnTagAdd;
        private LinearLayout offlineInventoryRoot;
        private EditText upcTextField;
        private EditText epcTextField;
        private EditText beaconIdTextField;

        /// <summary>
        /// Holds the open add-tag dialog so OnClick can dismiss it. It is set to null once
        /// dismissed after a successful save.
        /// </summary>
        private AlertDialog addAssetTagDialog;

        public IBarcodeScanner BarcodeScanner
        {
            // Passes through to the view model's scanner wrapper, so it needs ViewModel to be set.
            get { return this.ViewModel.BarcodeScanner.BarcodeScanner; }
        }

        private LinearLayout OfflineInventoryRoot
        {
            get { return this.offlineInventoryRoot ?? (this.offlineInventoryRoot = this.FindViewById<LinearLayout>(Resource.Id.offline_inventory_root_layout)); }
        }

        private MvxBindableListView AssetList
        {
            get { return this.assetList ?? (this.assetList = this.FindViewById<MvxBindableListView>(Resource.Id.assetList)); }
        }

        private EditText MockRfidReplace
        {
            get { return this.txtMockRfidReplace ?? (this.txtMockRfidReplace = this.FindViewById<EditText>(Resource.Id.txtMockRfidReplace)); }
        }

        private EditText TxtSearch
        {
            get { return this.txtSearch ?? (this.txtSearch = this.FindViewById<EditText>(Resource.Id.txtSearch)); }
        }

        private LinearLayout SearchBar
        {
            get { return this.searchBar ?? (this.searchBar = this.FindViewById(Resource.Id.search_bar) as LinearLayout); }
        }

        private Button BtnTagAdd
        {
            get { return this.btnTagAdd ?? (this.btnTagAdd = this.FindViewById<Button>(Resource.Id.btnTagAdd)); }
        }

        private ImageButton BtnShowSearchBar
        {
            get { return this.btnShowSearchBar ?? (this.btnShowSearchBar = this.FindViewById<ImageButton>(Resource.Id.btn_show_search_bar)); }
        }

        public void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Intent data)
        {
            BarcodeScannerDroidHelper.BarcodeScanned(this, requestCode, resultCode, data);
        }
        private ImageButton btnShowSearchBar;

        /// <summary>
        /// Always returns true, so every editor action reaching this listener is consumed. When the
        /// key event is null, as for a soft-keyboard action button, nothing else happens.
        /// </summary>
        public bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            if (e != null)
            {
                if (e.KeyCode == Keycode.Enter || e.KeyCode == Keycode.Tab)
                {
                    // The mock RFID field takes priority over the search box. Text is trimmed and
                    // the field is cleared before it is handed over, so the next simulated read
                    // starts empty.
                    if (!String.IsNullOrWhiteSpace(this.MockRfidReplace.Text))
                    {
                        string epcManual = this.MockRfidReplace.Text.Trim();
                        this.MockRfidReplace.Text = string.Empty;
                        this.ViewModel.DoScanTagComplete(epcManual);
                    }
                    else if (!string.IsNullOrWhiteSpace(this.TxtSearch.Text))
                    {
                        this.ViewModel.DoSearchCommand();
                    }
                }
            }
            return true;
        }

        public void OnClick(View v)
        {
            // AddMode is switched off before the save attempt, so scanner updates stop reaching
            // the dialog fields even when the save fails and the dialog stays open.
            this.ViewModel.AddMode = false;

            var result = ViewModel.DoAddAssetTag(upcTextField.Text, epcTextField.Text, beaconIdTextField.Text);
            // On failure the dialog stays open with its text intact, because the positive button's
            // listener is replaced after Show.
            if (result)
            {
                this.HideKeyboard(this.upcTextField);

                if (addAssetTagDialog != null)
                {
                    addAssetTagDialog.Dismiss();
                    addAssetTagDialog = null;
                }
            }
        }

        protected override void OnResume()
        {
            // The handler is assigned before InitializeReaders so that beacon results arriving as
            // soon as the readers start are routed to ShowReadedTags.
            ViewModel.ProcesListOfBeaconsHandler = ShowReadedTags;
            this.ViewModel.InitializeReaders(true, true, epc: true, findMode: false, doNotOvrrideEventListeners: true);
            // Hides the keyboard half a second after resume, letting the activity's focus settle
            // first.
            this.MockRfidReplace.PostDelayed(() =>
            {
                this.HideKeyboard(this.MockRfidReplace);
            }, 500);
            base.OnResume();
        }

        protected override void OnPause()
        {
            // Balances InitializeReaders in OnResume, so readers only run while the screen is in
            // the foreground.
            this.ViewModel.DisposeReaders();
            base.OnPause();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Forwards every activity result to the barcode helper before the base handling runs,
            // and the helper receives the request code.
            this.RaiseOnBarcodeScanned(requestCode, resultCode, data);
            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnViewModelSet()
        {
            // The layout must be in place before base.OnViewModelSet and before any lazy view
            // property below is touched.
            this.SetContentView(Resource.Layout.asset_tags_view);
            base.OnViewModelSet();

            this.TxtSearch.SetOnEditorActionListener(this);
            this.MockRfidReplace.SetOnEditorActionListener(this);

            // Search text gets both the editor listener and this event handler. The handler adds
            // the Search action, then puts focus back on the mock RFID field.
            this.TxtSearch.EditorAction += this.EditorAction;

            this.ViewModel.PropertyChanged += this.ViewModelPropertyChanged;

            this.BtnTagAdd.Click += (s, e) => this.ShowAddAssetTagDialog();

            this.BtnShowSearchBar.SetupSearchBarBehaviour(this.SearchBar, this.ViewModel);
        }

        private void ShowAddAssetTagDialog()
        {
            this.ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.AddAssetTag);
            // Each flag treats a missing configuration or a missing field setting as hidden. EPC
            // is visible only when RFID support is also on, so with RfidSupport false and UPC
            // visible the message becomes "Scan Barcode using sled."
            var rfidEnabled = AssetContext.Instance.AssetConfiguration != null && AssetContext.Instance.AssetConfiguration.RfidSupport;
            var upcVisible = AssetContext.Instance.AssetConfiguration != null && AssetContext.Instance.AssetConfiguration.Upc != null && AssetContext.Instance.AssetConfiguration.Upc.VisibleOnMobileDevice;
            var epcVisible = rfidEnabled && AssetContext.Instance.AssetConfiguration != null && AssetContext.Instance.AssetConfiguration.Epc != null && AssetContext.Instance.AssetConfiguration.Epc.VisibleOnMobileDevice;

            var message = "Scan Barcode or RFID tag using sled or fob reader.";
            if (upcVisible && !epcVisible)
            {
                message = "Scan Barcode using sled.";
            }
            else if (!upcVisible && epcVisible)
            {
                message = "Scan RFID tag using sled or fob reader.";
            }

            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            this.upcTextField = new EditText(this);
            this.epcTextField = new EditText(this);
            this.beaconIdTextField = new EditText(this);

            alert.SetTitle(Resource.String.add_asset_tag_modal_header);
            alert.SetCancelable(false);
            alert.SetMessage(message);

            // This empty handler only makes the dialog create a Save button. Its real listener is
            // attached after Show, which replaces the AlertDialog handler that would otherwise
            // dismiss the dialog on every press.
            alert.SetPositiveButton("Save", (sender, e) =>
            {

            });
            alert.SetNegativeButton("Cancel", (sender, e) =>
            {
                this.HideKeyboard(this.upcTextField);
                ViewModel.AddMode = false;
            });

            upcTextField.Hint = Asset.UpcTitle();
            this.upcTextField.Id = Resource.Id.upcEditText;
            this.upcTextField.Focusable = true;
            this.upcTextField.Clickable = true;
            this.upcTextField.FocusableInTouchMode = true;
            this.upcTextField.SetSelectAllOnFocus(true);
            this.upcTextField.SetSingleLine(true);
            this.upcTextField.ImeOptions = Android.Views.InputMethods.ImeAction.Next;

            // The EPC field is disabled and not clickable, so it is filled only by reads arriving
            // through ViewModelPropertyChanged.
            epcTextField.SetHint(Resource.String.epc);
            this.epcTextField.Focusable = false;
            this.epcTextField.Clickable = false;
            this.epcTextField.FocusableInTouchMode = true;
            this.epcTextField.SetSelectAllOnFocus(true);
            this.epcTextField.SetSingleLine(true);
            this.epcTextField.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
            this.epcTextField.Enabled = false;

            LinearLayout layout = new LinearLayout(this) { Orientation = Android.Widget.Orientation.Vertical };
            // With both fields hidden, an info dialog is shown and the method returns before
            // AddMode is set. The add dialog is never shown in that case.
            if (!upcVisible && !epcVisible)
            {
                ViewModel.ShowDialog(Asset.UpcTitle() + " and EPC fields were disabled in Asset Entity Configuration.", () => { }, "OK", null, null);
                return;
            }
            else
            {
                if (upcVisible)
                {
                    layout.AddView(upcTextField);
                }
                if (epcVisible)
                {
                    layout.AddView(epcTextField);
                }
            }

            alert.SetView(layout);

            ViewModel.AddMode = true;
            this.addAssetTagDialog = alert.Show();
            // GetButton only returns the button after Show, so this must follow it.
            this.addAssetTagDialog.GetButton((int)DialogButtonType.Positive).SetOnClickListener(this);
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedAssetTag" || e.PropertyName == "ListViewAssetTags")
            {
                if (this.ViewModel.SelectedAssetTag != null)
                {
                    // Scrolling happens only for an index above 0. A tag that is not in the list
                    // (-1) or is already first is skipped. Post defers the scroll until the list
                    // has handled its pending layout.
                    int idx = this.ViewModel.ListViewAssetTags.IndexOf(this.ViewModel.SelectedAssetTag);
                    if (idx > 0)
                    {
                        AssetList.Post(() =>
                        {
                            AssetList.SmoothScrollToPosition(idx);
                            AssetList.SetSelection(idx);
                        });
                    }
                }
            }

            // A change to ListViewAssetTags or CanRemove resets the list's checked state, and the
            // dialog fields are not touched. Any other property falls through to the dialog-field
            // updates below.
            if (e.PropertyName == "ListViewAssetTags" || e.PropertyName == "CanRemove")
            {
                this.AssetList.SetItemChecked(-1, true);
            }
            else
            {
                if (ViewModel.AddMode && e.PropertyName == "Upc")
                {
                    // Empty values are ignored, so a cleared view model property never wipes text
                    // already shown in the dialog.
                    if (this.upcTextField != null && !string.IsNullOrEmpty(ViewModel.Upc))
                    {
                        this.upcTextField.Text = ViewModel.Upc;
                    }
                }
                else
                {
                    if (ViewModel.AddMode && e.PropertyName == "Epc")
                    {
                        if (this.epcTextField != null && !string.IsNullOrEmpty(ViewModel.Epc))
                        {
                            this.epcTextField.Text = ViewModel.Epc;
                        }
                    }
                    else
                    {
                        // The property name is matched literally, including the space.
                        if (ViewModel.AddMode && e.PropertyName == "Beacon ID")
                        {
                            if (this.beaconIdTextField != null && !string.IsNullOrEmpty(ViewModel.BeaconID))
                            {
                                this.beaconIdTextField.Text = ViewModel.BeaconID;
                            }
                        }
                    }
                }
            }
        }

        private void EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Search)
            {
                this.HideKeyboard(this.TxtSearch);
                this.ViewModel.DoSearchCommand();
            }
            else
            {
                e.Handled = this.OnEditorAction(this.TxtSearch, e.ActionId, e.Event);
            }
            // Runs after every editor action on the search box, sending subsequent typed or
            // scanned input to the mock RFID field.
            this.MockRfidReplace.RequestFocus();
        }

        /// <summary>
        /// Reader callbacks can arrive off the UI thread, so all dialog work is marshalled with
        /// RunOnUiThread.
        /// </summary>
        private void ShowReadedTags(List<BeaconTag> tags)
        {
            this.RunOnUiThread(() =>
            {
                // Only lists with two or more tags prompt a choice. A single tag or none does
                // nothing here. The tags are copied and the caller's list is cleared so the same
                // batch is not offered again.
                if (tags != null && tags.Count > 1)
                {
                    var tagsLocal = tags.ToList();
                    tags.Clear();
                    using (var builder = new AlertDialog.Builder(this))
                    {
                        // Declared before Create so the click lambda can capture it. The lambda
                        // only runs after Show, when it is already assigned.
                        AlertDialog alertDialog = null;
                        builder.SetTitle("Please Select BLE Device ID");
                        builder.SetSingleChoiceItems(tagsLocal.Select(tag => tag.TagIDWithoutUUID).ToArray(), -1, (s, e) =>
                        {
                            var index = e.Which;
                            // Guards the tapped index against the copied list before selecting,
                            // then closes the chooser.
                            if (index > -1 && index < tagsLocal.Count)
                            {
                                BeaconTag tag = tagsLocal[index];
                                this.ViewModel.SelectBeaconTag(tag);
                                alertDialog?.Dismiss();
                            }
                        });
                        alertDialog = builder.Create();
                        alertDialog.Show();
                    }
                }
            });
        }
    }
}
