/*
 * Backs the main dashboard. It stores each dashboard's expanded state per customer and user, and
 * builds charts through a callback supplied from outside. DataBind fetches the main dashboard's
 * components on a thread-pool thread. For each component, it hands ChartBuildAction the
 * component's settings, its info and a function that loads the chart data on demand.
 * UpdateChartsDataSource raises UpdateChartDataSource so subscribers can refresh their charts.
 */
using System;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using DrabeLix.Client;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Dashboards;
using DrabeLix.Common.Entities.Dashboards.Charts;
using DrabeLix.Core.Dashboards;
using DrabeLix.Core.Dashboards.Components;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.Utils;

namespace DrabeLix.Core.ViewModels
{
    public class MainDashboardViewModel : BaseBagViewModel<MainDashboardViewModel.ViewModelBag>, IDashboardDataService
    {
        private readonly Common.Managers.DashboardSettingManager settingManager;

        /// <summary>
        /// Must be set before DataBind for charts to appear. When it is null, components are still
        /// fetched but nothing is built.
        /// </summary>
        public Action<DashboardComponentSettings, DefaultDashboardInfo, Func<bool, DefaultChartInfo>> ChartBuildAction { get; set; }

        public MainDashboardViewModel()
        {
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = false;

            // With no bag, state is not restored.
            IsRestoreInstanceState = Bag?.RestoreState ?? false;

            if (!IsRestoreInstanceState)
            {
                InstanceStateContext.Instance.Clear();
            }

            settingManager = new Common.Managers.DashboardSettingManager();
        }

        public void SaveExpandedState(int dashboardId, bool expanded)
        {
            // Settings are keyed by customer, user ID, dashboard ID and the Main dashboard type,
            // so other dashboard types keep separate states.
            settingManager.SaveExpandedState(AppServiceInfo.Instance.User.Customer, AppServiceInfo.Instance.User.ID, dashboardId, expanded, (int)DashboardType.Main);
        }

        public bool GetExpandedState(int dashboardId)
        {
            DashboardSetting setting = settingManager.Get(AppServiceInfo.Instance.User.Customer, AppServiceInfo.Instance.User.ID, dashboardId, (int)DashboardType.Main);

            // With no stored setting, the default expanded state is used.
            return setting == null
                       ? DashboardSetting.DefaultExpandedState
                       : setting.Expanded;
        }

        public void DataBind()
        {
            // Work runs off the calling thread, so ChartBuildAction is invoked on a thread-pool
            // thread.
            ThreadPool.QueueUserWorkItem(
                w =>
                    {
                        // The feedback object lives for the whole fetch and build loop and is
                        // disposed even when an error is caught.
                        using (new LongMethodUserFeedback(this))
                        {
                            try
                            {
                                var components = DashboardFactory.GetMainDashboard().GetChartsComponents();

                                // A null or empty component list is treated as an error and
                                // reaches the catch below.
                                if (components == null || components.Count == 0)
                                {
                                    throw new Exception("Unable to get charts for current dashboard.");
                                }

                                foreach (var dashboardComponent in components)
                                {
                                    HandleChartBuildAction(dashboardComponent);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only the message is reported. An exception from any component's
                                // build action ends the loop, so the remaining components are
                                // skipped.
                                ReportError(ex.Message);
                            }
                        }
                    });
        }

        public event EventHandler UpdateChartDataSource;

        public void UpdateChartsDataSource()
        {
            UpdateChartDataSource?.Invoke(this, EventArgs.Empty);
        }

        public class ViewModelBag : IViewModelBag
        {
            public bool RestoreState { get; set; }
        }

        private void HandleChartBuildAction(IDashboardComponent dashboardComponent)
        {
            // The data function captures the component and fetches nothing until it is called.
            // Calling it with true, for example, runs GetDashboardData(ComponentID, true).
            ChartBuildAction?.Invoke(dashboardComponent.Settings, dashboardComponent.DashboardInfo, refresh =>
                                                                                                        {
                                                                                                            var data = dashboardComponent.DataProvider.GetDashboardData(dashboardComponent.DashboardInfo.ComponentID, refresh);
                                                                                                            
                                                                                                            return data;
                                                                                                        });
        }
    }
}
