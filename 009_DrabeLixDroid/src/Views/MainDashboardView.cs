using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using Android.Widget;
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
            // The view model holds the chart callback only while the screen is visible, so it
            // never builds charts on a paused activity.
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

            // Set here as well because DataBind runs before the first OnResume.
            ViewModel.ChartBuildAction = CreateChart;

            ViewModel.DataBind();
        }

        /// <summary>
        /// The body is empty, so DataBind builds no charts on this screen.
        /// </summary>
        private void CreateChart(DashboardComponentSettings setting, DefaultDashboardInfo dashboardInfo, Func<bool, DefaultChartInfo> dataHandler)
        {
        }
    }
}
