/*
 * Drives the create/edit screen for one asset. The constructor parses five boolean flags from
 * strings, wraps the bag's asset and location in an AssetEditProvider, and fills the left drawer
 * with scanning, attachment, beacon and reader-power actions. Barcode scans and reader tags go
 * into the edit provider. After each read, a background work item passes buffered beacon tags to
 * the view and refreshes the tag fields under the provider's lock. Saving runs on a worker thread
 * through validation and association checks and an optional AddOrUpdate, then refreshes or
 * redirects the parent screen. Closing disposes the provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.Plugins.Location;
using DrabeLix.Client;
using DrabeLix.Common;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Log;
using DrabeLix.Core;
using DrabeLix.Core.Devices;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Model.AssetEdit;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Providers.Attachment;
using DrabeLix.Core.Utils;
using DrabeLix.Core.ViewModels;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.Beacon;
using DrabeLix.Plugins.Camera;
using DrabeLix.Plugins.TagReader;
using CytaNo.Components.Beacon;
using CytaNo.Components.TagReader;
using ThreadPool = DrabeLix.Core.Utils.ThreadPool;
using AttachmentProvider = DrabeLix.Core.Providers.Attachment.AttachmentProvider;

namespace DrabeLix.Core.ViewModels
{
	public class AssetEditViewModel : BaseBagViewModel<AssetEditViewModel.ViewModelBag>, IAssetEditViewModel
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof (AssetEditViewModel));
		/// <summary>
		/// Navigation payload; RefreshableViewModel and OfflineInventoryItemViewModel name the
		/// caller to refresh after a save and are nulled again in Close.
		/// </summary>
		public class ViewModelBag : IViewModelBag
		{
			public Asset Asset { get; set; }
			public Location Location { get; set; }
			public IRefreshableViewModel RefreshableViewModel { get; set; }
			public OfflineInventoryItemViewModel OfflineInventoryItemViewModel { get; set; }
		}

		public Action BeforeCloseHandler { get; set; }
		/// <summary>
		/// Set by the view; passed to every AssetEditProvider.OnTagsRead call so a scanned code can
		/// be placed into the field that has focus.
		/// </summary>
		public Func<string, bool> TryAssignUpcToFocusedField { get; set; }
		/// <summary>
		/// Receives buffered beacon tags after each read completes; the buffer is cleared only when
		/// this handler is set and has run.
		/// </summary>
		public Action<List<BeaconReaderFactory.BeaconTag>> ProcesListOfBeaconsHandler { get; set; }

		/// <summary>
		/// When true, a successful save copies the edited asset back into OriginalAsset so the
		/// caller's instance shows the changes.
		/// </summary>
		private readonly bool useOriginalAsset;
		/// <summary>
		/// Passed to AddOrUpdate and also decides whether the last geolocation is sent with the
		/// save.
		/// </summary>
		private readonly bool commitChanges;
		/// <summary>
		/// When false, DoSaveCommand skips AddOrUpdate, and the error string from the association
		/// check decides which branch follows.
		/// </summary>
		private readonly bool updateAsset;
		private readonly IAssetProvider assetProvider;
		private readonly AssetEditProvider assetEditProvider;
		private readonly bool onlineProvider;

		private BarcodeScannerUtil barcodeScanner;

		#region Properties

		public Asset Asset
		{
			get { return assetEditProvider.Asset; }
		}

		public string AssetName
		{
			get
			{
				// Stays empty until the dynamic asset info has been cached by the client.
				if (AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo != null && Asset != null)
				{
					return DisplayTextProvider.GetDisplayText(Asset, AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo);
				}
				return string.Empty;
			}
		}

		public bool CanTakePicture
		{
			get { return AttachmentProvider.CanTakePicture(Asset); }
		}

		public bool CanViewAttachments
		{
			get
			{
				// Viewing needs picture support for this asset and a server capability entry
				// containing the attachments-view marker.
				if (CanTakePicture && AppServiceInfo.Instance.AssetCenterClient.Capabilities != null)
				{
					return AppServiceInfo.Instance.AssetCenterClient.Capabilities.Any(c => c.Contains("DrabeLix.AttachmentsView.v1.0"));
				}
				return false;
			}
		}

		public Asset OriginalAsset
		{
			get { return assetEditProvider.OriginalAsset; }
		}

		public List<IDynamicPropertyEditor> AssetProperties
		{
			// The thread-safe accessors matter because DoSaveCommand and OnTagsReadCompleted use
			// the provider from worker threads.
			get { return assetEditProvider.AssetPropertiesThreadSafe; }
		}

		public List<IDynamicPropertyEditor> AssetReadonlyProperties
		{
			get { return assetEditProvider.AssetReadonlyPropertiesThreadSafe; }
		}

		public bool IsNewAsset { get; private set; }

		public string HeaderTitle
		{
			get
			{
				if (IsNewAsset)
				{
					return "New Asset";
				}
				return "Edit Asset";
			}
		}



		public BarcodeScannerUtil BarcodeScanner
		{
			get
			{
				// Built once with the View current at first access; later View changes do not
				// reach it.
				return (barcodeScanner ?? (barcodeScanner = new BarcodeScannerUtil(View)));
			}
		}

		public bool CameraUsed { get; private set; }

		public IMvxCommand SaveCommand
		{
			get
			{
				// Each get returns a new command object wrapping the same method.
				return new MvxRelayCommand(DoSaveCommand);
			}
		}

		public IMvxCommand StartScanningBarcodeCommand
		{
			get
			{
				return new MvxRelayCommand(StartScanningBarcode);
			}
		}

		#endregion Properties

		/// <summary>
		/// Boolean.Parse accepts only "true"/"false" in any case. Any exception here, a parse error
		/// or a null Bag at Bag.Location, is only logged. The view model is then left partly built,
		/// possibly without assetEditProvider.
		/// </summary>
		public AssetEditViewModel(string onlineProviderStr, string commitChangesStr, string useOriginalAssetStr, string isNewAssetStr, string updateAssetStr)
		{
			IsSupportInstanceState = true;

			try
			{
				IsNewAsset = Boolean.Parse(isNewAssetStr);
				onlineProvider = Boolean.Parse(onlineProviderStr);
				useOriginalAsset = Boolean.Parse(useOriginalAssetStr);
				commitChanges = Boolean.Parse(commitChangesStr);
				updateAsset = Boolean.Parse(updateAssetStr);

				// The online flag chooses both the asset provider and the tags provider given to
				// the edit provider.
				assetProvider = AssetProviderFactory.GetAssetProvider(onlineProvider);

				var item = Bag?.Asset;
				assetEditProvider = new AssetEditProvider(item, Bag.Location, this, AssetProviderFactory.AssetTagsProvider(onlineProvider));

				// Drawer order follows the Add calls: barcode, OCR, attachments, camera, beacons,
				// transmit power, beacon range.
				LeftDrawerItems.Add
				(
					new LeftDrawerViewModel
					(
						Resources.ScanBarcode,
						() => StartScanningBarcode(),
						() => true,
						"BarcodeScanner.png"
					)
				);

				#region Add Ocr Action to Swipe Panel

				if (OcrSupport)
				{
					LeftDrawerItems.Add
					(
						new LeftDrawerViewModel
						(
							Resources.ScanOcrCode,
							() => StartScanningOcr(BarcodeScanned),
							() => true,
							"BarcodeScanner.png"
						)
					);
				}

				#endregion Add Ocr Action to Swipe Panel

				#region Attachments

				// Checked once to decide whether to add the item, and again later through the
				// predicate to enable it.
				if (CanViewAttachments)
				{
					LeftDrawerItems.Add
					(
						new LeftDrawerViewModel
						(
							Resources.ManageAttachments,
							() => OpenAttachmentsList(),
							() => CanViewAttachments,
							"AttachmentsLight.png"
						)
					);
				}

				if (CanTakePicture)
				{
					LeftDrawerItems.Add
					(
						new LeftDrawerViewModel
						(
							Resources.TakePicture,
							OpenCamera,
							() => CanTakePicture,
							"UploadLight.png"
						)
					);
				}

				#endregion Attachments

				#region Settings

				// Beacon items need reader support plus the configuration flag; each configuration
				// level is null-checked before the flag is read.
				var beaconsSupported = BeaconReaderFactory.Instance.Supported
					&& ConfigurationManager.Instance.ApplicationConfiguration != null
					&& ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration != null
					&& ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.BeaconDevicesSupport;

				if (beaconsSupported)
				{
					LeftDrawerItems.Add(new LeftDrawerViewModel
					(
						Resources.StartReadingBeacons,
						() =>
						{
							HidePanel();
							StartBeaconsReading(true);
						},
						() => CanStartBeaconsReading,
						"BeaconIcon.png",
						false
					));
				}

				// Always added, but enabled only while the reader is connected; values are saved
				// through the reader factory with this view model passed in.
				LeftDrawerItems.Add(new LeftDrawerSliderViewModel
				(
					Resources.TransmitPower,
					ReaderFactory.Instance.MinTransmitPower,
					ReaderFactory.Instance.MaxTransmitPower,
					ReaderFactory.Instance.CurrentTransmitPower,
					Resources.TransmitPowerDisplayFormat,
					() => ReaderFactory.Instance.CurrentTransmitPower,
					(value) => ReaderFactory.Instance.SaveTransmitPower(value, this),
					() => ReaderFactory.Instance.IsConnected,
					true
				));

				if (beaconsSupported)
				{
					LeftDrawerItems.Add(new LeftDrawerRangeViewModel
					(
						Resources.BeaconRangeFilter,
						BeaconReaderFactory.Instance.LeftBeaconRangeFilter,
						BeaconReaderFactory.Instance.RightBeaconRangeFilter,
						left => BeaconReaderFactory.Instance.FloatValueToDbFormated(left),
						right => BeaconReaderFactory.Instance.FloatValueToDbFormated(right),
						() => BeaconReaderFactory.Instance.LeftBeaconRangeFilter,
						() => BeaconReaderFactory.Instance.RightBeaconRangeFilter,
						(left, right) => BeaconReaderFactory.Instance.UpdateFilterValue(left, right)
					));
				}
				#endregion Settings

				// Runs last, so the drawer is complete even when item is null and Initialize only
				// reports an error.
				Initialize(item);
			}
			catch (Exception ex)
			{
				Log.Error("Asset edit failed for edit view model.", ex);
			}
		}

		public void StartScanningBarcode()
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", DrabeLix.Core.GoogleAnalytics.GaResources.StartScanningBarcode);
			HidePanel();
			// BarcodeScanned is the callback for each decoded result.
			BarcodeScanner.StartScanning(BarcodeScanned);
		}

		public void OpenAttachmentsList()
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", DrabeLix.Core.GoogleAnalytics.GaResources.ManageAttachments);
			// When attachments cannot be managed, the user is told the server is unreachable
			// instead of navigating.
			if (AttachmentProvider.CanManageAttachments)
			{
				RequestNavigate<AttachmentsListViewModel>(new AttachmentsListViewModel.ViewModelBag
				{
					OnlineMode = onlineProvider,
					Asset = Asset
				});
			}
			else
			{
				ReportError(Resources.CannotConnectToServer);
			}
		}

		public void OpenCamera()
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", DrabeLix.Core.GoogleAnalytics.GaResources.TakePicture);
			if (AttachmentProvider.CanManageAttachments)
			{
				// A handler set by the view takes precedence over the default OpenCameraResult.
				OpenCamera(OpenCameraResultHandler ?? OpenCameraResult);
			}
			else
			{
				ReportError(Resources.CannotConnectToServer);
			}
		}

		public void OpenCamera(Action<String, bool, bool> handler)
		{
			var cameraController = this.GetService<ICameraController>();
			cameraController.CameraResultHandler = handler;

			// The wrappers read CameraOpening and CameraClosed when they fire, so subscribers
			// attached after this call are still invoked.
			cameraController.CameraOpening = () =>
			{
				if (CameraOpening != null)
				{
					CameraOpening();
				}
			};

			cameraController.CameraClosed = () =>
			{
				if (CameraClosed != null)
				{
					CameraClosed();
				}
			};

			// Three choices: camera, gallery, or a no-op cancel; the controller reports back
			// through CameraResultHandler.
			ShowDialog
			(
				"Please select image source",
				() => cameraController.OpenCamera(View), "From Camera",
				() => cameraController.OpenGalery(View), "From Gallery",
				() => { }, "Cancel"
			);
		}

		public Action<string, bool, bool> OpenCameraResultHandler { get; set; }

		public AssetEditProvider AssetEditProvider
		{
			get { return assetEditProvider; }
		}

		/// <summary>
		/// data is the image path. On success it opens the attachment editor with the asset's ids,
		/// its display name, a name derived from the image and the gallery flag.
		/// </summary>
		public void OpenCameraResult(String data, bool success, bool fromGalery)
		{
			if (success)
			{
				RequestNavigate<AttachmentsViewModel>(new AttachmentsViewModel.ViewModelBag
				{
					AssetId = Asset.ID,
					AssetGuidId = Asset.GuidID,
					Path = data,
					AssetName = AssetName,
					AttachmentName = DisplayTextProvider.GetAttachmentName(Asset, imageName: data),
					IsNew = Asset.IsNew,
					ImageFromGalery = fromGalery,
				});
			}
			else
			{
				ReportError("Unable to take picture.");
			}
		}

		public void BarcodeScanned(ScanResultEventArgs e)
		{
			// Marks input as camera-sourced; OnTagsReadStarted resets it for reader sessions. A
			// scan runs read and completion in one go.
			CameraUsed = true;
			OnTagsRead(new BarcodeTag(e.Barcode));
			OnTagsReadCompleted();
		}

		protected override void OnTagsReadStarted()
		{
			CameraUsed = false;
			AssetEditProvider.TagReadStarted();
		}

		private void OnTagsRead(ITag tag)
		{
			// Wraps the single barcode tag in a list for the base class's list handler.
			base.OnTagsRead(new List<ITag> { tag });
		}

		public override void OnTagsReadShared(List<ITag> tags)
		{
			// Differs from OnTagsRead only by passing false as the last argument to the provider.
			AssetEditProvider.OnTagsRead(tags, true, TryAssignUpcToFocusedField, false);
		}

		protected override void OnTagsRead(List<ITag> tags)
		{
			AssetEditProvider.OnTagsRead(tags, true, TryAssignUpcToFocusedField);
		}

		protected override void OnTagsReadCompleted()
		{
			// Runs off the calling thread under the provider's Locker, so beacon handling and
			// property updates do not interleave with other code holding that lock.
			ThreadPool.QueueUserWorkItem(wait =>
			{
				using (new LongMethodUserFeedback(this))
				{
					lock (AssetEditProvider.Locker)
					{
						var tags = AssetEditProvider.GetBeaconTags();
						var handler = ProcesListOfBeaconsHandler;
						if (tags != null && handler != null)
						{
							handler(tags);
							AssetEditProvider.ClearBeaconTags();
						}

						assetEditProvider.UpdateUpcEpcBeaconIdInAssetProperties();
					}
				}
			});
		}

		public override void DoClose(bool animated)
		{
			// Unchanged assets close at once. Otherwise "No" closes without saving and "Yes" runs
			// the save, which closes only on success.
			if (assetEditProvider.AssetIsNotChanged())
			{
				Close(animated);
			}
			else
			{
				ShowDialog
				(
					Resources.SaveAsset,
					() => Close(animated),
					Resources.No, DoSaveCommand,
					Resources.Yes, null
				);
			}
		}

		public void Close(bool animated)
		{
			// Disposes the provider, then drops the bag's parent references before the view
			// closes.
			assetEditProvider.Dispose();
			if (Bag != null)
			{
				Bag.RefreshableViewModel = null;
				Bag.OfflineInventoryItemViewModel = null;
			}
			if (BeforeCloseHandler != null)
			{
				BeforeCloseHandler();
			}

			base.DoClose(animated);
		}

		public void DoSaveCommand()
		{
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", DrabeLix.Core.GoogleAnalytics.GaResources.SaveAsset);
			// Runs on a worker thread; every failed check reports and returns, leaving the screen
			// open for correction.
			ThreadPool.QueueUserWorkItem(wait =>
			{
				using (new LongMethodUserFeedback(this))
				{
					if (!assetEditProvider.Validate(this, Asset))
					{
						return;
					}

					Asset item = Asset;
					if (item == null)
					{
						return;
					}

					// Editor values are copied into the asset first, because the association
					// checks below read item.Upc, Epc, BeaconID and ID.
					assetEditProvider.AssignValuesToAsset(item);

					string error;
					// Two association checks: the provider's check of the tag ids, then the edit
					// provider's own check against the same provider.
					if (!assetProvider.ValidateAssociation(item.Upc, item.Epc, item.BeaconID, item.ID, out error))
					{
						ReportError(error);
						return;
					}

					if (!assetEditProvider.ValidateAssociation(assetProvider, item.ID, out error))
					{
						ReportError(error);
						return;
					}

					string errorMessage;
					if (!assetProvider.ValidateFiledUniquness(item, out errorMessage))
					{
						ReportError(errorMessage);
						return;
					}

					if (item.IsNew)
					{
						item.MarkModification(AssetModificationType.Created);
					}

					item.MarkModification(AssetModificationType.AssociationOwner);
					item.MarkOperationType(AssetOperationType.AssociateAssetToLocation);

					// Cached data is cleared after the modification marks and before the asset is
					// persisted.
					item.ClearCachedData();

					if (updateAsset)
					{
						error = assetProvider.AddOrUpdate(item, commitChanges, commitChanges ? MvxBaseGeoLocationWatcher.LastGeoLocation : null);
					}
					if (string.IsNullOrEmpty(error))
					{
						// The secondary association is tried only after the main save returned no
						// error.
						if (assetEditProvider.TryToAssignSeccondaryAssociation(item, out error))
						{
							var originalAsset = OriginalAsset;
							if (useOriginalAsset && originalAsset != null)
							{
								item.CopyTo(originalAsset);
							}

							var refreshParentViewModel = true;
							// A new asset opened from an AssociationsViewModel closes without
							// animation and then selects the new item there. Other parents are
							// refreshed with the offline item, or the saved asset when that is
							// null, and the generic success message then closes with animation.
							if (Bag != null && Bag.RefreshableViewModel != null && originalAsset != null)
							{
								var associationsViewModel = Bag.RefreshableViewModel as AssociationsViewModel;
								if (originalAsset.IsNew && associationsViewModel != null)
								{
									refreshParentViewModel = false;
									ReportInfo
									(
										Resources.OperationWasSuccessfullyCommited,
										() =>
										{
											Close(false);
											associationsViewModel.DoSelectItemCommand(new AssociationItemViewModel(originalAsset.LocationID, associationsViewModel, originalAsset), true);
										}
									);
								}
								else
								{
									Bag.RefreshableViewModel.Refresh(originalAsset.IsNew, Bag.OfflineInventoryItemViewModel ?? (object)item);
								}
							}

							if (refreshParentViewModel)
							{
								ReportInfo(Resources.OperationWasSuccessfullyCommited, () => Close(true));
							}
						}
						else
						{
							ReportError(error);
						}
					}
					else
					{
						ReportError(error);
					}
				}
			});
		}

		private void Initialize(Asset item)
		{
			// A null asset reports that no items were found and leaves the provider uninitialised.
			if (item == null)
			{
				ReportError(Resources.NoItemsWereFound);
				return;
			}

			using (new LongMethodUserFeedback(this))
			{
				assetEditProvider.Initialize(item);
			}
		}

		public void CleanSecondaryTags(IEnumerable<AssetTag> removedTags)
		{
			AssetEditProvider.CleanSecondaryTags(removedTags);
		}
	}
}
