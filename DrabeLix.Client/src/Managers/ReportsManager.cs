using System;
using DrabeLix.Client.Base;
using DrabeLix.Client.Utils;
using DrabeLix.Common.Entities.Dashboards;
using DrabeLix.Common.Entities.Dashboards.Charts;
using DrabeLix.Common.Entities.Dashboards.Charts.AssetsExceptionCharts;
using DrabeLix.Common.Entities.Dashboards.Charts.AssetsLostCharts;
using DrabeLix.Common.Entities.Dashboards.Charts.LocationCharts;
using DrabeLix.Plugins.RestSharp;

namespace DrabeLix.Client.Managers
{
    /// <summary>
    /// Sends requests to the reports service; each method posts its request as the body, and the
    /// chart result type depends on which method is called.
    /// </summary>
    public class ReportsManager : ManagerBase
    {
        /// <summary>
        /// Класс для выполнения запросов к облачным сервисам
        /// </summary>
        /// <param name="clientParameters">Параметры запроса</param>
        public ReportsManager(WebServiceClientParameters clientParameters) : base(clientParameters)
        {
        }

        public override string ServiceName
        {
            // The service name must match the server's service, since ManagerBase uses it to build
            // the request address; a different value sends every call in this class to another
            // service.
            get { return @"ReportsRestService"; }
        }

        #region GetDashboardConfiguration

        /// <summary>
        /// Получить конфигурацию отчетов, доступных пользователю
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetDashboardConfiguration(DashboardConfigurationRequest request, Action<DashboardConfigurationResult> result)
        {
            // The result is handed to the callback asynchronously, so the method returns before
            // the server answers and callers must not read a result right after calling it.
            Client.CreateRequest("GetDashboardConfiguration", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetDashboardConfiguration

        #region GetLocationsChartData

        /// <summary>
        /// Получить данных для виджета количества локаций в иерархии
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetLocationsChartData(GetChartDataRequest request, Action<LocationChartInfo> result)
        {
            // This chart and the two below all take GetChartDataRequest and differ only by method
            // name and result type, so a wrong method name parses the response as the wrong chart
            // type.
            Client.CreateRequest("GetLocationsChartData", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetLocationsChartData

        #region GetAssetsLostChartData

        /// <summary>
        /// Получить данных для виджета отчета об утерянных активах
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetAssetsLostChartData(GetChartDataRequest request, Action<AssetsLostChartInfo> result)
        {
            Client.CreateRequest("GetAssetsLostChartData", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetAssetsLostChartData

        #region GetAssetsExceptionChartData

        /// <summary>
        /// Получить данных для виджета отчета об исключениях по активам
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <param name="result">обработка результата</param>
        public void GetAssetsExceptionChartData(GetChartDataRequest request, Action<AssetsExceptionChartInfo> result)
        {
            Client.CreateRequest("GetAssetsExceptionChartData", MethodEnum.Post)
                .AddBody(request)
                .ExecuteAsync(result);
        }

        #endregion GetAssetsExceptionChartData
    }
}
