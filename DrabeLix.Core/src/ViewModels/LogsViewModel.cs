/*
 * Pages through the stored diagnostic logs 50 at a time and appends each page to the list the view
 * shows. DataBind reads the total count and loads the page at CurrentPageNumber. DoNextCommand
 * moves to the next page, and loading runs on worker threads that share pageLoadLock. After each
 * load, CanNavigateNext is set by comparing the number of loaded rows with the total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Managers;
using DrabeLix.Core.GoogleAnalytics;
using ThreadPool = DrabeLix.Core.Utils.ThreadPool;

namespace DrabeLix.Core.ViewModels
{
    public class LogsViewModel : BaseBagViewModel<LogsViewModel.ViewModelBag>
    {
        private readonly DiagnosticManager diagnosticManager;
        private List<LogItemViewModel> listViewLogs;
        private const int PageSize = 50;
        private bool canNavigateNext;
        private readonly object pageLoadLock = new object();

        public List<LogItemViewModel> ListViewLogs
        {
            get { return listViewLogs; }
            set
            {
                listViewLogs = value;
                RaisePropertyChanged(() => ListViewLogs);
            }
        }

        public LogsViewModel()
        {
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = false;
            // Bag is read in the constructor, so it must already be available. When the state is
            // not being restored, any saved instance state is cleared.
            IsRestoreInstanceState = Bag.RestoreState;
            if (!IsRestoreInstanceState)
            {
                InstanceStateContext.Instance.Clear();
            }
            this.CurrentPageNumber = 0;
            diagnosticManager = new DiagnosticManager();
            listViewLogs = new List<LogItemViewModel>();
        }

        public Action<LogItemViewModel> ShowLogDetails { get; set; }

        public object SelectItemCommand
        {
            get { return new MvxRelayCommand<LogItemViewModel>(DoSelectItemCommand); }
        }

        public int TotalLogs { get; set; }

        public int CurrentPageNumber { get; set; }

        public bool CanNavigateNext
        {
            get { return canNavigateNext; }
            set
            {
                canNavigateNext = value;
                RaisePropertyChanged(() => CanNavigateNext);
            }
        }

        public void DoSelectItemCommand(LogItemViewModel item)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GaResources.ListItemSelect);
            ShowLogDetails?.Invoke(item);
        }

        /// <summary>
        /// The page number is increased under the lock. LoadPage then queues its own worker, so the
        /// new page is fetched after this call returns.
        /// </summary>
        public void DoNextCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.NavigateNext);
            ThreadPool.QueueUserWorkItem(wait =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    lock (pageLoadLock)
                    {
                        CurrentPageNumber++;
                        LoadPage();
                    }
                }
            });
        }

        public void DataBind()
        {
            // The total is read only here, so logs written later don't change when CanNavigateNext
            // turns false.
            TotalLogs = diagnosticManager.GetCount();
            LoadPage();
        }

        private void LoadPage()
        {
            // The page number is captured before queueing, so the worker loads the page that was
            // current at call time.
            var pageNumber = CurrentPageNumber;
            ThreadPool.QueueUserWorkItem(wait =>
            {
                lock (pageLoadLock)
                using (new LongMethodUserFeedback(this))
                {
                    // A new list made of the old rows plus the new page is assigned to
                    // ListViewLogs, which raises a property change for the view. For page 2, 50
                    // rows are fetched from offset 100.
                    var items = new List<LogItemViewModel>();
                    items.AddRange(ListViewLogs);
                    var newItems = diagnosticManager.Get(
                        pageNumber * PageSize, PageSize);
                    items.AddRange(
                        newItems.Select(
                            logEntity => new LogItemViewModel(this, logEntity))
                            );
                    ListViewLogs = items;
                }
                // For example, with 120 logs in total, 100 loaded rows leave next enabled and 120
                // loaded rows disable it.
                CanNavigateNext = ListViewLogs.Count < TotalLogs;
            });
        }

        public class ViewModelBag : IViewModelBag
        {
            public bool RestoreState { get; set; }
        }
    }
}
