/*
 * Runs the client side of database replication: it opens a server session, asks the server to
 * build or accept a database, and moves database bytes in batches. It also packs, unpacks, backs
 * up, restores and cleans the local SQLite files. BeginSession stores the session id in a field,
 * and every later server request sends it, so that call has to come first. Batch transfers use
 * direct HTTP handlers on a thread-pool thread when the client lists the updated replication
 * capability, and the older request objects otherwise. Local file work goes through a lazily
 * fetched SQLite connection factory and a new DatabaseManager per call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Client;
using DrabeLix.Client.Seccurity;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Providers.Attachment;
using DrabeLix.Core.Utils;
using DrabeLix.Plugins.RestSharp;

namespace DrabeLix.Core.Synchronization.Managers
{
	public class ReplicationManager : IReplicationService,
		IMvxServiceConsumer<ISQLiteConnectionFactory>,
		IMvxServiceConsumer<IMvxSimpleFileStoreService>,
		IMvxServiceConsumer<IRestFulClientFactory>
	{
		#region Constructors

		public ReplicationManager()
		{
			// The REST client factory is fetched once here, while the SQLite factory is fetched
			// lazily on first use.
			restFulClientFactory = this.GetService<IRestFulClientFactory>();
		}

		#endregion

		#region IReplicationService Members

		public string SessionId
		{
			get
			{
				return sessionId.ToString();
			}
		}

		protected string EnvironmentFolderPath
		{
			get
			{
				return SqliteConnectionFactory.EnvironmentFolderPath;
			}
		}

		protected string CompressedDatabaseFileName
		{
			get
			{
				return DatabaseManager.CompressedDatabaseFileName;
			}
		}

		protected string BackupDatabaseFileName
		{
			get
			{
				return DatabaseManager.BackupDatabaseFileName;
			}
		}

		protected string DataBasePath
		{
			get
			{
				// Path of the main database file; CompressDatabase and DecompressDatabase use the
				// same literal name.
				return this.SqliteConnectionFactory.GetDbPath("vat.sdf");
			}
		}

		protected string CompressedDatabasePath
		{
			get
			{
				return SqliteConnectionFactory.GetDbPath(this.CompressedDatabaseFileName);
			}
		}

		protected ISQLiteConnectionFactory SqliteConnectionFactory
		{
			get
			{
				// Fetched on first access and cached, so later calls reuse the same factory.
				if (this.sqliteConnectionFactory == null)
				{
					this.sqliteConnectionFactory = this.GetService<ISQLiteConnectionFactory>();
				}

				return this.sqliteConnectionFactory;
			}
		}

		public void BeginSession(
			ReplicationMode replicationMode,
			Action<BeginSessionResult> result)
		{
			var beginSessionRequest = new BeginSessionRequest
			{
				Mode = replicationMode
			};

			AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.BeginSession(
				beginSessionRequest,
				r =>
				{
					// A null reply keeps the previous session id but is still handed to the
					// caller, who must check it.
					if (r != null)
					{
						sessionId = r.SessionId;
					}

					result(r);
				});
		}

		public void BeginCreateDatabase(string deviceId, int maxAssetSync, Action<BeginCreateDatabaseResult> result)
		{
			var beginCreateDatabaseRequest = new BeginCreateDatabaseRequest
			{
				DeviceId = deviceId,
				MaxAssetsSync = maxAssetSync,
				SessionId = this.sessionId,
				IncludeLogo = true
			};

			AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.BeginCreateDatabase(
				beginCreateDatabaseRequest,
				result);
		}

		public void UpdateServerDatabase(string deviceId, string deviceInfo, Action<UpdateServerDatabaseResult> result)
		{
			var updateServerDatabaseRequest = new UpdateServerDatabaseRequest {
					DeviceId = deviceId,
					SessionId = this.sessionId,
					DeviceInfo = deviceInfo
				};
			AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.UpdateServerDatabase(
				updateServerDatabaseRequest,
				result);
		}

		public void GetCreateDatabaseStatus(string deviceId, Action<CreateDatabaseStatusResult> result)
		{
			var createDatabaseStatusRequest = new ReplicationRequest
				{
					SessionId = sessionId,
					DeviceId = deviceId
				};

			AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.GetCreateDatabaseStatus(
				createDatabaseStatusRequest,
				result);
		}

		public void GetUpdateServerDatabaseStatus(Action<UpdateServerDatabaseStatusResult> result)
		{
			var updateServerDatabaseStatusRequest = new ReplicationRequest {SessionId = this.sessionId};
			AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.GetUpdateServerDatabaseStatus(
				updateServerDatabaseStatusRequest,
				result);
		}

		public void GetDatabaseInBatch(long length, long offset, Action<GetDatabaseInBatchResult> result)
		{
			var clientCapabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;

			// Capabilities are matched by substring, so any entry containing the marker enables
			// the direct handler path; a null list falls back to the request-object path.
			if (clientCapabilities != null && clientCapabilities.Any(c => c.Contains("DrabeLix.UpdatedReplication.v1.0")))
			{
				// The method returns before the download finishes, and result is called later from
				// the worker or the client's callbacks.
				ThreadPool.QueueUserWorkItem(
					work =>
					{
						try
						{
							GetDatabaseInBatch(
								AppServiceInfo.Instance.VATServerBaseUrl,
								AppServiceInfo.Instance.AssetCenterClient.EncryptedToken,
								sessionId,
								(int)offset,
								(int)length,
								(bytes, arrayLength) => result(
									new GetDatabaseInBatchResult { Success = true, Data = bytes == null ? new List<byte>() : bytes.ToList(), Length = arrayLength }),
								error => result(new GetDatabaseInBatchResult { Success = false, Message = error }));
						}
						catch (Exception ex)
						{
							// Exceptions thrown while starting the request reach the caller as a
							// failed result instead of escaping the worker thread.
							result(new GetDatabaseInBatchResult { Success = false, Message = ex.Message});
						}
					});
			}
			else
			{
				var getDatabaseInBatchRequest = new GetDatabaseInBatchRequest
					{
						SessionId = sessionId,
						Length = length,
						Offset = offset
					};

				AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.GetDatabaseInBatch(
					getDatabaseInBatchRequest,
					result);
			}
		}

		public int ReadCompressedDatabaseInBatch(out byte[] buffer, int offset, int length)
		{
			// Reads a slice of the compressed archive into buffer through the factory and returns
			// the factory's count unchanged.
			return this.SqliteConnectionFactory.ReadDatabase(DatabaseManager.CompressedDatabaseFileName, out buffer, offset, length);
		}

		public void UploadDatabaseInBatch(int length, byte[] data, Action<UploadDatabaseInBatchResult> result)
		{
			var clientCapabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;

			if (clientCapabilities != null && clientCapabilities.Any(c => c.Contains("DrabeLix.UpdatedReplication.v1.0")))
			{
				ThreadPool.QueueUserWorkItem(
					work =>
					{
						try
						{
							UploadDatabaseInBatch(
								AppServiceInfo.Instance.VATServerBaseUrl,
								AppServiceInfo.Instance.AssetCenterClient.EncryptedToken,
								sessionId,
								length,
								data,
								() => result(new UploadDatabaseInBatchResult { Success = true, Length = length }),
								error => result(new UploadDatabaseInBatchResult { Success = false, Message = error }));
						}
						catch (Exception ex)
						{
							result(new UploadDatabaseInBatchResult { Success = false, Message = ex.Message});
						}
					});
			}
			else
			{
				var uploadDatabaseInBatchRequest = new UploadDatabaseInBatchRequest
					{
						SessionId = sessionId,
						Length = length,
						Data = data.ToList()
					};

				AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.UploadDatabaseInBatch(
					uploadDatabaseInBatchRequest,
					result);
			}
		}

		public void BackupDatabase()
		{
			// A new DatabaseManager is created per call, so this class keeps no state between
			// backup and restore.
			new DatabaseManager().BackupDatabase();
		}

		public bool RestoreDatabase(bool removeDbBackup)
		{
			// Returns the manager's result unchanged; both activities that call it ignore the
			// value.
			return new DatabaseManager().RestoreDatabase(removeDbBackup);
		}

		public void VacuumDatabase()
		{
			// Each manager's cleanup runs before the final Vacuum, so the file is compacted after
			// rows are removed. SettingsManager, BleUuidManager and AssetTagsManager take part in
			// incremental changes but are not cleaned here.
			new UsersManager().Clean();
			new LocationsManager().DeleteNotChangedLocations();
			new AssetsManager().ClearNotChangedAssets();
			new UpcEpcAssociationsManager().Clean();
			new AssetsAttributeManager().Clean();
			new AssetsClassManager().Clean();
			new EmployeesManager().Clean();
			new AssetListFieldsManager().Clean();
			new LocationListFieldsManager().Clean();
			new LocationTagsManager().Clean();
			new DatabaseManager().Vacuum();
		}

		public void CompressDatabase()
		{
			var clientCapabilities = AppServiceInfo.Instance.AssetCenterClient.Capabilities;
			// The diagnostic table is dropped unless the client lists the diagnostic capability,
			// and the attachment table unless it lists the attachments view capability; a null
			// list drops both.
			if (clientCapabilities == null || clientCapabilities.Any(c => c.Contains("DrabeLix.DiagnosticInformation.v1.0")) == false)
			{
				new DiagnosticManager().DropTable();
			}

			if (clientCapabilities == null || clientCapabilities.Any(c => c.Contains("DrabeLix.AttachmentsView.v2.0")) == false)
			{
				new AssociatedAttachmentManager().DropTable();
			}

			// The connection is closed before the database file is read into the archive.
			new DatabaseManager().CloseConnection();

			// Without a main database no archive is made, and any earlier archive stays on disk,
			// because its deletion comes after this check.
			if (this.SqliteConnectionFactory.DatabaseExists("vat.sdf") == false)
			{
				return;
			}

			// Removes any previous archive before a new one is written to the same path.
			SqliteConnectionFactory.DeleteDatabaseFile(CompressedDatabaseFileName);

			var archivator = this.GetService<IMvxSimpleFileStoreService>().GetArchivator();

			// The archive holds the main database plus any offline attachment images AddImages
			// appends to this list.
			var files = new List<string> { this.DataBasePath };

			IEnumerable<string> addedImages = null;

			try
			{
				addedImages = AddImages(files);
				archivator.CreateZipArchive(CompressedDatabasePath, files);
			}
			catch
			{
				throw;
			}
			finally
			{
				// Added images are deleted whether or not archiving succeeded; if AddImages itself
				// threw, addedImages is still null and nothing is removed.
				RemoveFiles(addedImages);
			}
		}

		public void DecompressDatabase()
		{
			// The connection is closed before the main file is extracted over the environment
			// folder; without an archive nothing changes and the connection stays closed.
			new DatabaseManager().CloseConnection();

			if (this.SqliteConnectionFactory.DatabaseExists(CompressedDatabaseFileName) == false)
			{
				return;
			}

			this.GetService<IMvxSimpleFileStoreService>()
				.GetArchivator()
				.ExtractFile(CompressedDatabasePath, EnvironmentFolderPath, "vat.sdf");

			// The archive is deleted only after a successful extraction.
			SqliteConnectionFactory.DeleteDatabaseFile(CompressedDatabaseFileName);
		}

		public void DecompressDatabaseWithIncrementalChanges()
		{
			// Unlike DecompressDatabase, this leaves the main connection open and uses the name
			// vat_inc.sdf, deleting any previous copy first.
			if (this.SqliteConnectionFactory.DatabaseExists(CompressedDatabaseFileName) == false)
			{
				return;
			}

			SqliteConnectionFactory.DeleteDatabaseFile("vat_inc.sdf");
			this.GetService<IMvxSimpleFileStoreService>()
				.GetArchivator()
				.ExtractFile(CompressedDatabasePath, EnvironmentFolderPath, "vat_inc.sdf");

			SqliteConnectionFactory.DeleteDatabaseFile(CompressedDatabaseFileName);
		}

		public ISQLiteConnection AttachDatabaseWithIncrementalChanges()
		{
			// Attaches vat_inc.sdf under the alias inc_db and returns the connection that
			// ApplyIncrementalChangesActivity hands to each applier and disposes afterwards.
			return new DatabaseManager().AttachDatabase("vat_inc.sdf", "inc_db");
		}

		public void DeattachDatabaseWithIncrementalChanges(ISQLiteConnection connection)
		{
			// Detaches inc_db first, then deletes vat_inc.sdf, so the incremental file lasts for
			// just one apply pass.
			new DatabaseManager().DeattachDatabase(connection, "inc_db");
			SqliteConnectionFactory.DeleteDatabaseFile("vat_inc.sdf");
		}

		public void GetDatabaseSize(Action<DatabaseSizeResult> result)
		{
			var request = new ReplicationRequest
				{
					SessionId = sessionId
				};
			AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.GetDatabaseSize(
				request,
				result);
		}

		public int GetCompressedDatabaseSize()
		{
			// Size of the local compressed archive as the factory reports it.
			return this.SqliteConnectionFactory.GetDbSize(CompressedDatabaseFileName);
		}

		public void EndReplicationSession(Action<ReplicationResult> result)
		{
			// The local archive is deleted before the server call, so it is gone even if ending
			// the session fails.
			SqliteConnectionFactory.DeleteDatabaseFile(CompressedDatabaseFileName);

			var beginSessionRequest = new ReplicationRequest
				{
					SessionId = sessionId
				};
			AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.EndReplicationSession(
				beginSessionRequest,
				result);
		}

		public void AddSelectedAssetLists(int[] selectedAssetLists, Action<ReplicationResult> result)
		{
			var request = new AddSelectedAssetListsRequest
				{
					AssetListsIDs = selectedAssetLists,
					SessionId = sessionId
				};

			AppServiceInfo.Instance.AssetCenterClient.ReplicationManager.AddSelectedAssetLists(
				request,
				result);
		}

		#endregion

		#region Methods

		private void GetDatabaseInBatch(
			string baseUri,
			string encryptedAuthenticationToken,
			Guid sessionId,
			int offset,
			int length,
			Action<byte[], int> sucess,
			Action<string> error)
		{
			// Token, session id, offset and length go into the query string exactly as formatted,
			// with no encoding step.
			string url = string.Format("{0}/VATServer/handlers/ReplicationDatabaseHandler.ashx?authToken={1}&sessionId={2}&offset={3}&length={4}&application=DrabeLix", baseUri, encryptedAuthenticationToken, sessionId, offset, length);
			restFulClientFactory.GetDatabaseInBatch(
				url,
				offset,
				length,
				()
					=>
					{
						// This callback, handed to the REST client, blocks while the sync
						// connection probe reports unavailable, checking once a second. The event
						// is never set, so each WaitOne is a one-second pause and the loop has no
						// time limit.
						var reset = new System.Threading.ManualResetEvent(false);

						while (SyncConnectionProbe.Instance.Available == false)
						{
							reset.WaitOne(1000);
						}
					},
				Certificates.GetCollection(ConfigurationManager.Instance.ApplicationConfiguration.ClientCertificateKey),
				sucess,
				error);
		}

		private void UploadDatabaseInBatch(
			string baseUri, 
			string encryptedAuthenticationToken, 
			Guid sessionId,
			int length,
			byte[] buffer,
			Action success,
			Action<string> error)
		{
			// Same URL scheme as the download handler, without an offset; the buffer goes as the
			// request body through the factory.
			string url = string.Format("{0}/VATServer/handlers/UploadDatabaseHandler.ashx?authToken={1}&sessionId={2}&length={3}&application=DrabeLix", baseUri, encryptedAuthenticationToken, sessionId, length);
			restFulClientFactory.UploadDatabaseInBatch(
				url,
				length,
				buffer,
				Certificates.GetCollection(ConfigurationManager.Instance.ApplicationConfiguration.ClientCertificateKey),
				success,
				error);
		}

		/// <summary>
		/// Appends offline attachment images to the given list in place and returns just those
		/// images so the caller can delete them later; a null list skips the provider and returns
		/// null.
		/// </summary>
		private IEnumerable<string> AddImages(List<string> files)
		{
			IEnumerable<string> mediaFiles = null;
			if (files != null)
			{
				var provider = new OfflineAttachementsProvider();
				mediaFiles = provider.GetImages();
				if (mediaFiles != null)
				{
					files.AddRange(mediaFiles);
				}
			}

			return mediaFiles;
		}

		private void RemoveFiles(IEnumerable<string> files)
		{
			// Null means AddImages added nothing, so nothing is deleted.
			if (files != null)
			{
				var provider = new OfflineAttachementsProvider();

				provider.RemoveFiles(files);
			}
		}
		
		#endregion

		#region Fields

		/// <summary>
		/// Set only by BeginSession from a non-null reply and sent with every later server request.
		/// </summary>
		private Guid sessionId;
		private ISQLiteConnectionFactory sqliteConnectionFactory;
		private IRestFulClientFactory restFulClientFactory;

		#endregion
	}
}
