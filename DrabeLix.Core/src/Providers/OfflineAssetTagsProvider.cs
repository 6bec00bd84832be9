/*
 * Handles asset tags in the local database. Reads go through the common managers: the tags of an
 * asset, the association for a UPC, EPC or beacon ID, and conflict checks for a new tag. Saving
 * writes each added or deleted tag to AssetTags and also records it in UpdatedAssetTags, with a
 * state byte giving the kind of change. Every SQL helper takes the shared DbLocker and opens its
 * own connection. A save is therefore a series of separate statements, each run under the lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Managers;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Providers
{
	public class OfflineAssetTagsProvider : ManagerBase, IAssetTagsProvider
	{
		public List<AssetTag> GetAssetTags (Guid assetGuidId, int assetId)
		{
			var manager = new AssetTagsManager ();
			return manager.GetItemsByAssetId (assetId, assetGuidId);
		}

		/// <summary>
		/// Codes are tried in a fixed priority: UPC, then EPC, then beacon ID. Each code is trimmed
		/// first, and blank or whitespace-only codes are skipped. The first match wins. For
		/// example, if UPC "123 " has no association but EPC "E1" has one, the EPC's association is
		/// returned. The result is null when nothing matches.
		/// </summary>
		public UpcEpcAssociation GetUpcEpcAssociation(string upc, string epc, string beaconId)
		{
			var manager = new UpcEpcAssociationsManager ();
			if (!string.IsNullOrWhiteSpace (upc))
			{
				var item = manager.Get (upc.Trim());
				if (item != null)
					return item;
			}
			if (!string.IsNullOrWhiteSpace (epc))
			{				
				var item = manager.GetByEpc (epc.Trim());
				if (item != null)
					return item;
			}
			if (!string.IsNullOrWhiteSpace (beaconId))
			{				
				var item = manager.GetByBeaconID(beaconId.Trim());
				if (item != null)
					return item;
			}
			return null;
		}

		/// <summary>
		/// For each non-empty code there are two checks, in order. First it checks whether another
		/// asset's tag already carries the code, then whether an asset itself has it. The first
		/// conflict found returns false with a message naming that asset's DisplayText. A
		/// whitespace-only code is not skipped here: it is trimmed to an empty string and looked
		/// up. Any exception becomes false with the exception's message.
		/// </summary>
		public bool ValidateNewTag (string upc, string epc, string beaconId, int assetId, Guid assetGuidId, out string message){
			try{
				var manager = new AssetsManager ();

				if (!string.IsNullOrEmpty(upc))
				{
					var asset = manager.GetByAssetTagUpc(upc.Trim());
					if (asset != null)
					{
						message = string.Format(Resources.TagWithSameUpcAssignedToAnotherAsset, asset.DisplayText);
						return false;
					}
						
					asset = manager.GetByUpc(upc.Trim(), false);
					if (asset != null)
					{
						message = string.Format(Resources.AssetWithSameUpcAlreadyExist, asset.DisplayText);
						return false;
					}
				}

				if (!string.IsNullOrEmpty(epc))
				{
					var asset = manager.GetByAssetTagEpc(epc.Trim());
					if (asset != null)
					{
						message = string.Format(Resources.TagWithSameEpcAssignedToAnotherAsset, asset.DisplayText);
						return false;
					}

					asset = manager.GetByEpc(epc.Trim(), false);
					if (asset != null)
					{
						message = string.Format(Resources.AssetWithSameEpcAlreadyExist, asset.DisplayText);
						return false;
					}
				}

				if (!string.IsNullOrEmpty(beaconId))
				{
					var asset = manager.GetByAssetTagBeaconID(beaconId.Trim());
					if (asset != null)
					{
						message = string.Format(Resources.TagWithSameBeaconIDAssignedToAnotherAsset, asset.DisplayText);
						return false;
					}

					asset = manager.GetByBeaconID(beaconId.Trim(), false);
					if (asset != null)
					{
						message = string.Format(Resources.AssetWithSameBeaconIDAlreadyExist, asset.DisplayText);
						return false;
					}
				}
				message = null;
				return true;
			}
			catch (Exception ex) {
				message = ex.Message;
				return false;
			}
		}
		
		/// <summary>
		/// A null or empty list succeeds at once with a null message. Tags whose ModificationType
		/// is neither Deleted nor Added are ignored. All deletions run before any additions. If a
		/// step throws, the method returns false with that message, and the statements already run
		/// stay applied.
		/// </summary>
		public bool TryToSaveAssetTags(List<AssetTagViewModel> modifiedTags, out string message)
		{
			if (modifiedTags != null && modifiedTags.Count > 0) {
				try{
					var deletedTags = modifiedTags.Where (t => t.ModificationType == AssetTagViewModel.AssetTagModificationType.Deleted).ToList ();
					var addedTags = modifiedTags.Where (t => t.ModificationType == AssetTagViewModel.AssetTagModificationType.Added).ToList ();
					try{
						foreach (var delItem in deletedTags) {
							this.DeleteTag (delItem.Id);
							var tag = delItem.GetAssetTag ();
							// Any earlier sync row for this ID is removed before the Deleted row
							// is inserted. This leaves one UpdatedAssetTags row per ID, carrying
							// the latest state.
							this.DeleteUpdatedTag (tag.ID);
							this.AddUpdatedTag (tag, tag.ID, Convert.ToByte(AssetTagViewModel.AssetTagModificationType.Deleted));
						}

						// New IDs are max + 1 over both tables; read once before the loop and
						// incremented in memory, so concurrent writers outside this method could
						// pick the same IDs.
						int maxTagId = Math.Max (this.GetMaxTagId (), this.GetMaxUpdatedTagId ());
						foreach (var tag in addedTags) {
							var asset = tag.GetAssetTag ();
							// If AssetTags tops out at 10 and UpdatedAssetTags at 14, the new tags
							// get IDs 15, 16 and so on.
							asset.ID = ++maxTagId;
							this.AddTag (asset);
							// The sync row takes the tag's ID, as a deleted tag's row does, so
							// the two kinds of row never take each other's IDs.
							this.AddUpdatedTag (asset, asset.ID, Convert.ToByte(AssetTagViewModel.AssetTagModificationType.Added));
						}
					}
					catch (Exception ex1) {
						message = ex1.Message;
						return false;
					}

				}
				catch(Exception ex){
					message = ex.Message;
					return false;
				}
			}

			message = null;
			return true;
		}

		private void DeleteTag(int id)
		{
			lock (DbLocker)
			{
				using (var conn = this.GetConnection())
				{
					var command = conn.CreateCommand("delete from AssetTags where ID = @ID");
					command.Bind("@ID", id);
					command.ExecuteNonQuery();
				}
			}
		}
		private void AddTag(AssetTag addedTag)
		{			
			lock (DbLocker)
			{
				using (var conn = this.GetConnection())
				{					
					var command = conn.CreateCommand("insert into AssetTags (ID, AssetID, AssetGuid, Upc, Epc, BeaconID) values " +
						"(@ID, @AssetID, @AssetGuid, @Upc, @Epc, @BeaconID)");
					command.Bind("@ID", addedTag.ID);
					command.Bind("@AssetID", addedTag.AssetID);
					command.Bind("@AssetGuid", addedTag.AssetGuid);
					command.Bind("@Upc", addedTag.Upc);
					command.Bind("@Epc", addedTag.Epc);
					command.Bind("@BeaconID", addedTag.BeaconID);
					command.ExecuteNonQuery();								
				}
			}
		}
		/// <summary>
		/// Returns the highest ID by sorting descending and taking one row. An empty table gives 0,
		/// so when both tables are empty the first added tag gets ID 1.
		/// </summary>
		private int GetMaxTagId()
		{
			lock (DbLocker)
			{
				using (var conn = this.GetConnection())
				{
					var command = conn.CreateCommand("select ID, AssetID, AssetGuid, Upc, Epc, BeaconID from AssetTags order by ID desc LIMIT 1");
					var item = command.ExecuteQuery<AssetTag>().FirstOrDefault ();
					return (item == null)?0:item.ID;
				}
			}
		}

		private void DeleteUpdatedTag(int id)
		{
			lock (DbLocker)
			{
				using (var conn = this.GetConnection())
				{
					var command = conn.CreateCommand("delete from UpdatedAssetTags where ID = @ID");
					command.Bind("@ID", id);
					command.ExecuteNonQuery();
				}
			}
		}
		/// <summary>
		/// The ID is passed separately from the tag. The state is the modification type converted
		/// to a byte, so readers of UpdatedAssetTags can tell added rows from deleted ones.
		/// </summary>
		private void AddUpdatedTag(AssetTag addedTag, int id, byte state)
		{			
			lock (DbLocker)
			{
				using (var conn = this.GetConnection())
				{					
					var command = conn.CreateCommand("insert into UpdatedAssetTags (ID, AssetID, AssetGuid, Upc, Epc, BeaconID, State) values " +
						"(@ID, @AssetID, @AssetGuid, @Upc, @Epc, @BeaconID, @State)");
					command.Bind("@ID", id);
					command.Bind("@AssetID", addedTag.AssetID);
					command.Bind("@AssetGuid", addedTag.AssetGuid);
					command.Bind("@Upc", addedTag.Upc);
					command.Bind("@Epc", addedTag.Epc);
					command.Bind("@BeaconID", addedTag.BeaconID);
					command.Bind("@State", state);
					command.ExecuteNonQuery();								
				}
			}
		}
		/// <summary>
		/// Same as GetMaxTagId but over UpdatedAssetTags. It is needed because deleted tags leave
		/// their IDs only in this table.
		/// </summary>
		private int GetMaxUpdatedTagId()
		{
			lock (DbLocker)
			{
				using (var conn = this.GetConnection())
				{
					var command = conn.CreateCommand("select ID, AssetID, AssetGuid, Upc, Epc, BeaconID from UpdatedAssetTags order by ID desc LIMIT 1");
					var item = command.ExecuteQuery<AssetTag>().FirstOrDefault ();
					return (item == null)?0:item.ID;
				}
			}
		}
	}
}
