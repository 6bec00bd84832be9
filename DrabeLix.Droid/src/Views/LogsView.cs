/*
 * Android screen that lists log entries and shows the details of one entry in an alert. Paging is
 * set up on the list when the view model is attached, and the data is rebound on each resume. The
 * view model opens details through the ShowLogDetails delegate, which is set only between OnResume
 * and OnPause.
 */
using Android.App;
using Android.OS;
using Android.Views;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Utils;

namespace DrabeLix.Droid.Views
{
  [Activity(
    WindowSoftInputMode = SoftInput.AdjustResize,
    ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
  public class LogsView: BaseView<LogsViewModel>
  {
    #region User Interface Elements
    Cirrious.MvvmCross.Binding.Droid.Views.MvxBindableListView logsList;

    Cirrious.MvvmCross.Binding.Droid.Views.MvxBindableListView LogsList
    {
      get { return this.logsList ?? (this.logsList = FindViewById<Cirrious.MvvmCross.Binding.Droid.Views.MvxBindableListView>(Resource.Id.logList)); }
    }
    #endregion

    /// <summary>
    /// Created once per activity and reused for every entry shown.
    /// </summary>
    readonly LogDetailsAlert logDetails;

    public LogsView()
    {
      this.logDetails = new LogDetailsAlert();
    }

    protected override void OnViewModelSet()
    {
      SetContentView(Resource.Layout.logsView);
      // Hands the list, the next-page command and the CanNavigateNext check to PagingHelper; the
      // layout must already be set so that LogsList finds its view.
      new PagingHelper(LogsList, this.ViewModel.DoNextCommand, () => this.ViewModel.CanNavigateNext);
      base.OnViewModelSet();
    }

    protected override void OnResume()
    {
      this.ViewModel.DataBind();

      this.ViewModel.ShowLogDetails = this.ShowLogDetails;

      base.OnResume();
    }

    protected override void OnPause()
    {
      this.ViewModel.ShowLogDetails = null;

      base.OnPause();
    }

    void ShowLogDetails(LogItemViewModel logItemViewModel)
    {
      this.logDetails.ShowLogDetails(logItemViewModel);
    }
  }
}
