/*
 * Dashboard screen that builds its charts when the view model asks for them. ChartBuildAction is
 * set before DataBind so the first charts have a target; it is cleared on pause and set again on
 * resume. Each call adds a title and a collapsible body to the place holder through the static
 * AddChart, which takes the activity and data service as arguments.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using DrabeLix.Core.Interfaces;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Providers;
using DrabeLix.Common.Entities.Dashboards;
using DrabeLix.Common.Entities.Dashboards.Charts;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainDashboardView : BaseView<MainDashboardViewModel>
    {
        private LinearLayout chartsPlaceHolder;

        public LinearLayout ChartsPlaceHolder => chartsPlaceHolder ?? (chartsPlaceHolder = FindViewById<LinearLayout>(Resource.Id.chartsPlaceHolder));

        protected override void OnResume()
        {
            ViewModel.ChartBuildAction = CreateChart;
            base.OnResume();
        }

        protected override void OnPause()
        {
            ViewModel.ChartBuildAction = null;
            base.OnPause();
        }

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.main_dashboard);
            base.OnViewModelSet();

            ViewModel.ChartBuildAction = CreateChart;

            ViewModel.DataBind();
        }

        private void CreateChart(DashboardComponentSettings setting, DefaultDashboardInfo dashboardInfo, Func<bool, DefaultChartInfo> dataHandler)
        {
            AddChart(this, ChartsPlaceHolder, ViewModel, setting, dashboardInfo, dataHandler);
        }

        /// <summary>
        /// Adds one chart under the place holder: its title, which expands or collapses the chart
        /// and keeps that state, over a row per data item and the chart's short info. The data is
        /// fetched on the calling thread (DataBind's worker), as the handler may wait on the server.
        /// </summary>
        public static void AddChart(Activity activity, LinearLayout placeHolder, IDashboardDataService dataService, DashboardComponentSettings setting, DefaultDashboardInfo dashboardInfo, Func<bool, DefaultChartInfo> dataHandler)
        {
            var chartInfo = dataHandler(false);
            activity.RunOnUiThread(() =>
            {
                var title = new TextView(activity) { Text = setting.Title };
                var body = new LinearLayout(activity) { Orientation = Orientation.Vertical };
                // A null chartInfo or null Data gives a body with no data rows; when chartInfo is
                // null the short-info line is empty too.
                foreach (var item in chartInfo?.Data ?? Enumerable.Empty<ChartDataItem>())
                {
                    // DateTime X values show as short dates and others through formatting, so
                    // XValue "North" with YValue 7 gives "North: 7".
                    body.AddView(new TextView(activity) { Text = string.Format("{0}: {1}", item.XValue is DateTime date ? date.ToShortDateString() : item.XValue, item.YValue) });
                }

                body.AddView(new TextView(activity) { Text = chartInfo?.GetShortInfo() });
                // The body opens in whatever state was last saved for this component ID.
                body.Visibility = dataService.GetExpandedState(dashboardInfo.ComponentID) ? ViewStates.Visible : ViewStates.Gone;
                title.Click += (s, e) =>
                {
                    // Each tap flips visibility and saves the new state, so the next build of the
                    // same component opens the same way.
                    var expanded = body.Visibility != ViewStates.Visible;
                    body.Visibility = expanded ? ViewStates.Visible : ViewStates.Gone;
                    dataService.SaveExpandedState(dashboardInfo.ComponentID, expanded);
                };
                placeHolder.AddView(title);
                placeHolder.AddView(body);
            });
        }
    }
}
