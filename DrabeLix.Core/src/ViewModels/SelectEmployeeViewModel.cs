/*
 * Drives an employee picker: a text or scanned-code filter is searched through an employee
 * provider on a worker thread, results are fetched a page at a time and shown as
 * ShortEmployeeDataViewModel rows, and choosing a row passes it to the handler stored in the bag
 * and closes the view. Search and next-page loading both run under searchLocker, so paging and a
 * new search never interleave over the shared paginationInfo and findEmployees list. A barcode,
 * OCR or RFID read becomes the Filter and starts a search.
 */
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using System;
using System.Collections.Generic;
using CytaNo.Components.TagReader;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Providers;
using DrabeLix.Common.Utils;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Utils;
using DrabeLix.Plugins.BarcodeScanner;

namespace DrabeLix.Core.ViewModels
{
    public class SelectEmployeeViewModel : BaseBagViewModel<SelectEmployeeViewModel.ViewModelBag>
    {
        public const int PageSize = 12;
        public const string ListViewEmployeesPropertyName = "ListViewEmployees";
        /// <summary>
        /// One provider instance serves every search and page read; DoSearchCommand calls Prepare
        /// on it only when the filter text changes, and the count and page reads that follow use it
        /// as prepared.
        /// </summary>
        private readonly IFindEmployeeProvider employeeProvider = EmployeeProviderFactory.GetFindEmployeeProvider();
        private string filter;
        /// <summary>
        /// Holds only the most recently fetched page; it is cleared on each fetch and
        /// DisplayEmployees copies it into the bound list.
        /// </summary>
        private readonly List<ShortEmployeeDataViewModel> findEmployees = new List<ShortEmployeeDataViewModel>();
        private List<Employee> employees;
        private int totalRecords;
        private int page;
        private bool employeesPresent;
        private readonly PaginationInfo paginationInfo;
        private bool canNavigateNext;
        /// <summary>
        /// locker guards Filter writes from tag reads, while searchLocker serializes whole searches
        /// and page loads.
        /// </summary>
        private readonly Object locker = new Object();
        private readonly Object searchLocker = new Object();
        private string employeesCount;
        
        private List<ShortEmployeeDataViewModel> listViewEmployees;

        private BarcodeScannerUtil barcodeScanner;
        
        public SelectEmployeeViewModel()
        {
            EmployeesPresent = false;
            paginationInfo = new PaginationInfo();

            LeftDrawerItems.Add(new LeftDrawerViewModel(() => Resources.ScanBarcode, StartScanningBarcode, () => true, "BarcodeScanner.png", false));
            // The OCR entry is offered only when OcrSupport is true; both scanner entries deliver
            // their result through BarcodeScanned.
            if (OcrSupport)
            {
                LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ScanOcrCode, () => StartScanningOcr(BarcodeScanned), () => true, "BarcodeScanner.png", false));
            }
        }

        public SelectEmployeeViewModel(string filter) : this()
        {
            this.filter = filter;
        }

        public event EventHandler SearchStarted;

        public Func<string, bool> TryAssignUpcToFocusedField 
        {
            get; set;
        }

        public BarcodeScannerUtil BarcodeScanner
        {
            // Created on first use with the current View, then reused.
            get { return barcodeScanner ?? (barcodeScanner = new BarcodeScannerUtil(View)); }
        }

        public List<ShortEmployeeDataViewModel> ListViewEmployees
        {
            get { return listViewEmployees; }
            set 
            { 
                listViewEmployees = value; 
                RaisePropertyChanged(ListViewEmployeesPropertyName);
            }
        }

        public string Filter
        {
            get { return filter; }
            set { filter = value; RaisePropertyChanged("Filter"); }
        }

        public List<Employee> Employees
        {
            get { return employees; }
            set { employees = value; RaisePropertyChanged("Employees"); }
        }

        public string EmployeesCount
        {
            get { return employeesCount; }
            // This raises "EmployeesCount" so bindings to EmployeesCount are told of the change;
            // "AssetsCount" is raised as well.
            set { employeesCount = value; RaisePropertyChanged("EmployeesCount"); RaisePropertyChanged("AssetsCount"); }
        }

        public bool EmployeesPresent
        {
            get { return employeesPresent; }
            set { employeesPresent = value; RaisePropertyChanged("EmployeesPresent"); RaisePropertyChanged("EmployeesHidden"); }
        }

        public bool EmployeesHidden
        {
            get { return !EmployeesPresent; }
        }

        public int TotalRecords
        {
            get { return totalRecords; }
            // Also raises notices for the properties computed from TotalRecords, so PageInfo and
            // the paging flags refresh along with it.
            set
            {
                totalRecords = value;
                RaisePropertyChanged("TotalRecords");
                RaisePropertyChanged("EmployeesCount");
                RaisePropertyChanged("PageInfo");
                RaisePropertyChanged("PagingDisabled");
                RaisePropertyChanged("PagingEnabled");
                RaisePropertyChanged("CanNavigateNext");
            }
        }

        public int Page
        {
            get { return page; }
            set { page = value; RaisePropertyChanged("Page"); }
        }

        public string AssetsCount
        {
            get { return TotalRecords > 0 ? String.Format("Total: {0}", TotalRecords) : String.Empty; }
        }

        public string PageInfo
        {
            get
            {
                // Page is zero-based, so it is shown plus one; with no records the text is empty.
                return TotalRecords > 0 ? String.Format("Page {0} of {1}", Page + 1, PagingHelper.LastPageIndex(TotalRecords, PageSize) + 1) : String.Empty;
            }
        }

        public bool PagingDisabled
        {
            get { return TotalRecords <= 0; }
        }

        public bool PagingEnabled
        {
            get { return TotalRecords > 0; }
        }

        public bool CanNavigateNext
        {
            get { return canNavigateNext; }
            set { canNavigateNext = value; RaisePropertyChanged("CanNavigateNext"); }
        }
        
        public IMvxCommand SearchEmployeeCommand
        {
            get { return new MvxRelayCommand(DoSearchCommand); }
        }
        
        public IMvxCommand NavigateNextCommand
        {
            get { return new MvxRelayCommand(DoNextCommand); }
        }

        public object SelectEmployeeCommand
        {
            get
            {
                return new MvxRelayCommand<ShortEmployeeDataViewModel>(DoSelectEmployee);
            }
        }

        public void DoNextCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GoogleAnalytics.GaResources.NavigateNext);
            // The page counter is bumped and the next page loaded on a worker thread under
            // searchLocker, so this waits for any running search; append keeps the rows already
            // shown.
            Utils.ThreadPool.QueueUserWorkItem(wait =>
            {
                lock (searchLocker)
                {
                    paginationInfo.CurrentPageNumber++;
                    UpdateEmployeesList(true);
                }
            });
        }

        private void UpdateEmployeesList(bool append)
        {
            PopulateEmployees();
            DisplayEmployees(append);
            UpdateDisplayedInformation();
        }

        private void DoSelectEmployee(ShortEmployeeDataViewModel obj)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GoogleAnalytics.GaResources.ListItemSelect);
            if (Bag != null)
            {
                // The handler runs before the view closes and is then cleared, so later selections
                // through this bag do nothing until a new handler is set.
                var toInvoke = Bag.SelectedHandler;
                if (toInvoke != null && obj != null)
                {
                    toInvoke(obj);
                    DoClose(false);
                    Bag.SelectedHandler = null;
                }
            }
        }
        
        public void DoSearchCommand()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GoogleAnalytics.GaResources.Search);
            // The whole search runs on a worker thread under searchLocker, and the
            // LongMethodUserFeedback object is disposed at the end of the block even if a step
            // throws.
            Utils.ThreadPool.QueueUserWorkItem(wait => 
            {
                lock (searchLocker)
                using (new LongMethodUserFeedback(this))
                {

                    if (SearchStarted != null)
                    {
                        // SearchStarted is raised through InvokeOnMainThread, so its handlers run
                        // on the main thread rather than on this worker.
                        InvokeOnMainThread(() => SearchStarted(this, EventArgs.Empty));
                    }
                    // Prepare runs only when the filter differs from the one last searched;
                    // repeating the same search reuses the prepared provider and just restarts at
                    // page zero.
                    if (paginationInfo.FilterText != Filter)
                    {
                        employeeProvider.Prepare(Filter);
                    }
                    paginationInfo.FilterText = Filter;
                    paginationInfo.CurrentPageNumber = 0;
                    paginationInfo.TotalAssets = employeeProvider.GetCount();
                    PopulateEmployees();
                    DisplayEmployees(false);
                    UpdateDisplayedInformation();
                }
            });
        }

        private void DisplayEmployees(bool append)
        {
            var tmp = new List<ShortEmployeeDataViewModel>();
            // Appending copies the rows already shown ahead of the new page; a fresh list is
            // always assigned, so bindings see a property change rather than an in-place edit.
            if (append && ListViewEmployees != null)
            {
                tmp.AddRange(ListViewEmployees);
            }
            tmp.AddRange(findEmployees);
            EmployeesPresent = tmp.Count > 0;
            ListViewEmployees = tmp;
        }

        private void PopulateEmployees()
        {
            findEmployees.Clear();
            paginationInfo.TotalAssets = employeeProvider.GetCount();
            // On the first page with no filter, an Employee.Empty row goes first, so that page
            // shows one row more than was fetched.
            if (paginationInfo.CurrentPageNumber < 1 && String.IsNullOrEmpty(Filter))
            {
                findEmployees.Add(new ShortEmployeeDataViewModel(this, Employee.Empty));
            }
            foreach (var employee in GetItemsByPage())
            {
                findEmployees.Add(new ShortEmployeeDataViewModel(this, employee));
            }
        }

        private IEnumerable<Employee> GetItemsByPage()
        {
            // offset is the first index of the current page and count its end index, capped at
            // TotalAssets; with PaginationSize 10, page 2 and 25 records, offset is 20, 30 is not
            // below 25 so count is 25 and 5 employees are read. count is stored as
            // CurrentAssetsCount, the number of records reached so far across pages.
            var offset = paginationInfo.CurrentPageNumber * PaginationInfo.PaginationSize;
            var count = offset + PaginationInfo.PaginationSize < paginationInfo.TotalAssets
                            ? offset + PaginationInfo.PaginationSize
                            : paginationInfo.TotalAssets;
            paginationInfo.CurrentAssetsCount = count;
            return employeeProvider.GetEmployees(offset, count - offset);
        }

        private void UpdateDisplayedInformation()
        {
            // With the numbers above this reads "Employees(25/25)".
            EmployeesCount = "Employees(" + paginationInfo.CurrentAssetsCount + "/" + paginationInfo.TotalAssets + ")";

            // Next-page navigation is offered only while paginationInfo does not report the last
            // page.
            CanNavigateNext = !paginationInfo.IsLastPage;
        }

        public void DoSelectItemCommand(ShortEmployeeDataViewModel shortEmployeeDataViewModel)
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GoogleAnalytics.GaResources.ListItemSelect);

            if (Bag != null)
            {
                // Rows built by PopulateEmployees reach this method through their own
                // SelectEmployeeCommand; it follows the same invoke, close and clear order as
                // DoSelectEmployee.
                var toInvoke = Bag.SelectedHandler;
                if (toInvoke != null && shortEmployeeDataViewModel != null)
                {
                    toInvoke(shortEmployeeDataViewModel);
                    DoClose(false);
                    Bag.SelectedHandler = null;
                }
            }
        }

        #region ViewModelBag Class

        public class ViewModelBag : IViewModelBag
        {
            #region Public Properties

            /// <summary>
            /// Receives the chosen row; it is set by whoever opens this view and cleared after one
            /// selection.
            /// </summary>
            public Action<ShortEmployeeDataViewModel> SelectedHandler { get; set; }

            public ViewModelBag()
            {
            }

            #endregion

        }

        #endregion

        public void StartScanningBarcode()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "List item click", GoogleAnalytics.GaResources.StartScanningBarcode);
            // The panel is hidden before scanning starts, and the result comes back through
            // BarcodeScanned.
            HidePanel();
            BarcodeScanner.StartScanning(BarcodeScanned);
        }
        
        public void BarcodeScanned(ScanResultEventArgs e)
        {
            // A scan is wrapped as a single BarcodeTag and sent down the same path as RFID reads,
            // then the read is marked complete.
            OnTagsRead(new BarcodeTag(e.Barcode));
            OnTagsReadCompleted();
        }

        private void OnTagsRead(ITag tag)
        {
            OnTagsRead(new List<ITag> { tag });
        }
                        
        protected override void OnTagsRead(List<ITag> tags)
        {
            if (tags != null)
            {
                foreach (var tag in tags)
                {
                    // Tags with empty IDs are skipped; tags that IgnoreTag rejects call
                    // StopProgress and are skipped without a beep.
                    if (!String.IsNullOrEmpty(tag.ID))
                    {
                        if (IgnoreTag(tag))
                        {
                            StopProgress();
                            continue;
                        }

                        // When several tags arrive, each one overwrites Filter, so the last
                        // accepted tag's UPC or EPC is what gets searched.
                        lock (locker)
                        {
                            if (tag is BarcodeTag)
                            {
                                Filter = (tag as BarcodeTag).Upc;
                            }
                            else if (tag is RfidTag)
                            {
                                Filter = (tag as RfidTag).Epc;
                            }
                        }

                        AudioPlayer.Instance.RfIdTagBeep();
                    }
                }

                // The search runs whenever Filter is non-empty after the loop, including when no
                // tag in this batch changed it.
                if (!String.IsNullOrEmpty(Filter))
                {
                    DoSearchCommand();
                }
            }
        }
    }
}
