/*
 * Edits the set of tags (UPC, EPC and beacon ID) attached to one asset, which is identified by the
 * bag's AssetId and AssetGuidId. Tags loaded from the provider on a worker thread are wrapped in
 * AssetTagViewModel objects and kept in originalAssetTags, the master list guarded by Locker;
 * ListViewAssetTags is a filtered copy that DisplayAssetTags rebuilds from it. Adding, removing
 * and undoing only change each wrapper's ModificationType, or drop unsaved additions, until
 * DoDoneCommand hands every modified wrapper to the provider. Barcode and RFID reads go through
 * TagRead, while beacons read during a read session are buffered and passed to
 * ProcesListOfBeaconsHandler in OnReadComplete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Devices;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Utils;
using DrabeLix.Plugins.BarcodeScanner;
using CytaNo.Components.TagReader;

namespace DrabeLix.Core.ViewModels
{
	public class AssetTagsViewModel : BaseBagViewModel<AssetTagsViewModel.ViewModelBag>
	{
		public const string ListViewAssetTagPropertyName = "ListViewAssetTags";
		public const string CanViewProperyName = "CanAdd";
		public const string CanRemoveProperyName = "CanRemove";
		public const string CanUndoItemChangesProperyName = "CanUndoItemChanges";
		public const string UpcPropertyName = "Upc";
		public const string EpcPropertyName = "Epc";
		public const string BeaconIDPropertyName = "Beacon ID";
		public const string SelectedAssetTagPropertyName = "SelectedAssetTag";

		/// <summary>
		/// Carries the screen's inputs: OnlineProvider picks the tags provider, AssetId and
		/// AssetGuidId identify the asset whose tags are loaded, validated and saved.
		/// </summary>
		public class ViewModelBag : Cirrious.MvvmCross.Interfaces.ViewModels.IViewModelBag
		{
			/// <summary>
			/// Calling screen: it is refreshed when the user closes without saving, and if it
			/// implements IAssetEditViewModel, its secondary tags are cleaned after a successful
			/// save.
			/// </summary>
			public IRefreshableViewModel ViewModel;

			public bool OnlineProvider { get; set; }
			public int AssetId { get; set; }
			public Guid AssetGuidId { get; set; }
		}

		/// <summary>
		/// Static, so it is shared by every instance; it guards originalAssetTags and the list
		/// rebuilds, because worker-thread loads and saves and UI commands all touch them.
		/// </summary>
		private static readonly object Locker = new object();

		private readonly IAssetTagsProvider provider;
		/// <summary>
		/// Master list for the session: it keeps items marked Deleted until they are saved, as well
		/// as unsaved Added items, so duplicate checks and change detection see both.
		/// </summary>
		private readonly List<AssetTagViewModel> originalAssetTags = new List<AssetTagViewModel>();

		private BarcodeScannerUtil barcodeScanner;
		private List<AssetTagViewModel> listViewAssetTags;
		private string headerAssetTagName;
		private string filterText;
		private string upc;
		private string epc;
		private string beaconId;
		private AssetTagViewModel selectedAssetTag;

		/// <summary>
		/// Non-null only from OnTagsReadStarted until OnReadComplete hands the buffer to the
		/// handler; it holds one entry per distinct beacon ID.
		/// </summary>
		private List<BeaconReaderFactory.BeaconTag> beaconTags;

		public Action<List<BeaconReaderFactory.BeaconTag>> ProcesListOfBeaconsHandler { get; set; }

		public AssetTagsViewModel()
		{
			IsSupportInstanceState = true;
			IsRestoreInstanceState = false;
			IsRestoreChildInstanceView = false;

			// Reads Bag.OnlineProvider, so the online or offline provider is fixed for the
			// lifetime of this view model.
			provider = AssetProviderFactory.AssetTagsProvider(Bag.OnlineProvider);

			LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ScanBarcode, DoStartScanningBarcode, () => { return true; }, "BarcodeScanner.png"));

			if (OcrSupport)
			{
				LeftDrawerItems.Add(new LeftDrawerViewModel(
					Resources.ScanOcrCode,
					() => StartScanningOcr(BarcodeScanned),
					() => { return true; },
					"BarcodeScanner.png"));
			}

			// The beacon menu item is added only when the reader supports beacons and the asset
			// configuration enables them; each configuration level is null-checked first.
			if (BeaconReaderFactory.Instance.Supported &&
				ConfigurationManager.Instance.ApplicationConfiguration != null &&
				ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration != null &&
				ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconDevicesSupport)
			{
				LeftDrawerItems.Add(new LeftDrawerViewModel(
					Resources.StartReadingBeacons,
                    () =>
                    {
						HidePanel();
						StartBeaconsReading(true);
                    },
					() => { return CanStartBeaconsReading; },
					"BeaconIcon.png"));
			}

			// Add transmit power
			LeftDrawerItems.Add(new LeftDrawerSliderViewModel(
				Resources.TransmitPower,
				ReaderFactory.Instance.MinTransmitPower,
				ReaderFactory.Instance.MaxTransmitPower,
				ReaderFactory.Instance.CurrentTransmitPower,
				Resources.TransmitPowerDisplayFormat,
				() =>
				{
					return ReaderFactory.Instance.CurrentTransmitPower;
				},
				value =>
				{
					ReaderFactory.Instance.SaveTransmitPower(value, this);
				},
				() => { return ReaderFactory.Instance.IsConnected; },
				true));

			// Trigger pull mode
			LeftDrawerItems.Add(new LeftDrawerViewModel(
				Resources.ScanBarcodeOnSingleTriggerPull,
				() => { return new ReaderSettingsManager().GetTriggerPullModeForAssociation(ReaderFactory.Instance.ReaderType); },
				ReaderFactory.Instance.ChangeTriggerPullModeForAssociation,
				"TagReadIcon.png",
				() => { return ReaderFactory.Instance.IsConnected; },
				true));

			// Initial load runs off the UI thread; PopulateAssetTags must come first because
			// DisplayAssetTags copies originalAssetTags into the visible list.
			ThreadPool.QueueUserWorkItem(wait =>
			{
				using (new LongMethodUserFeedback(this))
				{
					PopulateAssetTags();
					DisplayAssetTags();
					UpdateControlState();
					UpdateHeaderAssetName();
				}
			});
		}

		/// <summary>
		/// Selects TagRead's behaviour: when true, reads fill the entry fields for a new tag; when
		/// false, they select a matching tag that already exists.
		/// </summary>
		public bool AddMode
		{
			get;
			set;
		}

		public BarcodeScannerUtil BarcodeScanner
		{
			// Created lazily on first access and bound to the View current at that time.
			get { return barcodeScanner ?? (barcodeScanner = new BarcodeScannerUtil(View)); }
		}

		public AssetTagViewModel SelectedAssetTag
		{
			get { return selectedAssetTag; }
			set { selectedAssetTag = value; RaisePropertyChanged(SelectedAssetTagPropertyName); }
		}

		/// <summary>
		/// Every assignment clears the selection, so callers that want to keep a selection must set
		/// it again afterwards, as DisplayAssetTags does.
		/// </summary>
		public List<AssetTagViewModel> ListViewAssetTags
		{
			get { return listViewAssetTags; }
			set
			{
				listViewAssetTags = value;
				RaisePropertyChanged(ListViewAssetTagPropertyName);
				SelectedAssetTag = null;
			}
		}

		public string FilterText
		{
			get { return filterText;}
			set{
                filterText = value;
                RaisePropertyChanged("FilterText");
            }
		}

		public string HeaderAssetTagName
		{
			get { return headerAssetTagName; }
			set
			{
				headerAssetTagName = value;
				RaisePropertyChanged("HeaderAssetTagName");
			}
		}

		// Always add for now
		public bool CanAdd
		{
			get { return true; }
		}

		// Can remove if the Asset Tag is seleted
		public bool CanRemove
		{
			// False for items already marked Deleted, so the remove button is disabled for them.
			get { return SelectedAssetTag != null && SelectedAssetTag.ModificationType != AssetTagViewModel.AssetTagModificationType.Deleted; }
		}

		// Cam undo is the Asset Tag is seleted and it has change already
		public bool CanUndoItemChanges
		{
			// True for both Added and Deleted items, which are the two states that
			// DoUndoItemChangesCommand reverses.
			get { return SelectedAssetTag != null && SelectedAssetTag.ModificationType != AssetTagViewModel.AssetTagModificationType.None; }
		}

		public string Upc
		{
			get { return upc; }
			set
			{
				upc = value;
				RaisePropertyChanged(UpcPropertyName);
			}
		}

		public string Epc
		{
			get { return epc; }
			set
			{
				epc = value;
				RaisePropertyChanged(EpcPropertyName);
			}
		}

		public string BeaconID
		{
			get { return beaconId; }
			set
			{
				beaconId = value;
				RaisePropertyChanged(BeaconIDPropertyName);
			}
		}


		/// <summary>
		/// Each getter builds a new relay command around the matching Do method.
		/// </summary>
		public object SelectItemCommand
		{
			get
			{
				return new MvxRelayCommand<AssetTagViewModel>(DoSelectItemCommand);
			}
		}

		public IMvxCommand UndoItemChangesCommand
		{
			get
			{
				return new MvxRelayCommand(DoUndoItemChangesCommand);
			}
		}

		public IMvxCommand SearchCommand
		{
			get
			{
				return new MvxRelayCommand(DoSearchCommand);
			}
		}

		public IMvxCommand RemoveItemCommand
		{
			get
			{
				return new MvxRelayCommand(DoRemoveItemCommand);
			}
		}

		public IMvxCommand ScanCommand
		{
			get
			{
				return new MvxRelayCommand(DoStartScanningBarcode);
			}
		}

		public IMvxCommand DoneCommand
		{
			get
			{
				return new MvxRelayCommand(DoDoneCommand);
			}
		}



		/// <summary>
		/// Checks for pending changes under the lock. If there are any, the dialog's No action
		/// refreshes the caller and closes without saving, and its Yes action runs DoDoneCommand,
		/// which saves and closes on success.
		/// </summary>
		public override void DoClose(bool animated)
		{
			bool anyChange;
			lock (Locker)
			{
				anyChange = originalAssetTags.Any(t => t.ModificationType != AssetTagViewModel.AssetTagModificationType.None);
			}
			
			if (anyChange)
			{
				ShowDialog(
					Resources.AssetTagsWereModified,
					() =>
						{
							Bag?.ViewModel?.Refresh(true, null);
							base.DoClose(animated);
						},
					Resources.No,
					DoDoneCommand,
					Resources.Yes, null);
			}
			else
				base.DoClose(animated);
		}

		/// <summary>
		/// Shared by the menu item and ScanCommand; scan results come back through BarcodeScanned.
		/// </summary>
		public void DoStartScanningBarcode()
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.StartScanningBarcode);
			HidePanel();
			BarcodeScanner.StartScanning(BarcodeScanned);
		}

		public void DoSelectItemCommand(AssetTagViewModel item)
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GaResources.ListItemSelect);

			if (item == null)
			{
				ReportInfo(Resources.AssetTagIsNotSelected);
				return;
			}
			// The the same item is selected
			if (SelectedAssetTag == item)
				return;

			SelectedAssetTag = item;
			UpdateControlState();
			UpdateHeaderAssetName();
		}

		/// <summary>
		/// Returns false at the first failed check. A provider association may replace all three
		/// values, so scanning only a UPC can bring in its paired EPC and beacon. Duplicate checks
		/// run against the master list, including Deleted items, and trim only the new value: " abc
		/// " matches a stored "ABC", but a stored " abc" does not.
		/// </summary>
		public bool DoAddAssetTag(string upc, string epc, string beaconId)
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.AddAssetTag);

			if (string.IsNullOrEmpty(upc) && string.IsNullOrEmpty(epc) && string.IsNullOrEmpty(beaconId))
			{
				ReportError(string.Format(Resources.UpcOrEpcRequired, Asset.UpcTitle()));
				return false;
			}

            var upcEpc = provider.GetUpcEpcAssociation(upc, epc, beaconId);
            if (upcEpc != null)
            {
                upc = upcEpc.Upc;
                epc = upcEpc.Epc;
                beaconId = upcEpc.BeaconID;
            }

            string errorMessage;
            if (!provider.ValidateNewTag(upc, epc,beaconId, Bag.AssetId, Bag.AssetGuidId, out errorMessage))
            {
                ReportError(errorMessage);
                return false;
            }

			lock (Locker)
			{
				if (!string.IsNullOrEmpty(upc) && originalAssetTags.Any(t => upc.Trim().Equals(t.Upc, StringComparison.InvariantCultureIgnoreCase)))
				{
					ReportError(Resources.TagWithSameUpcAlreadyExist);
					return false;
				}

				if (!string.IsNullOrEmpty(epc) && originalAssetTags.Any(t => epc.Trim().Equals(t.Epc, StringComparison.InvariantCultureIgnoreCase)))
				{
					ReportError(Resources.TagWithSameEpcAlreadyExist);
					return false;
				}

                if (!string.IsNullOrEmpty(beaconId) && originalAssetTags.Any(t => beaconId.Trim().Equals(t.BeaconID, StringComparison.InvariantCultureIgnoreCase)))
                {
                    ReportError(Resources.TagWithSameBeaconIDAlreadyExist);
                    return false;
                }


				// Values are stored trimmed, and null stays null rather than becoming empty.
				AssetTag newTag = new AssetTag 
				{ 
					AssetID = Bag.AssetId,
					AssetGuid = Bag.AssetGuidId.ToString(),
					Epc = epc != null ? epc.Trim() : null, 
					Upc = upc != null ? upc.Trim() : null,
                    BeaconID = beaconId != null ? beaconId.Trim() : null
                };

				AssetTagViewModel newItem = new AssetTagViewModel(this, newTag) { ModificationType = AssetTagViewModel.AssetTagModificationType.Added };

				originalAssetTags.Add(newItem);

				SelectedAssetTag = newItem;
			}
			
			// Clearing the filter makes the new item visible, and passing false keeps the
			// selection set above.
			FilterText = null;
			DisplayAssetTags(false);
			UpdateControlState();
			UpdateHeaderAssetName();

			return true;
		}
		/// <summary>
		/// An unsaved Added tag is removed outright from both lists; a saved tag is only marked
		/// Deleted so that the save step can delete it.
		/// </summary>
		public void DoRemoveItemCommand()
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.RemoveAssetTag);

			if (SelectedAssetTag != null)
			{
				if (SelectedAssetTag.ModificationType == AssetTagViewModel.AssetTagModificationType.Added)
				{
					lock (Locker)
					{
						originalAssetTags.Remove(SelectedAssetTag);
						ListViewAssetTags.Remove(SelectedAssetTag);
						// Reassigning a copy raises the change notification for the bound list;
						// the setter also clears the selection.
						ListViewAssetTags = ListViewAssetTags.ToList();
					}

					SelectedAssetTag = null;
					UpdateHeaderAssetName();
				}
				else
				{
					SelectedAssetTag.ModificationType = AssetTagViewModel.AssetTagModificationType.Deleted;
				}
				UpdateControlState();
			}
		}

		/// <summary>
		/// Deleted returns to None, Added is discarded as in removal, and a tag with None changes
		/// nothing apart from the control-state refresh.
		/// </summary>
		public void DoUndoItemChangesCommand()
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.UndoTagChanges);

			if (SelectedAssetTag != null)
			{
				if (SelectedAssetTag.ModificationType == AssetTagViewModel.AssetTagModificationType.Deleted)
				{
					// If it was magked for deletion just return it as not modified
					SelectedAssetTag.ModificationType = AssetTagViewModel.AssetTagModificationType.None;
				}
				else if (SelectedAssetTag.ModificationType == AssetTagViewModel.AssetTagModificationType.Added)
				{
					// Remove it compleatelly
					lock (Locker)
					{
						originalAssetTags.Remove(SelectedAssetTag);
						ListViewAssetTags.Remove(SelectedAssetTag);
						ListViewAssetTags = ListViewAssetTags.ToList();
					}

					SelectedAssetTag = null;
					UpdateHeaderAssetName();
				}

				UpdateControlState();
			}
		}

		/// <summary>
		/// Reapplies FilterText on a worker thread; the default DisplayAssetTags call clears the
		/// current selection.
		/// </summary>
		public void DoSearchCommand()
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Search);
			ThreadPool.QueueUserWorkItem(wait =>
			{
				using (new LongMethodUserFeedback(this))
				{
					DisplayAssetTags();
					UpdateControlState();
					UpdateHeaderAssetName();
				}
			});
		}

		/// <summary>
		/// Takes a snapshot of the modified wrappers under the lock and calls the provider outside
		/// it. On success, the deleted tags are sent to the caller's CleanSecondaryTags, and every
		/// saved wrapper is reset to None, so the DoClose that follows sees no changes and closes
		/// without prompting.
		/// </summary>
		public void DoDoneCommand()
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Save);

			ThreadPool.QueueUserWorkItem(wait =>
			{
				using (new LongMethodUserFeedback(this))
				{
					List<AssetTagViewModel> modeifiedTags;
					lock (Locker)
					{
						modeifiedTags = originalAssetTags.Where(t => t.ModificationType != AssetTagViewModel.AssetTagModificationType.None).ToList();
					}
					

					string errorMessage;
					if (provider.TryToSaveAssetTags(modeifiedTags, out errorMessage))
					{
						IAssetEditViewModel assetEditViewModel = Bag?.ViewModel as IAssetEditViewModel;
						lock (Locker)
						{
							if (assetEditViewModel != null)
								assetEditViewModel.CleanSecondaryTags(modeifiedTags.Where(tagvm => tagvm.Deleted).Select(tagvm => tagvm.GetAssetTag()));

							// Set the modified as added
							foreach (AssetTagViewModel tagViewModel in modeifiedTags)
							{
								tagViewModel.ModificationType = AssetTagViewModel.AssetTagModificationType.None;
							}
						}

						ReportInfo(Resources.OperationWasSuccessfullyCommited, () => { DoClose(true); });
					}
					else
					{
						ReportError(errorMessage);
					}
				}
			});
		}

		/// <summary>
		/// An RFID read is treated as an EPC, and the beep plays only when TagRead reports a
		/// matching tag.
		/// </summary>
		public void DoScanTagComplete(string tag)
		{
			if (TagRead(true, tag))
			{
				AudioPlayer.Instance.RfIdTagBeep();
			}

			OnReadComplete();
		}

		/// <summary>
		/// A scanned barcode is treated as a UPC.
		/// </summary>
		public void BarcodeScanned(ScanResultEventArgs e)
		{
			if (TagRead(false, e.Barcode))
			{
				AudioPlayer.Instance.RfIdTagBeep();
			}

			OnReadComplete();
		}

		/// <summary>
		/// On a worker thread, hands the buffered beacons to the handler and clears the buffer only
		/// when both are present; with no handler, the buffer stays. Copying them to locals means
		/// the check and the call use the same values.
		/// </summary>
		public void OnReadComplete()
		{
			ThreadPool.QueueUserWorkItem(wait =>
			{
				using (new LongMethodUserFeedback(this))
				{
					var beacons = beaconTags;
					var processHandler = ProcesListOfBeaconsHandler;
					if (beacons != null && processHandler != null)
					{
						processHandler(beacons);
						beaconTags = null;
					}
				}
			});

			UpdateControlState();
			UpdateHeaderAssetName();
		}

		/// <summary>
		/// Fills BeaconID and any associated UPC and EPC, then selects the matching tag in the
		/// visible list, or else offers to add a new tag carrying only the beacon ID.
		/// </summary>
		public void SelectBeaconTag(RfidTag tag)
		{
			if (tag == null)
				return;

			BeaconID = tag.ID;

			// Try to find associated tags
			var upcEpc = provider.GetUpcEpcAssociation(null, null, BeaconID);
			if (upcEpc != null)
			{
				Upc = upcEpc.Upc;
				Epc = upcEpc.Epc;
			}

			// Try to find selected tag
			var requestedItem = ListViewAssetTags.FirstOrDefault(t => tag.ID.Equals(t.BeaconID, StringComparison.InvariantCultureIgnoreCase));
			if (requestedItem != null)
			{
				// Select item
				SelectedAssetTag = requestedItem;
			}
			else
			{
				// Ask user to create new tag
				ShowDialog(Resources.AssetTagNotFoundCreateNew.Replace("$TAG2", tag.ID),
						   () => { },
						   Resources.No,
						   () => DoAddAssetTag(string.Empty, string.Empty, tag.ID),
						   Resources.Yes, null);
			}
		}

		/// <summary>
		/// Each read session starts with a fresh, empty beacon buffer.
		/// </summary>
		protected override void OnTagsReadStarted()
		{
			beaconTags = new List<BeaconReaderFactory.BeaconTag>();
		}

		/// <summary>
		/// For each tag: empty IDs are skipped, ignored tags stop the progress indicator and are
		/// skipped, beacons are buffered once per ID while a session is open (repeats do not beep),
		/// and other tags go to TagRead, with a BarcodeTag as a UPC and anything else as an EPC.
		/// </summary>
		protected override void OnTagsRead(List<ITag> tags)
		{
		    if (tags == null) return;
		    foreach (var tag in tags)
		    {
		        bool play = true;
		        if (!string.IsNullOrEmpty(tag.ID))
		        {
		            if(IgnoreTag(tag))
		            {
		                StopProgress();
		                continue;
		            }

                    //parse beacon data
		            if (beaconTags != null && (tag is BeaconReaderFactory.BeaconTag))
		            {
		                if (beaconTags.All(t => t.ID != tag.ID))
		                {
		                    beaconTags.Add(tag as BeaconReaderFactory.BeaconTag);
		                }
		                else
		                {
		                    play = false;
		                }
		            }
		            else
		            {
		                play = TagRead(!(tag is BarcodeTag), tag.ID);
		            }

		            if (play)
		            {
		                AudioPlayer.Instance.RfIdTagBeep();
		            }
		        }
		    }
		}

        protected override void OnTagsReadCompleted()
		{
			OnReadComplete();
		}

		/// <summary>
		/// Always returns false in add mode, where it clears any filter and fills the entry fields
		/// with the value and its associated counterparts. In edit mode it matches on EPC or UPC
		/// against the visible list only; for example, a barcode "123" matches an item whose Upc is
		/// "123" and selects it. An unmatched barcode prompts to create a tag, while an unmatched
		/// EPC does nothing.
		/// </summary>
		private bool TagRead(bool isEpc, string tagValue)
		{
			if (string.IsNullOrWhiteSpace(tagValue))
				return false;

			bool result = false;

			// We are in the add mode
			if (AddMode)
			{
				// First clear the filter string and refresh the list
				if (!string.IsNullOrEmpty(FilterText))
				{
					FilterText = null;
					SelectedAssetTag = null;
					DisplayAssetTags();
					UpdateHeaderAssetName();
					UpdateControlState();
				}

				// Then process the tag
				if (isEpc)
				{
					Epc = tagValue;
					// Fil in the upc if available
					var upcEpc = provider.GetUpcEpcAssociation(null, Epc, null);
					if (upcEpc != null)
					{
						Upc = upcEpc.Upc;
						BeaconID = upcEpc.BeaconID;
					}
				}
				else
				{
					Upc = tagValue;

					// Fil in the Epc if available
					var upcEpc = provider.GetUpcEpcAssociation(Upc, null, null);
					if (upcEpc != null)
					{
						Epc = upcEpc.Epc;
                        BeaconID = upcEpc.BeaconID;
					}
				}
			}
			else
			{
				// Edit mode
				// Try to find selected tag
				var requestedItem = ListViewAssetTags.FirstOrDefault(t => isEpc && tagValue.Equals(t.Epc, StringComparison.InvariantCultureIgnoreCase) || !isEpc && tagValue.Equals(t.Upc, StringComparison.InvariantCultureIgnoreCase));
				if (requestedItem != null)
				{
					// Select item
					SelectedAssetTag = requestedItem;
					result = true;
				}
				else if(!isEpc)
				{
					// Ask user to create new tag
					ShowDialog(Resources.AssetTagNotFoundCreateNew.Replace("$TAG2", tagValue), 
						() => { },
						Resources.No, 
						() => DoAddAssetTag(tagValue, string.Empty, string.Empty), 
						Resources.Yes, null);
				}

				UpdateHeaderAssetName();
				UpdateControlState();
			}

			return result;
		}

		/// <summary>
		/// Re-raises the three button states so bound controls reflect the current selection.
		/// </summary>
		private void UpdateControlState()
		{
			RaisePropertyChanged(() => CanAdd);
			RaisePropertyChanged(() => CanRemove);
			RaisePropertyChanged(() => CanUndoItemChanges);
		}

		/// <summary>
		/// Also clears the Upc, Epc and BeaconID entry fields every time it runs; the header shows
		/// the selected tag's DisplayText or fixed text.
		/// </summary>
		private void UpdateHeaderAssetName()
		{
		    Upc = null;
		    Epc = null;
		    BeaconID = null;
		    HeaderAssetTagName = SelectedAssetTag != null ? SelectedAssetTag.DisplayText : "Asset Tag is not selected.";
		}

		/// <summary>
		/// Appends to the master list without clearing it, and a null result from the provider
		/// leaves it unchanged.
		/// </summary>
		private void PopulateAssetTags()
		{
			List<AssetTag> newList = provider.GetAssetTags(Bag.AssetGuidId, Bag.AssetId);
			if (newList != null)
			{
				lock (Locker)
				{
					foreach (AssetTag tag in newList)
					{
						originalAssetTags.Add(new AssetTagViewModel(this, tag));
					}
				}
			}
		}

		/// <summary>
		/// The filter is a case-insensitive prefix match on EPC, UPC or beacon ID, so "ab" matches
		/// "ABC123" but not "XAB". Because the list setter always clears the selection, passing
		/// false restores the previous selection when that item is still visible.
		/// </summary>
		private void DisplayAssetTags(bool clearSelection = true)
		{
			var selected = SelectedAssetTag;
			if (clearSelection)
			{
				SelectedAssetTag = null;
			}

			if (string.IsNullOrEmpty(FilterText))
			{
				lock (Locker)
				{
					ListViewAssetTags = originalAssetTags.ToList();
				}
			}
			else
			{
				lock (Locker)
				{
                    ListViewAssetTags = originalAssetTags.Where(t => (t.Epc != null && t.Epc.StartsWith(FilterText, StringComparison.InvariantCultureIgnoreCase))
                                                                  || (t.Upc != null && t.Upc.StartsWith(FilterText, StringComparison.InvariantCultureIgnoreCase))
                                                                  || (t.BeaconID != null && t.BeaconID.StartsWith(FilterText, StringComparison.InvariantCultureIgnoreCase))
				                                                ).ToList();
				}
			}

			if (!clearSelection && selected != null && ListViewAssetTags.Contains(selected))
			{
				SelectedAssetTag = selected;
			}
		}
	}
}
