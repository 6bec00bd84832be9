/*
 * Shows the attachments of one asset, which arrives through the bag with an online flag, and lets
 * the user open, remove or add pictures. Loading is handed to the nested provider on a thread-pool
 * worker. It fills ListViewAttachments with locally stored images and, when the server is
 * reachable, replaces them with the server's list. Removals ask for confirmation, send a
 * CompactRemoveAttachmentsRequest through AssetsManager, delete local files and reload. Their
 * callbacks stop progress and report errors unless offline mode is supported. New pictures come
 * from the camera or gallery and are handed to AttachmentsViewModel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Plugins.WebBrowser;
using DrabeLix.Client;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Attachments;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Providers.Attachment;
using DrabeLix.Core.Utils;
using DrabeLix.Plugins.Camera;
using Cirrious.MvvmCross.ExtensionMethods;
using DrabeLix.Common.Entities.Settings;
using AttachmentProvider = DrabeLix.Core.Providers.Attachment.AttachmentProvider;

namespace DrabeLix.Core.ViewModels
{
	/// <summary>
	/// Command handlers and callbacks read Asset directly, so Bag.Asset must be set before any
	/// removal or camera result runs.
	/// </summary>
	public class AttachmentsListViewModel : BaseBagViewModel<AttachmentsListViewModel.ViewModelBag>
	{
		public class ViewModelBag : IViewModelBag
		{
			public Asset Asset { get; set; }

			public bool OnlineMode { get; set; }
		}

		public const string SelectedItemProperyName = "SelectedItem";

		private readonly AssociatedAttachmentManager attachmentManager = new AssociatedAttachmentManager();

		private List<AttachmentItemViewModel> listViewAttachments;

		private AttachmentItemViewModel selectedItem;

		private AttachmentsListViewModelProvider attachmentsListViewModelProvider;

		private Location assetLocation;

		/// <summary>
		/// The Take Picture drawer entry is enabled only while the cached dynamic asset info allows
		/// attaching images. Missing info counts as not allowed.
		/// </summary>
		public AttachmentsListViewModel()
		{
			attachmentsListViewModelProvider = new AttachmentsListViewModelProvider(this);

			LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.TakePicture,
														new Action(OpenCamera),
														() => { return AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo?.AllowedAttachImagesToAsset ?? false; },
														"UploadLight.png",
														false));
		}

		public Asset Asset
		{
			get { return Bag?.Asset; }
		}

		/// <summary>
		/// Loaded lazily from Bag.OnlineMode and the asset's PrevLocationID. A null result is
		/// retried on the next read, while a non-null one is kept for the life of the view model.
		/// </summary>
		public Location AssetLocation
		{
			get
			{
				var asset = Asset;
				if (assetLocation == null && asset != null)
				{
					assetLocation = LocationProviderFactory.GetLocationWithAssetFieldPermissions(Bag.OnlineMode, asset.PrevLocationID);
				}

				return assetLocation;
			}
		}

		/// <summary>
		/// Returns an empty string until both the cached dynamic asset info and the asset are
		/// present.
		/// </summary>
		public string AssetName
		{
			get
			{
				if (AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo != null
					&& Asset != null)
				{
					return DisplayTextProvider.GetDisplayText(Asset, AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo);
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Setting a selection re-raises CanRemoveAttachments, because that flag depends on
		/// SelectedItem.
		/// </summary>
		public AttachmentItemViewModel SelectedItem
		{
			get { return selectedItem; }

			set
			{
				selectedItem = value;

				RaisePropertyChanged(() => CanRemoveAttachments);
				RaisePropertyChanged(SelectedItemProperyName);
			}
		}

		/// <summary>
		/// True only when the list has at least one item, the asset's location is not read-only and
		/// image attachment is allowed. An unknown location counts as writable. A null list gives
		/// false, because null &gt; 0 evaluates to false.
		/// </summary>
		public bool CanRemoveAllAttachments
		{
			get
			{
				if (ListViewAttachments?.Count > 0)
				{
					var location = AssetLocation;
					if (!(location?.ReadOnly ?? false))
					{
						return AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo?.AllowedAttachImagesToAsset ?? false;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Same rule as CanRemoveAllAttachments, but it requires a selected item instead of a
		/// non-empty list.
		/// </summary>
		public bool CanRemoveAttachments
		{
			get
			{
				if (SelectedItem != null)
				{
					var location = AssetLocation;
					if (!(location?.ReadOnly ?? false))
					{
						return AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo?.AllowedAttachImagesToAsset ?? false;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Replacing the list also re-raises CanRemoveAllAttachments, which depends on its count.
		/// </summary>
		public List<AttachmentItemViewModel> ListViewAttachments
		{
			get { return listViewAttachments; }

			set
			{
				listViewAttachments = value;
				RaisePropertyChanged(() => ListViewAttachments);
				RaisePropertyChanged(() => CanRemoveAllAttachments);
			}
		}

		/// <summary>
		/// Each read returns a new relay command that takes the tapped item as its argument.
		/// </summary>
		public object SelectItemCommand
		{
			get { return new MvxRelayCommand<AttachmentItemViewModel>(DoSelectItemCommand); }
		}

		public object DeleteItemCommand
		{
			get { return new MvxRelayCommand<AttachmentItemViewModel>(DoDeleteItemCommand); }
		}

		public object DeleteAllItemsCommand
		{
			get { return new MvxRelayCommand<AttachmentItemViewModel>(DoDeleteAllItemsCommand); }
		}

		private void DoDeleteAllItemsCommand(AttachmentItemViewModel item)
		{
			// On tap event of remove all command
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.RemoveAllAttachments);

			// All removal work runs in the Yes callback; the No callback only records the choice.
			ShowDialog("Do you want to remove all attachments?",
					   () =>
					   {
						   GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.Yes);

						   // Show some progress
						   StartProgress();

						   // Prepare request for removing all attachments
						   var compactRemoveAttachmentsRequest = new CompactRemoveAttachmentsRequest()
						   {
							   AssetId = Asset.IsNew ? -1 : Asset.ID,
						   };

						   // List of all associations (all file names and ids) for current asset
						   var associations = attachmentManager.GetAllAssociations(Asset.GuidID);

						   // For a new asset the request lists the ids of all its associated attachments
						   if (Asset.IsNew)
						   {
							   // The associations are read before RemoveAttachments deletes the
							   // files, so their ids are still available here. For an existing
							   // asset AttachmentIds stays unset and the request carries only the
							   // asset's server ID.
							   compactRemoveAttachmentsRequest.AttachmentIds = associations.Select(attachment => attachment.AttachmentId)
																						   .ToArray();
						   }

						   // Remove all files connected to associations
						   attachmentsListViewModelProvider.RemoveAttachments(associations);

						   // Remove attachments with AssetsManager
						   AppServiceInfo.Instance.AssetCenterClient.AssetsManager.RemoveAttachments(compactRemoveAttachmentsRequest, RemoveAllAttachmentsResult);
					   },
					   "Yes",
					   () => { GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.No); },
					   "No",
					   null,
					   null);
		}

		public void DoDeleteItemCommand(AttachmentItemViewModel item)
		{
			// On tap event of remove command
			GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.RemoveAttachment);

			ShowDialog("Do you want to remove attachment?",
					   () =>
					   {
						   // A new asset is sent with AssetId -1, with the single attachment id
						   // identifying what to remove.
						   GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.Yes);

						   // Prepare request for removing attachment
						   var compactRemoveAttachmentsRequest = new CompactRemoveAttachmentsRequest
						   {
							   AssetId = Asset.IsNew ? -1 : Asset.ID,
							   AttachmentIds = new[] { item.AttachmentId }
						   };

						   // Request for removing attachment
						   AppServiceInfo.Instance.AssetCenterClient.AssetsManager.RemoveAttachments(
							   compactRemoveAttachmentsRequest, result => RemoveAttachmentResult(result, item.AttachmentId));

						   // Remove file on the file system and local storage that have association with this asset
						   attachmentsListViewModelProvider.RemoveAttachments(new[]
						   {
							   new AssociatedAttachmentManager.AttachmentAssociation()
							   {
								   // The association is built from the item's own fields, so
								   // removing a single file needs no stored lookup.
								   AssetGuidId = Asset.GuidID,
								   AttachmentId = item.AttachmentId,
								   AttachmentName = item.AttachmentName,
							   }
						   });

						   // Refresh list
						   DataBind();
					   },
					   "Yes",
					   () => { GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.No); },
					   "No",
					   null,
					   null);
		}

		/// <summary>
		/// A new asset's stored associations are dropped only after the server reports success. On
		/// failure they remain and the list is not reloaded.
		/// </summary>
		private void RemoveAllAttachmentsResult(CompactRemoveAttachmentsResult result)
		{
			StopProgress();

			if (result != null && result.Success)
			{
				// For a new asset remove all its stored associations
				if (Asset.IsNew)
				{
					attachmentManager.RemoveAllForAsset(Asset.GuidID);
				}

				DataBind();
			}
			else
			{
				// If in offline mode there is no need to show any error message
				if (!AttachmentProvider.SupportsOfflineMode)
				{
					var errorMessage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
					ReportError(errorMessage);
				}
			}
		}

		/// <summary>
		/// Same flow as RemoveAllAttachmentsResult, but only the stored association for
		/// attachmentId is removed.
		/// </summary>
		private void RemoveAttachmentResult(CompactRemoveAttachmentsResult result, int attachmentId)
		{
			StopProgress();
			if (result != null && result.Success)
			{
				// For a new asset remove the stored association of this attachment
				if (Asset.IsNew)
				{
					attachmentManager.RemoveAttachmentForAsset(Asset.GuidID, attachmentId);
				}

				DataBind();
			}
			else
			{
				// If in offline mode there is no need to show any error message
				if (!AttachmentProvider.SupportsOfflineMode)
				{
					var errorMessage = result == null ? "The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
					ReportError(errorMessage);
				}
			}
		}

		/// <summary>
		/// A null item reports an error instead of navigating. Server items pass an empty file path
		/// and local items pass AttachmentId -1.
		/// </summary>
		public void DoSelectItemCommand(AttachmentItemViewModel item)
		{
			// From list item click, select event
			GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GaResources.ListItemSelect);

			if (item != null)
			{
				RequestNavigate<DisplayAttachedImageViewModel>(
					new DisplayAttachedImageViewModel.ViewModelBag()
					{
						AttachmentID = item.AttachmentId,
						FileName = item.AttachmentName,
						FilePath = item.AttachmentFilePath
					});
			}
			else
			{
				ReportError("Attachment is not selected.");
			}
		}

		/// <summary>
		/// The provider runs on a thread-pool worker, so the list reset and reload happen off the
		/// calling thread.
		/// </summary>
		public void DataBind()
		{
			ThreadPool.QueueUserWorkItem((w) =>
			{
				attachmentsListViewModelProvider.DataBind();
			});
		}

		/// <summary>
		/// The camera is offered only when attachments can be managed. A caller-set
		/// OpenCameraResultHandler takes precedence over the default OpenCameraResult.
		/// </summary>
		public void OpenCamera()
		{
			if (AttachmentProvider.CanManageAttachments)
			{
				// From OpenCamera menu item click
				GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.TakePicture);

				OpenCamera(OpenCameraResultHandler ?? OpenCameraResult);
			}
			else
			{
				ReportError(Resources.CannotConnectToServer);
			}
		}

		/// <summary>
		/// The lambdas read CameraOpening and CameraClosed when the controller fires, so handlers
		/// assigned later are still reached. Cancel does nothing and leaves the handler set on the
		/// controller.
		/// </summary>
		public void OpenCamera(Action<string, bool, bool> handler)
		{
			var cameraController = this.GetService<ICameraController>();
			cameraController.CameraResultHandler = handler;

			cameraController.CameraOpening = () => CameraOpening?.Invoke();
			cameraController.CameraClosed = () => CameraClosed?.Invoke();

			ShowDialog(
				"Please select image source",
				() => cameraController.OpenCamera(View),
				"From Camera",
				() => cameraController.OpenGalery(View),
				"From Gallery",
				() => { },
				"Cancel");
		}

		public Action<string, bool, bool> OpenCameraResultHandler { get; set; }

		/// <summary>
		/// On success, data becomes the image Path for AttachmentsViewModel, whose completion
		/// action reloads this list. fromGalery is forwarded unchanged.
		/// </summary>
		public void OpenCameraResult(string data, bool success, bool fromGalery)
		{
			if (success)
			{
				RequestNavigate<AttachmentsViewModel>(
					new AttachmentsViewModel.ViewModelBag()
					{
						AssetId = Asset.ID,
						AssetGuidId = Asset.GuidID,
						Path = data,
						AssetName = AssetName,
						IsNew = Asset.IsNew,
						UploadCompletedAction = () => DataBind(),
						ImageFromGalery = fromGalery
					});
			}
			else
			{
				ReportError("Unable to take picture.");
			}
		}

		/// <summary>
		/// Holds the local OfflineAttachementsProvider and writes every load result back into the
		/// view model's ListViewAttachments.
		/// </summary>
		public class AttachmentsListViewModelProvider
		{
			private readonly AttachmentsListViewModel viewModel;
			private readonly OfflineAttachementsProvider attachmentProvider;

			public AttachmentsListViewModelProvider(AttachmentsListViewModel viewModel)
			{
				this.viewModel = viewModel;
				attachmentProvider = new OfflineAttachementsProvider();
			}

			/// <summary>
			/// The list is first reset to empty, then local images may replace it. A later
			/// successful server reply replaces it again rather than merging: two local images and
			/// three server attachments end as three items.
			/// </summary>
			public void DataBind()
			{
				viewModel.ListViewAttachments = new List<AttachmentItemViewModel>();
				if (AttachmentProvider.SupportsOfflineMode)
				{
					LoadOfflinePictures();
				}
				if (AttachmentProvider.CanTakePicture(viewModel.Asset) && AttachmentProvider.VatServerAvaliable)
				{
					LoadOnlinePictures();
				}
			}

			/// <summary>
			/// Local items get AttachmentId -1 and a name taken from the stored path's file name. A
			/// null path list leaves the empty list in place.
			/// </summary>
			private void LoadOfflinePictures()
			{
				var attachmentPaths = attachmentProvider.GetImagesForAsset(viewModel.Asset);
				if (attachmentPaths != null)
				{
					var idList = new List<AttachmentItemViewModel>();

					idList.AddRange(attachmentPaths.Select(attachment => new AttachmentItemViewModel(viewModel, -1, Path.GetFileName(attachment), attachment)).ToList());
					viewModel.ListViewAttachments = new List<AttachmentItemViewModel>(idList);
				}
			}

			/// <summary>
			/// The request is asynchronous, so progress stays on until Result runs.
			/// </summary>
			private void LoadOnlinePictures()
			{
				viewModel.StartProgress();

				var assetAttachmentsRequest = new CompactAssetAttachmentsRequest
				{
					AssetId = viewModel.Asset.ID,
				};

				AppServiceInfo.Instance.AssetCenterClient.AssetsManager.GetListOfAssetAttachmets(assetAttachmentsRequest, Result);
			}

			/// <summary>
			/// Server items get an empty file path. On failure the list already shown is kept.
			/// </summary>
			private void Result(CompactAssetAttachmentsResult result)
			{
				viewModel.StopProgress();
				if (result != null && result.Success)
				{
					var idList = new List<AttachmentItemViewModel>();
					idList.AddRange(result.Attachments.Select(attachment => new AttachmentItemViewModel(viewModel, attachment.ID, attachment.Name, string.Empty)).ToList());
					viewModel.ListViewAttachments = new List<AttachmentItemViewModel>(idList);
				}
				else
				{
					if (!AttachmentProvider.SupportsOfflineMode)
					{
						var errorMessage = result == null ?
							"The server returned an unexpected error. Please try again. If the problem persists please contact support." : result.Message;
						viewModel.ReportError(errorMessage);
					}
				}
			}

			/// <summary>
			/// Deletes local files only; server records and stored associations are handled by the
			/// callers.
			/// </summary>
			public void RemoveAttachments(IEnumerable<AssociatedAttachmentManager.AttachmentAssociation> request)
			{
				attachmentProvider.RemoveFiles(request);
			}
		}
	}
}
