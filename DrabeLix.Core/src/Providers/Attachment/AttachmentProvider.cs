/*
 * Decides whether pictures may be taken or viewed and drives attaching an image. AttachImage stops
 * when the asset's location is read-only; otherwise it offers one action per image quality,
 * labelled with its size, plus Cancel. A chosen quality goes to StoreImage, which uploads on a
 * background task when the server answers a connection test, and otherwise stores a compressed
 * copy locally if offline mode is supported. Both paths go through
 * UploadAttachementHandler.Instance, which a subclass must assign before any image is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Plugins.File;
using DrabeLix.Client;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Core.Providers.Attachment
{
	/// <summary>
	/// AttachmentProvider for asset and location.
	/// </summary>
	public class AttachmentProvider : IMvxServiceConsumer<IErrorReporter>,
		IMvxServiceConsumer<IMvxSimpleFileStoreService>
	{
		/// <summary>
		/// Gets the flag indicating that application can manage attachments.
	    /// </summary>
		public static bool CanManageAttachments => SupportsOfflineMode || AppServiceInfo.Instance.VatServerAvaliabe();

		/// <summary>
		/// Gets the flag indicating that DrabeLix server is available.
		/// </summary>
		public static bool VatServerAvaliable => AppServiceInfo.Instance.VatServerAvaliabe();

		/// <summary>
		/// Gets the flag indicating that application can work offline.
		/// </summary>
		public static bool SupportsOfflineMode
		{
			// True only when the client reports the "DrabeLix.SaveUserSettings.v1.0" capability;
			// null capabilities give false.
			get
			{
				var caapabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;
				return caapabilities != null && caapabilities.Contains("DrabeLix.SaveUserSettings.v1.0");
			}
		}

		/// <summary>
		/// A new asset qualifies only with offline support. After that the cached
		/// AllowedAttachImagesToAsset flag decides, and it defaults to true when there is no cached
		/// info. CanViewPictures applies the same rule.
		/// </summary>
		public static bool CanTakePicture(Asset asset)
		{
			if (asset != null && (!asset.IsNew || SupportsOfflineMode))
			{
				return AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo?.AllowedAttachImagesToAsset ?? true;
			}

			return false;
		}

		public static bool CanViewPictures(Asset asset)
		{
			if (asset != null && (!asset.IsNew || SupportsOfflineMode))
			{
				return AppServiceInfo.Instance.AssetCenterClient.CachedDynamicAssetInfo?.AllowedAttachImagesToAsset ?? true;
			}

			return false;
		}

		public void AttachImage(AttachmentParameters parameters)
		{
			var assetManager = new AssetsManager();
			// When no asset is found for the GUID, the location check is skipped and the options
			// are still offered.
			var asset = assetManager.Get(parameters.AssetGuidId);

			if (asset != null)
			{
				var location = LocationProviderFactory.GetLocationWithAssetFieldPermissions(false, asset.PrevLocationID);
				// A read-only location gets a dialog with only an OK button, and no options are
				// offered. Any exception from showing the dialog is swallowed, and the method
				// still returns.
				if (location?.ReadOnly == true)
				{
					try
					{
						this.GetService<IErrorReporter>()
							.ShowDialog(
								string.Format(Resources.ManageAttachmentsIsNotAllowedForLocation, location.CompactTitle),
								() => { },
								Resources.Ok, null, null, null, null);
					}
					catch (Exception)
					{
					}

					return;
				}
			}

			var fileStore = this.GetService<IMvxSimpleFileStoreService>();

			// Maps each available quality to its file size in bytes; each entry becomes one
			// action-sheet label.
			Dictionary<ImageQuality, int> options = fileStore.GetImageSizes(parameters.FilePath);

			var actions = new Dictionary<string, Action>();

			foreach (var option in options)
			{
				var quality = option.Key;

				// The label joins the quality name with its formatted size; a repeated label
				// overwrites the earlier entry.
				actions[$"{quality} ({fileStore.ToFileSizeString(option.Value)})"]
					= () => StoreImage(parameters, quality);
			}

			// Cancel comes last and does nothing. Add throws if a quality label already equals the
			// Cancel text.
			actions.Add(Resources.Cancel, () => { });

			this.GetService<IErrorReporter>()
				.ShowActionSheet(string.Format(Resources.DoYouWantToUploadThisFile, System.IO.Path.GetFileName(parameters.FilePath)), actions);
		}

		private void StoreImage(AttachmentParameters parameters, ImageQuality imageQuality)
		{
			// The online path needs a reachable server, a positive AssetId and a saved asset. In
			// the callback, a response uploads, with a local fallback on error when offline mode
			// exists. No response stores offline if supported, or else does nothing.
			if (VatServerAvaliable && parameters.AssetId > 0 && !parameters.IsNew)
			{
				AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.TestConnection(responce =>
				{
					if (responce != null)
						PerformUploadOnline(parameters, imageQuality, SupportsOfflineMode);
					else if (SupportsOfflineMode)
						StoreImageOffline(parameters, imageQuality);
				});
			}
			else if (SupportsOfflineMode)
			{
				StoreImageOffline(parameters, imageQuality);
			}
		}

		private void PerformUploadOnline(AttachmentParameters parameters, ImageQuality imageQuality, bool saveLocalIfError)
		{
			// The upload runs on the thread pool, and this method returns without waiting for it.
			Task.Run(() => UploadAttachementHandler.Instance.BeginUploadImage(parameters, imageQuality, saveLocalIfError));
		}

		private void StoreImageOffline(AttachmentParameters parameters, ImageQuality imageQuality)
		{
			UploadAttachementHandler.Instance.StoreImageOffline(parameters, imageQuality);
		}
	}

	public abstract class UploadAttachementHandler
	{
		/// <summary>
		/// Null until a subclass assigns it; the provider calls through it without a check.
		/// </summary>
		public static UploadAttachementHandler Instance { get; protected set; }

		protected UploadAttachementHandler()
		{
		}

		public abstract void BeginUploadImage(AttachmentParameters parameters, ImageQuality quality,
			bool saveLocalIfError);

		/// <summary>
		/// Shared by all subclasses; each call creates a fresh OfflineAttachementsProvider.
		/// </summary>
		public void StoreImageOffline(AttachmentParameters parameters, ImageQuality imageQuality)
		{
			new OfflineAttachementsProvider().StoreImageLocally(parameters, imageQuality);
		}
	}
}
