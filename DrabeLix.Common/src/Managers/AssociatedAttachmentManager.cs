using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Plugins.Sqlite;

namespace DrabeLix.Common.Managers
{
	/// <summary>
	/// Manages operations with AttachmentAssociation; add associations for assets and attachments
	/// </summary>
	public class AssociatedAttachmentManager : ManagerBase
	{
		/// <summary>
		/// Add attachment to asset association
		/// </summary>
		/// <param name="association">Association to be added</param>
		public void Add(AttachmentAssociation association)
		{
			// Every operation first checks that the table exists, so calls made before CreateTable
			// do nothing or return empty results.
			if (TableExists())
			{
				// These methods do not take DbLocker, unlike the providers.
				using (ISQLiteConnection connection = this.GetConnection())
				{					
					ISQLiteCommand sqlCommand = connection.CreateCommand(
						"insert into AttachmentAssociations (AssetGuidId, AttachmentId, AttachmentName) values (@assetGuidId, @attachmentId, @attachmentName)",	null);
					// Guids are stored as text, and the delete and select queries compare them
					// with NOCASE so the letter case of the stored text does not matter.
					sqlCommand.Bind("@assetGuidId", Managers.ManagerBase.StringToDBValue(association.AssetGuidId.ToString()));
					sqlCommand.Bind("@attachmentId",Managers.ManagerBase.IntToDBValue(association.AttachmentId));
					sqlCommand.Bind("@attachmentName", association.AttachmentName);

					sqlCommand.ExecuteNonQuery();					
				}
			}
		}

		/// <summary>
		/// Deletes attachments associated to asset with specified Id
		/// </summary>
		/// <param name="assetGuidId">Id of asset the association created for</param>
		public void RemoveAllForAsset(Guid assetGuidId)
		{
			if (TableExists())
			{
				using (ISQLiteConnection connection = this.GetConnection())
				{					
					ISQLiteCommand sqlCommand = connection.CreateCommand(
					"delete from AttachmentAssociations where AssetGuidId = @assetGuidId COLLATE NOCASE ", null);

					sqlCommand.Bind("@assetGuidId",Managers.ManagerBase.StringToDBValue(assetGuidId.ToString()));		
				
					sqlCommand.ExecuteNonQuery();					
				}
			}
		}

		/// <summary>
		/// Removes asset attachment for the specified attachment Id
		/// </summary>
		/// <param name="assetGuidId">Id of asset</param>
		/// <param name="attachmentId">Id of attachment</param>
		public void RemoveAttachmentForAsset(Guid assetGuidId, int attachmentId)
		{
			if (TableExists())
			{
				using (ISQLiteConnection connection = this.GetConnection())
				{					
					ISQLiteCommand sqlCommand = connection.CreateCommand(
					"delete from AttachmentAssociations where AttachmentId=@attachmentId and AssetGuidId = @assetGuidId COLLATE NOCASE ", null);

					sqlCommand.Bind("@assetGuidId",Managers.ManagerBase.StringToDBValue(assetGuidId.ToString()));
					sqlCommand.Bind("@attachmentId", Managers.ManagerBase.IntToDBValue(attachmentId));			
				
					sqlCommand.ExecuteNonQuery();					
				}
			}
		}

		/// <summary>
		/// Removes all records in DB
		/// </summary>
		public void ClearTable()
		{
			if (TableExists())
			{
				using (ISQLiteConnection connection = GetConnection())
				{
					ISQLiteCommand sqlCommand = connection.CreateCommand(
				     "delete from AttachmentAssociations", null);

					sqlCommand.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Creates the table
		/// </summary>
		public void CreateTable()
		{
			if (!TableExists())
			{
				using (ISQLiteConnection connection = this.GetConnection())
				{
					// AssetGuidId may be null, and nothing stops the same asset and attachment
					// pair from being inserted twice.
					ISQLiteCommand command = connection.CreateCommand("create table AttachmentAssociations (AssetGuidId nvarchar(68) null, AttachmentId int not null, AttachmentName nvarchar(256) null)", null);

					try
					{
						command.ExecuteNonQuery();
					}
					catch (Exception ex)
					{
						throw ex;
					}
				}
			}
		}
		
		/// <summary>
		/// Gets all associations for specified asset
		/// </summary>
		/// <param name="assetGuidId">Id of asset for which associations are created</param>
		/// <returns>IEnumerable of associations</returns>
		public IEnumerable<AttachmentAssociation> GetAllAssociations(Guid assetGuidId)
		{
			List<AttachmentAssociation> result = new List<AttachmentAssociation>();

			if (TableExists())
			{
				using (ISQLiteConnection connection = this.GetConnection())
				{
				
					string query = "select * FROM AttachmentAssociations where AssetGuidId = @assetGuidId COLLATE NOCASE ";

					ISQLiteCommand sqlCommand = connection.CreateCommand(query, null);
					sqlCommand.Bind("@assetGuidId", Managers.ManagerBase.StringToDBValue(assetGuidId.ToString()));

					List<Dictionary<string, object>> queryResult = sqlCommand.ExecuteQuery("AttachmentAssociations");
										
					foreach (Dictionary<string, object> row in queryResult)
					{
						result.Add(GetItem(row));
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Helper method. Fills AttachmentAssociation object from query result
		/// </summary>
		/// <param name="row">Query result row</param>
		/// <returns>AttachmentAssociation object</returns>
		public static AttachmentAssociation GetItem(Dictionary<string, object> row)
		{
			AttachmentAssociation result = new AttachmentAssociation();
			// Columns are read by name, so a row must come from a select * on this table.
			result.AssetGuidId = Managers.ManagerBase.DBValueToGuid(row["AssetGuidId"]);
			result.AttachmentId = Managers.ManagerBase.DBValueToInt(row["AttachmentId"]);
			result.AttachmentName = Managers.ManagerBase.DBValueToString(row["AttachmentName"]);
			return result;
		}

		/// <summary>
		/// Drops the table attachment associations table
		/// </summary>
		public void DropTable()
		{
			if (this.TableExists())
			{
				// The table is dropped through DatabaseManager instead of a command on this
				// manager's own connection.
				DatabaseManager manager = new DatabaseManager(false);
				manager.DropTable("AttachmentAssociations");
			}
		}

		/// <summary>
		/// Check if the AttachmentAssociation table exists
		/// </summary>
		/// <returns>True - if table exists</returns>
		private bool TableExists()
		{
			using (ISQLiteConnection connection = this.GetConnection())
			{
				// The table name is compared without regard to case, so a table with the same name
				// in different case counts as existing.
				ISQLiteCommand  sqlCommand = connection.CreateCommand("select count(*) FROM sqlite_master WHERE type='table' AND name='AttachmentAssociations' COLLATE NOCASE",null);
				if (Managers.ManagerBase.DBValueToInt(sqlCommand.ExecuteScalar<int>()) > 0)
				   return true;
				else
				   return false;
			}
		}
		
		/// <summary>
		/// Attachment to Asset association
		/// </summary>
		public class AttachmentAssociation
		{
			/// <summary>
			/// Gets or sets assetGuidId
			/// </summary>
			public Guid AssetGuidId { get; set; }

			/// <summary>
			/// Gets or sets attachmentID
			/// </summary>
			public int AttachmentId { get; set; }
		    
            /// <summary>
            /// Gets or sets the Attachment name.
            /// </summary>
            /// <value>
            /// The Attachment name.
            /// </value>
			public string AttachmentName { get; set; }
		}
    }
}
