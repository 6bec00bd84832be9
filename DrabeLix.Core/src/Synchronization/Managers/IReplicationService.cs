/*
 * Replicates the database between device and server within a session. Server calls report through
 * result callbacks: beginning the session, creating or updating a database, checking their status,
 * batch download and upload, size, ending the session and adding asset lists. Local steps run
 * synchronously: backup, restore, vacuum, compress, decompress and handling incremental changes.
 */
using System;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Common.Entities.Synchronization.Data;

namespace DrabeLix.Core.Synchronization.Managers
{
    public interface IReplicationService
    {
        string SessionId { get; }

        void BeginSession(ReplicationMode replicationMode, Action<BeginSessionResult> result);

        void BeginCreateDatabase(string deviceId, int maxAssetSync, Action<BeginCreateDatabaseResult> result);

        void UpdateServerDatabase(string deviceId, string deviceInfo, Action<UpdateServerDatabaseResult> result);

        void GetCreateDatabaseStatus(string deviceId, Action<CreateDatabaseStatusResult> result);

        void GetUpdateServerDatabaseStatus(Action<UpdateServerDatabaseStatusResult> result);

        /// <summary>
        /// The batch download takes long length and offset values, while the compressed read and
        /// upload use int sizes.
        /// </summary>
        void GetDatabaseInBatch(long length, long offset, Action<GetDatabaseInBatchResult> result);

        /// <summary>
        /// Hands back the data through the out buffer and returns an int.
        /// </summary>
        int ReadCompressedDatabaseInBatch(out byte[] buffer, int offset, int length);

        void UploadDatabaseInBatch(int length, byte[] data, Action<UploadDatabaseInBatchResult> result);

        void GetDatabaseSize(Action<DatabaseSizeResult> result);

        void BackupDatabase();

        bool RestoreDatabase(bool removeDbBackup);

        void VacuumDatabase();

        void CompressDatabase();

        void DecompressDatabase();

        void DecompressDatabaseWithIncrementalChanges();

        /// <summary>
        /// The connection this returns is the one DeattachDatabaseWithIncrementalChanges takes
        /// back.
        /// </summary>
        ISQLiteConnection AttachDatabaseWithIncrementalChanges();

        void DeattachDatabaseWithIncrementalChanges(ISQLiteConnection connection);

        int GetCompressedDatabaseSize();

        void EndReplicationSession(Action<ReplicationResult> result);

        void AddSelectedAssetLists(int[] assetListsIds, Action<ReplicationResult> result);
    }
}
