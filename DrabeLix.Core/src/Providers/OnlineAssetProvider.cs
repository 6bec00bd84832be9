/*
 * Runs asset operations against the remote service client and makes each callback call blocking. A
 * ManualResetEvent is created, the callback stores its results in captured locals and sets the
 * event, and the caller waits on it before reading them. WaitOne has no timeout, so each method
 * returns only after the callback has run. After a successful save, the add-or-update methods copy
 * the result into the local asset cache and take the server's ID for the asset, matched by GuidID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Client.Managers;
using DrabeLix.Common.Entities.Assets.Data;
using System.Threading;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Exceptions;
using DrabeLix.Common.Entities.Assets;
using Cirrious.MvvmCross.Plugins.Location;
using DrabeLix.Common.Entities;

namespace DrabeLix.Core.Providers
{
	public class OnlineAssetProvider: IAssetProvider, IOnlineProvider
	{
		// asset manager

		private readonly DrabeLix.Client.Managers.AssetsManager assetsManager = DrabeLix.Client.AppServiceInfo.Instance.AssetCenterClient.AssetsManager;

		// interfaces

		public DrabeLix.Common.Entities.Assets.Asset GetAsset(int id, out string message)
		{ 
			// A null response yields a null asset and the ApplicationError message. A response
			// without an asset yields a null asset and the response's message.
			DrabeLix.Common.Entities.Assets.Asset asset = null;

			var assetRequest = new DrabeLix.Common.Entities.CompactAssetRequest
			{
				Id = id
			};

			var waitHandle = new ManualResetEvent(false);
			string msg = null;

			this.assetsManager.GetAsset(assetRequest, assetResult =>
				{
					if (assetResult != null)
					{
						if (assetResult.Asset != null)
							asset = DrabeLix.Common.Converters.AssetConverter.ToAsset(assetResult.Asset);

						msg = assetResult.Message;
					}
					else msg = Resources.ApplicationError;

					waitHandle.Set();
				});

			waitHandle.WaitOne();
			message = msg;

			return asset;
		}

		/// <summary>
		/// Returns a message, not a flag: either the server's message, ApplicationError for a null
		/// response, or an exception's message. On success an existing asset is updated locally,
		/// then its ID is replaced by the server's ID for the same GuidID, if the response has one.
		/// </summary>
		public string AddOrUpdate(DrabeLix.Common.Entities.Assets.Asset asset, bool commitChanges, MvxGeoLocation geoLocation = null, bool checkIfExist = false)
		{
			string message;

			try
			{
				var assetManager = new DrabeLix.Common.Managers.AssetsManager (DrabeLix.Client.AppServiceInfo.Instance.AssetCenterClient.Capabilities);

				var assoc = new AssociateAndInventoryAssetRequest
				{
					Items = new List<IncomingCompactAsset> { DrabeLix.Common.Converters.AssetConverter.ToCompactAsset (asset) }
				};

				var waitHandle = new ManualResetEvent (false);
				bool success = false;
				AssociationResult result = null;
				string msg = null;

				if (geoLocation != null)
					assoc.GeoLocations = new List<GeoLocationPoint> { geoLocation == null ? null : geoLocation.Point () };

				this.assetsManager.AssociateAndInventoryAsset (assoc, r => 
				{
					if (r != null)
					{
						success = r.Success;
						msg = r.Message;

						result = r;
					}
					else msg = DrabeLix.Core.Resources.ApplicationError;

					waitHandle.Set();
				});

				waitHandle.WaitOne ();

				message = msg;

				if (success)
				{
					if(asset.IsNew == false)
						assetManager.Update(asset);	//update local at first

					var assetId = result?.AssetIDs.FirstOrDefault (item => item.GuidID == asset.GuidID);

					if (assetId != null)
					{
						//bind server side identifier
						asset.ID = assetId.ID;
					}
				}
			}
			catch(Exception ex)
			{
				message = ex.Message;
			}

			return message;
		}

		/// <summary>
		/// When inventoryAsset is set, the asset's old location is kept. The current user, the new
		/// location, the UTC time and an operation mark are then put on the asset before the
		/// request is built, so the server receives the inventory change. Without it, oldLocation
		/// equals locationId, so only one location is recalculated later.
		/// </summary>
		public string AddOrUpdateAndInventory(DrabeLix.Common.Entities.Assets.Asset asset, bool commitChanges, MvxGeoLocation geoLocation, 
		                                      bool inventoryAsset, int locationId, bool checkIfExist = false)
		{
			string message;

			try
			{
				var assetManager = new DrabeLix.Common.Managers.AssetsManager (DrabeLix.Client.AppServiceInfo.Instance.AssetCenterClient?.Capabilities);

				var inventDate = DateTime.UtcNow;
				var oldLocation = locationId;

				if (inventoryAsset)
				{
					oldLocation = asset.LocationID;

					asset.UserID = DrabeLix.Client.AppServiceInfo.Instance.User.ID;
					asset.LocationID = locationId;
					asset.InventoryTime = inventDate;
					asset.MarkModification(AssetModificationType.Operation);
				}

				var assoc = new AssociateAndInventoryAssetRequest
				{
					Items = new List<IncomingCompactAsset> { DrabeLix.Common.Converters.AssetConverter.ToCompactAsset (asset) }
				};

				var waitHandle = new ManualResetEvent(false);
				bool success = false;
				AssociationResult result = null;
				string msg = null;

				if (geoLocation != null)
					assoc.GeoLocations = new List<GeoLocationPoint> { geoLocation == null ? null : geoLocation.Point () };

				this.assetsManager.AssociateAndInventoryAsset(assoc, r => 
				{
					if (r != null)
					{
						success = r.Success;
						msg = r.Message;

						result = r;
					}
					else msg = Resources.ApplicationError;

					waitHandle.Set();
				});

				waitHandle.WaitOne();

				message = msg;

				if (success)
				{
					// A new asset has its modification state and operation list cleared before it
					// is cached locally, since the server has just accepted those changes.
					// Inventory is committed when either commitChanges or inventoryAsset is set.
					if(asset.IsNew)
					{
						//binding with local cached assets

						asset.ResetModificationState ();
						asset.ResetOperationList ();

						assetManager.Add (asset, commitChanges, false);
						assetManager.UpdateSysColumns (asset);
						assetManager.UpdateSensorsValue (asset);
						assetManager.UpdateGeoLocation (asset, geoLocation == null ? null : geoLocation.Point ());

						if (commitChanges || inventoryAsset)
							assetManager.CommitInventory (asset.UserID, true);
					}
					else if(success && assetManager.Exist (asset.GuidID))
					{
						//binding with local cached assets

						asset.ResetModificationState ();
						asset.ResetOperationList ();

						//get server side id
						asset.ID = assetManager.GetAssetIdByGuid (asset.GuidID);

						assetManager.UpdateSensorsValue (asset);
						assetManager.UpdateSysColumns (asset);

						if (inventoryAsset)
						{
							assetManager.CommitInventory (DrabeLix.Client.AppServiceInfo.Instance.User.ID, true);
						}

						assetManager.Update (asset);
						assetManager.UpdateGeoLocation (asset, geoLocation == null ? null : geoLocation.Point ());
					}

					var assetId = result?.AssetIDs.FirstOrDefault (item => item.GuidID == asset.GuidID);
					if (assetId != null)
						asset.ID = assetId.ID;

					// Moving an asset from location 5 to 8 recalculates the unassociated counts of
					// location 5 here, then location 8 below.
					if (oldLocation != locationId)
					{
						//recalculate old location
						assetManager.CalculateUnassociatedAssetsForLocation (oldLocation);
					}

					//recalculate location
					assetManager.CalculateUnassociatedAssetsForLocation (locationId);
				}
			}
			catch (Exception ex)
			{	
				message = ex.Message;
			}

			return message;
		}

		/// <summary>
		/// Returns the server's Success flag and message. A null response gives false with
		/// ApplicationError.
		/// </summary>
		public bool ValidateAssociation(string upc, string epc, string beaconID, int id,  out string message)
		{
			var assoc = new ValidateAssociationRequest
			{
				Upc = upc, 
				Epc = epc, 
				BeaconID = beaconID,
				Id = id
			};

			var waitHandle = new ManualResetEvent(false);
			bool result = false;
			string msg = null;

			this.assetsManager.ValidateAssociation(assoc, r => 
			{
				if (r != null)
				{
					result = r.Success;
					msg = r.Message;
				}
				else msg = Resources.ApplicationError;

				waitHandle.Set();
			});

			waitHandle.WaitOne();
			message = msg;

			return result;
		}

		/// <summary>
		/// No check is made: the asset always passes, with a null message.
		/// </summary>
		public bool ValidateFiledUniquness (DrabeLix.Common.Entities.Assets.Asset asset, out string uniqunessMessage)
		{
			uniqunessMessage = null;

			return true;
		}
	}
}
