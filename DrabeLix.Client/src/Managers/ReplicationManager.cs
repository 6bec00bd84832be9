using System;
using DrabeLix.Common.Entities;
using DrabeLix.Client.Base;
using DrabeLix.Client.Utils;
using DrabeLix.Common.Entities.Settings;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Plugins.RestSharp;

namespace DrabeLix.Client.Managers
{
    /// <summary>
    /// Sends requests to the replication service for sessions, server database creation and update,
    /// batch transfer, asset lists, tags, handheld settings and user settings.
    /// </summary>
    public class ReplicationManager : ManagerBase
    {
        #region ManagerBase
        /// <summary>
        /// Класс для выполнения запросов к облачным сервисам
        /// </summary>
        /// <param name="clientParameters">Параметры запроса</param>
        public ReplicationManager(WebServiceClientParameters clientParameters) : base(clientParameters)
        {

        }

        /// <summary>
        /// ManagerBase routes requests by this name; the endpoint names below must exist on this
        /// service.
        /// </summary>
        public override string ServiceName
        {
            get { return "ReplicationRestService"; }
        }
        #endregion

        #region TestConnection

        /// <summary>
        /// Проверить доступность сервиса
        /// </summary>
        /// <param name="result">обработка результата</param>
        public void TestConnection(Action<ReplicationResult> result)
        {
            // The connection check posts with no body, so it tests only whether the service can be
            // reached with the current client parameters.
            Client.CreateRequest("TestConnection", MethodEnum.Post)
                .ExecuteAsync(result);
        }

        #endregion TestConnection

        #region GetMaxVersion

        /// <summary>
        /// Получить максимальную версию данных репликации из серверной БД
        /// </summary>
        /// <param name="result">обработка результата</param>
        public void GetMaxVersion(Action<MaxVersionResult> result)
        {
            Client.CreateRequest("GetMaxVersion", MethodEnum.Post)
                .ExecuteAsync(result);
        }

        #endregion GetMaxVersion

        #region BeginSession

        /// <summary>
        /// Начать сессию репликации
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void BeginSession(BeginSessionRequest request, Action<BeginSessionResult> result)
        {
            // The session calls run in order: a session starts with BeginSession, the calls taking
            // ReplicationRequest run inside it, and it ends with EndReplicationSession. Skipping
            // the end call leaves the session open on the server.
            Client.CreateRequest("BeginSession", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion BeginSession

        #region BeginCreateDatabase

        /// <summary>
        /// Начать создание БД на сервере
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void BeginCreateDatabase(BeginCreateDatabaseRequest request, Action<BeginCreateDatabaseResult> result)
        {
            // Creating the database is asynchronous on the server: this call only starts it, and
            // GetCreateDatabaseStatus must be polled to learn when it is finished.
            Client.CreateRequest("BeginCreateDatabase", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion BeginCreateDatabase

        #region GetCreateDatabaseStatus

        /// <summary>
        /// Запросить статус создания БД на сервере
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetCreateDatabaseStatus(ReplicationRequest request, Action<CreateDatabaseStatusResult> result)
        {
            Client.CreateRequest("GetCreateDatabaseStatus", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetCreateDatabaseStatus

        #region UpdateServerDatabase

        /// <summary>
        /// Обновить БД сервера, вызывается под сервисным режимом сервера, перед началом обновления необходимо перевести сервер в сервисный режим
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void UpdateServerDatabase(UpdateServerDatabaseRequest request, Action<UpdateServerDatabaseResult> result)
        {
            // Per the summary, the server must be switched to service mode before this call, and
            // completion is tracked through GetUpdateServerDatabaseStatus.
            Client.CreateRequest("UpdateServerDatabase", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion UpdateServerDatabase

        #region GetUpdateServerDatabaseStatus

        /// <summary>
        /// Запросить статус обновления БД сервера
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetUpdateServerDatabaseStatus(ReplicationRequest request, Action<UpdateServerDatabaseStatusResult> result)
        {
            Client.CreateRequest("GetUpdateServerDatabaseStatus", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetUpdateServerDatabaseStatus

        #region GetDatabaseSize

        /// <summary>
        /// Запросить размер базы данных
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetDatabaseSize(ReplicationRequest request, Action<DatabaseSizeResult> result)
        {
            Client.CreateRequest("GetDatabaseSize", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetDatabaseSize

        #region EndReplicationSession

        /// <summary>
        /// Закончить сессию репликации
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void EndReplicationSession(ReplicationRequest request, Action<ReplicationResult> result)
        {
            Client.CreateRequest("EndReplicationSession", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion EndReplicationSession

        #region AddSelectedAssetLists

        /// <summary>
        /// Добавление идентификаторы выбранных списков активов
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void AddSelectedAssetLists(AddSelectedAssetListsRequest request, Action<ReplicationResult> result)
        {
            Client.CreateRequest("AddSelectedAssetLists", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion AddSelectedAssetLists

        #region ResetSelectedLocations

        /// <summary>
        /// Сбросить идентификаторы выбранных списков активов
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void ResetSelectedLocations(RessetSelectedLocationsRequest request, Action<ReplicationResult> result)
        {
            // This method and endpoint carry the locations name, yet per the summary they reset
            // the selected asset lists; it posts to the replication service, not to
            // LocationsManager's service.
            Client.CreateRequest("ResetSelectedLocations", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion ResetSelectedLocations

        #region GetAssetLists

        /// <summary>
        /// Получить все списки активов
        /// </summary>
        /// <param name="result">обработка результата</param>
        public void GetAssetLists(Action<AssetListsResult> result)
        {
            // Written on one line but does the same as the other calls without a body.
            Client.CreateRequest("GetAssetLists", MethodEnum.Post).ExecuteAsync(result);
        }

        #endregion GetAssetLists

        #region AddOrUpdateHandheldSettings

        /// <summary>
        /// Добавление и обновление настроек карманного сканера
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void AddOrUpdateHandheldSettings(HandheldSettingsRequest request, Action<ReplicationResult> result)
        {
            Client.CreateRequest("AddOrUpdateHandheldSettings", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion AddOrUpdateHandheldSettings

        #region AddOrUpdateAssets
        
        /// <summary>
        /// Добавление и обновление списков активов
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void AddOrUpdateAssets(AddOrUpdateAssetsRequest request, Action<ReplicationResult> result)
        {
            Client.CreateRequest("AddOrUpdateAssets", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion AddOrUpdateAssets

        #region AddOrUpdateTags
        
        /// <summary>
        /// Добавление и обновление меток
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void AddOrUpdateTags(AddOrUpdateTagsRequest request, Action<ReplicationResult> result)
        {
            Client.CreateRequest("AddOrUpdateTags", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion AddOrUpdateTags

        #region GetDatabaseInBatch

        /// <summary>
        /// Выгрузить базу с сервера в локальную в режиме заморозки
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetDatabaseInBatch(GetDatabaseInBatchRequest request, Action<GetDatabaseInBatchResult> result)
        {
            // Per the summaries, both batch transfers run in freeze mode, one downloading from the
            // server and the other uploading to it, so they are meant for whole-database transfers
            // rather than for incremental sync.
            Client.CreateRequest("GetDatabaseInBatch", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetDatabaseInBatch

        #region UploadDatabaseInBatch

        /// <summary>
        /// Выгрузить локальную базу в базу сервера, в режиме заморозки
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void UploadDatabaseInBatch(UploadDatabaseInBatchRequest request, Action<UploadDatabaseInBatchResult> result)
        {
            Client.CreateRequest("UploadDatabaseInBatch", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion UploadDatabaseInBatch

        #region GetSynchronizationFilterProfiles

        /// <summary>
        /// Получение профилей фильтра синхронизации
        /// </summary>
        /// <param name="result">обработка результата</param>
        public void GetSynchronizationFilterProfiles(Action<SynchronizationFilterProfilesResult> result)
        {
            Client.CreateRequest("GetSynchronizationFilterProfiles", MethodEnum.Post)
                .ExecuteAsync(result);
        }

        #endregion GetSynchronizationFilterProfiles

        #region GetUserSettings

        /// <summary>
        /// Загрузить настройки пользователя
        /// </summary>
        /// <param name="result">обработка результата</param>
        public void GetUserSettings(Action<GetUserSettingsResult> result)
        {
            Client.CreateRequest("GetUserSettings", MethodEnum.Post)
                .ExecuteAsync(result);
        }

        #endregion GetUserSettings

        #region SaveUserSettings

        /// <summary>
        /// Сохранить настройки пользователя
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void SaveUserSettings(SaveUserSettingsRequest request, Action<SaveUserSettingsResult> result)
        {
            // User settings are loaded and saved through the replication service, not through a
            // separate settings manager.
            Client.CreateRequest("SaveUserSettings", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion SaveUserSettings
    }
}
