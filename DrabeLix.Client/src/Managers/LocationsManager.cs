using System;
using DrabeLix.Client.Base;
using DrabeLix.Client.Utils;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Common.ServiceData;
using DrabeLix.Plugins.RestSharp;

namespace DrabeLix.Client.Managers
{
    /// <summary>
    /// Sends requests to the locations service for location lookup, counts, change and removal
    /// lists, selection and updates; every call returns at once and answers through its callback.
    /// </summary>
    public class LocationsManager : ManagerBase
    {
        #region ManagerBase
        /// <summary>
        /// Класс для выполнения запросов к облачным сервисам
        /// </summary>
        /// <param name="clientParameters">Параметры запроса</param>
        public LocationsManager(WebServiceClientParameters clientParameters) : base(clientParameters)
        {

        }

        /// <summary>
        /// ManagerBase uses this name to route requests; changing it sends every location call to
        /// another service.
        /// </summary>
        public override string ServiceName
        {
            get { return "LocationsRestService"; }
        }
        #endregion

        #region GetLocationInfo

        /// <summary>
        /// Запрос на информацию по локации с изменениями
        /// </summary>
        /// <param name="modificationTime">Дата модификации последнего синхронизированного элемента</param>
        /// <param name="result">обработка результата</param>
        public void GetLocationInfo(DateTime modificationTime, Action<CompactLocationInfo> result)
        {
            // The time is sent as Ticks in the URL path, not as a formatted date, so the value
            // does not depend on culture or time zone formatting. For example, DateTime.MinValue
            // becomes "0", and a later time gives a larger number. Only the raw Ticks are sent, so
            // the DateTimeKind is lost and the server reads the number in its own way.
            Client.CreateRequest("GetLocationInfo/{modificationTimeTicksStr}", MethodEnum.Get)
                .AddUrlSegment("modificationTimeTicksStr", modificationTime.Ticks.ToString())
                .ExecuteAsync(result);
        }

        #endregion GetLocationInfo

        #region GetCompactEntityInfo
        /// <summary>
        /// Запрос на информацию для Δ загрузки
        /// </summary>
        /// <param name="result">обработка результата</param>
        public void GetCompactEntityInfo(Action<CompactLocationInfoResult> result)
        {
            // This call and GetVersionedItemsCount, GetItemsCount,
            // GetSynchronizationFilterProfiles and similar calls send no body, so the server must
            // work out the scope from the session or the client parameters alone.
            Client.CreateRequest("GetCompactEntityInfo", MethodEnum.Post)
                .ExecuteAsync(result);
        }

        #endregion GetCompactEntityInfo

        #region GetVersionedItems

        /// <summary>
        /// Получить версионированные локации
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetVersionedItems(VersionedItemsRequest request, Action<VersionedItemsResult> result)
        {
            // Versioned items and their count are separate calls, so the count can change between
            // the two requests if the server data changes in between.
            Client.CreateRequest("GetVersionedItems", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetVersionedItems

        #region GetVersionedItemsCount

        /// <summary>
        /// Получить кол-во версионированных локаций
        /// </summary>
        /// <param name="result">обработка результата</param>
        public void GetVersionedItemsCount(Action<VersionedItemsCountResult> result)
        {
            Client.CreateRequest("GetVersionedItemsCount", MethodEnum.Post)
                .ExecuteAsync(result);
        }

        #endregion GetVersionedItemsCount

        #region GetLocationsByParentId

        /// <summary>
        /// Получить локации по идентификатору родителя
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetLocationsByParentId(LocationsByParentRequest request, Action<CompactLocationsResult> result)
        {
            Client.CreateRequest("GetLocationsByParentId", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetLocationsByParentId

        #region GetChangedItems

        /// <summary>
        /// Получить элементы с измененными данными
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetChangedItems(ChangedLocationsRequest request, Action<ChangedLocationsResult> result)
        {
            // Changed items, removed IDs and their counts are fetched by separate calls. The count
            // calls take ItemsCountRequest while the list calls take their own request types, so
            // the request sent with a count call does not have to match the one used to fetch the
            // list.
            Client.CreateRequest("GetChangedItems", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetChangedItems
        
        #region GetChangedItemsCount

        /// <summary>
        /// Получить кол-во элементов с измененными данными
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetChangedItemsCount(ItemsCountRequest request, Action<ItemsCountResult> result)
        {
            Client.CreateRequest("GetChangedItemsCount", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetChangedItemsCount

        #region GetRemovedIDs

        /// <summary>
        /// Получить идентификаторы удалённых локаций
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetRemovedIDs(RemovedIDsRequest request, Action<RemovedIDsResult> result)
        {
            // Removed IDs come from a separate call from changed items, so a sync that applies
            // only GetChangedItems never deletes locally the locations removed on the server.
            Client.CreateRequest("GetRemovedIDs", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetRemovedIDs
        
        #region GetRemovedIDsCount

        /// <summary>
        /// Получить количество удалённых локаций
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetRemovedIDsCount(ItemsCountRequest request, Action<ItemsCountResult> result)
        {
            Client.CreateRequest("GetRemovedIDsCount", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetRemovedIDsCount

        #region AddOrUpdate
        
        /// <summary>
        /// Добавление и обновление локаций
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void AddOrUpdate(LocationsItemsRequest request, Action<ReplicationResult> result)
        {
            // Writes go through the same POST-with-body pattern as reads; a ReplicationResult is
            // returned, and the caller must inspect it to learn whether the write succeeded.
            Client.CreateRequest("AddOrUpdate", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion AddOrUpdate

        #region AddSelectedLocations

        /// <summary>
        /// Добавление идентификаторы выбранных локаций
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void AddSelectedLocations(AddSelectedLocationsRequest request, Action<ReplicationResult> result)
        {
            // Adding and resetting the selected locations are separate calls, so the order in
            // which they are issued and complete decides which selection remains on the server.
            Client.CreateRequest("AddSelectedLocations", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion AddSelectedLocations

        #region ResetSelectedLocations

        /// <summary>
        /// Сбросить идентификаторы выбранных локаций
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void ResetSelectedLocations(RessetSelectedLocationsRequest request, Action<ReplicationResult> result)
        {
            // The request type is spelled RessetSelectedLocationsRequest; it is used as it stands,
            // and renaming it would also touch ReplicationManager, which uses the same type.
            Client.CreateRequest("ResetSelectedLocations", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion ResetSelectedLocations

        #region GetItemsCount

        /// <summary>
        /// Получить количество доступных для загрузки локаций
        /// </summary>
        /// <param name="result">обработка результата</param>
        public void GetItemsCount(Action<ItemsCountResult> result)
        {
            Client.CreateRequest("GetItemsCount", MethodEnum.Post)
                .ExecuteAsync(result);
        }

        #endregion GetItemsCount

        #region GetSyncableCountByParent

        /// <summary>
        /// Получить количество доступных для загрузки локаций по родителю
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetSyncableCountByParent(CountByParentRequest request, Action<ItemsCountResult> result)
        {
            // The "Syncable" count calls count only locations available for download, while
            // GetCountByParent and GetCountByFilter count all locations; both kinds take the same
            // request types, so only the method name tells them apart.
            Client.CreateRequest("GetSyncableCountByParent", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetSyncableCountByParent

        #region GetSyncableCountByFilter

        /// <summary>
        /// Получить количество доступных для загрузки локаций по фильтру
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetSyncableCountByFilter(CountByFilterRequest request, Action<ItemsCountResult> result)
        {
            Client.CreateRequest("GetSyncableCountByFilter", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetSyncableCountByFilter

        #region GetCountByParent
        
        /// <summary>
        /// Получить количество локаций по родителю
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetCountByParent(CountByParentRequest request, Action<ItemsCountResult> result)
        {
            Client.CreateRequest("GetCountByParent", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetCountByParent

        #region GetCountByFilter

        /// <summary>
        /// Получить количество локаций по фильтру
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetCountByFilter(CountByFilterRequest request, Action<ItemsCountResult> result)
        {
            Client.CreateRequest("GetCountByFilter", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetCountByFilter

        #region GetLocationsByTag

        /// <summary>
        /// Получить локации по имени метки
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetLocationsByTag(LocationsByTagRequest request, Action<CompactLocationResult> result)
        {
            Client.CreateRequest("GetLocationsByTag", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetLocationsByTag
        
        #region GetParentLocationById

        /// <summary>
        /// Получить локацию родителя указанной локации по её идентификатору
        /// Если локация не указана - возвращает корневую, иначе выдает ошибку.
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetParentLocationById(LocationsByIdRequest request, Action<CompactLocationResult> result)
        {
            // Per the summary, an empty location in the request makes the server return the root
            // location, while an unknown location produces an error.
            Client.CreateRequest("GetParentLocationById", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetParentLocationById
        
        #region Get

        /// <summary>
        /// Получить локации по их идентификаторам
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void Get(LocationsByIdRequest request, Action<CompactLocationResult> result)
        {
            // The endpoint is named "Get", so it is not an HTTP GET; like the other calls here it
            // is a POST with a body.
            Client.CreateRequest("Get", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion Get

        #region GetItemsByPage

        /// <summary>
        /// Получить порцию доступных для загрузки локаций
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetItemsByPage(CompactLocationsRequest request, Action<CompactLocationResult> result)
        {
            // Each call returns one page of locations available for download, and the caller keeps
            // calling with the next page settings until it has them all.
            Client.CreateRequest("GetItemsByPage", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetItemsByPage
        
        #region UpdateUpcEpc

        /// <summary>
        /// обновить UPC и EPC для локаций
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void UpdateUpcEpc(UpdateLocationRequest request, Action<ReplicationResult> result)
        {
            // Only UPC and EPC are sent through this call; full location updates go through
            // AddOrUpdate.
            Client.CreateRequest("UpdateUpcEpc", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion UpdateUpcEpc
    }
}
