/*
 * Keeps compressed image copies in the file store's environment folder, listing and deleting them
 * by name. The name joins "attch_", the customer, the user ID, the asset GUID, the asset id and a
 * fresh GUID with "___", so searches can filter by user or by asset. StoreImageLocally writes a
 * copy, runs the completion callback and may delete the source file. The GetImages methods find
 * copies by wildcard, and RemoveFiles deletes them.
 */
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Plugins.File;
using DrabeLix.Common;
using DrabeLix.Common.Log;
using DrabeLix.Client;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Core.Interfaces;
using static DrabeLix.Common.Managers.AssociatedAttachmentManager;

namespace DrabeLix.Core.Providers.Attachment
{
	public class OfflineAttachementsProvider :
		IMvxServiceConsumer<IMvxSimpleFileStoreService>,
		IMvxServiceConsumer<IErrorReporter>
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(OfflineAttachementsProvider));

		private const string Sepparator = "___";
		private const string Prefix = "attch_";

		public void StoreImageLocally(AttachmentParameters parameters, ImageQuality imageQuality)
		{
			// Records whether CompressImage returned, so catch and finally can tell a compression
			// failure from a later one in CompletedHandler.
			bool compressed = false;
			try
			{
				var id = Guid.NewGuid();

				// Example: customer C, user 7, asset GUID G, id 12 and new GUID N give
				// attch____C___7___G___12___N, with four underscores after "attch" because Prefix
				// ends in one.
				string newFileName =
					$"{Prefix}{Sepparator}{AppServiceInfo.Instance.Customer}{Sepparator}{AppServiceInfo.Instance.User.ID}{Sepparator}{parameters.AssetGuidId}{Sepparator}{parameters.AssetId}{Sepparator}{id}";

				this.GetService<IMvxSimpleFileStoreService>()
					.CompressImage(
						parameters.FilePath,
						newFileName,
						this.GetService<IMvxSimpleFileStoreService>().EnvironmentFolderPath,
						imageQuality);
				compressed = true;

				// Runs only after a successful compression. If it throws, the error is logged but
				// not shown, because compressed is already true.
				parameters.CompletedHandler?.Invoke();
			}
			catch (Exception ex)
			{
				Log.Error("Unable to attach image.", ex);
				// A failed compress is reported, and the original file is kept for another try.
				if (!compressed)
					this.GetService<IErrorReporter>().ReportError(string.Format("Unable to attach image. {0}", ex.Message), null);
			}
			finally
			{
				// Also runs after a failing CompletedHandler, so the source is deleted once a
				// compressed copy exists.
				if (parameters.RemoveOriginalFile && compressed)
				{
					RemoveFile(parameters.FilePath);
				}
			}
		}

		/// <summary>
		/// Matches every stored copy for the current customer and user, across all assets.
		/// </summary>
		public IEnumerable<string> GetImages()
		{
			var searchString =
				$"{Prefix}{Sepparator}{AppServiceInfo.Instance.Customer}{Sepparator}{AppServiceInfo.Instance.User.ID}{Sepparator}*";

			return this.GetService<IMvxSimpleFileStoreService>()
				.FindFiles(this.GetService<IMvxSimpleFileStoreService>().EnvironmentFolderPath, searchString);
		}

		/// <summary>
		/// Adds the asset GUID to the pattern to narrow the match to one asset; a null asset throws
		/// here.
		/// </summary>
		public IEnumerable<string> GetImagesForAsset(Asset asset)
		{
			var searchString =
				$"{Prefix}{Sepparator}{AppServiceInfo.Instance.Customer}{Sepparator}{AppServiceInfo.Instance.User.ID}{Sepparator}{asset.GuidID}{Sepparator}*";

			return this.GetService<IMvxSimpleFileStoreService>()
				.FindFiles(this.GetService<IMvxSimpleFileStoreService>().EnvironmentFolderPath, searchString);
		}

		/// <summary>
		/// Delete failures are logged and swallowed, so the bulk RemoveFiles overloads carry on
		/// with the remaining files.
		/// </summary>
		private void RemoveFile(string imagePath)
		{
			try
			{
				this.GetService<IMvxSimpleFileStoreService>().DeleteFile(imagePath);
			}
			catch(Exception ex)
			{
				Log.Error("Deleting", ex);
			}
		}

		public void RemoveFiles(IEnumerable<string> files)
		{
			if (files != null)
			{
				foreach (string file in files)
				{
					RemoveFile(file);
				}
			}
		}

		/// <summary>
		/// Deletes by AttachmentName, which is passed to the file store as the path.
		/// </summary>
		public void RemoveFiles(IEnumerable<AttachmentAssociation> files)
		{
			if (files != null)
			{
				foreach (AttachmentAssociation file in files)
				{
					RemoveFile(file.AttachmentName);
				}
			}
		}

		/// <summary>
		/// Reads the file's bytes through the file store service.
		/// </summary>
		public byte[] GetImageBytes(string fileName)
		{
			return this.GetService<IMvxSimpleFileStoreService>().GetImageBytes(fileName);
		}
	}
}
