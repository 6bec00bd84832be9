/*
 * Lets the user build or change one parent asset and its list of child assets, then commit that
 * association. Scans from the barcode scanner, OCR, RFID reader or a passed-in tag go through the
 * nested ParentChildAssociationsAssetProvider. The provider looks up each asset and decides
 * whether it becomes the parent or is appended as a child. Slow work runs on thread-pool threads
 * inside LongMethodUserFeedback scopes, and user choices come back through ShowDialog callbacks.
 * The static locker guards reads and replacements of Children. Dirty is set whenever the in-memory
 * association changes, and DoClose checks it to offer saving before leaving.
 */
namespace DrabeLix.Core.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using Cirrious.MvvmCross.Commands;
	using Cirrious.MvvmCross.Interfaces.ViewModels;
    using Cirrious.MvvmCross.ViewModels;
	using Common.Entities;
	using Common.Entities.Assets;
	using Common.Entities.Enums;
	using Interfaces;
	using Providers;
	using CytaNo.Components.TagReader;
	using Common;
	using Common.Configuration;
	using Common.Configuration.DataAccess;
	using Common.Entities.Locations;
	using Common.Log;
	using Common.Managers;
	using Core.GoogleAnalytics;
	using Core.Utils;
	using Client;
    using Devices;
	using Plugins.BarcodeScanner;
	using ConfigurationManager = DrabeLix.Common.Configuration.ConfigurationManager;

	/// <summary>
	/// The view model keeps the on-screen state: ParentAsset, Children and the derived presence
	/// flags. The provider it owns does the lookups, dialogs and commits, and writes its results
	/// back through the view model's setters.
	/// </summary>
	public class AssociationParentChildViewModel : BaseBagViewModel<AssociationParentChildViewModel.ViewModelBag>, ISelectableViewModel
	{
		#region Fields
		private static readonly ILog Log = LogManager.GetLogger(typeof(AssociationParentChildViewModel));
		private readonly ParentChildAssociationsAssetProvider provider;
	    private BarcodeScannerUtil barcodeScanner;
		/// <summary>
		/// Static, so every instance of this view model shares one lock. It guards reads and
		/// reassignments of Children, which thread-pool callbacks and UI commands both touch.
		/// </summary>
		private static readonly object locker = new object();
        private List<AssetItemViewModel> children;
        private AssetItemViewModel parentAsset;
        /// <summary>
        /// Buffer between OnTagsRead and OnTagsReadCompleted. Only the latest batch is kept,
        /// because each OnTagsRead call overwrites it.
        /// </summary>
        private List<ITag> readedTags;
        private string locationName;
        #endregion

        #region Constructors
        /// <summary>
        /// The provider is created before anything else because the final Initialize call depends
        /// on it. Children starts as an empty list, not null, so the presence flags and
        /// AddToChildren have a list to work with.
        /// </summary>
        public AssociationParentChildViewModel()
        {
            provider = new ParentChildAssociationsAssetProvider(this);

            MultipleAssetTagsSupport = ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.MultipleAssetTagsSupport ?? false;

            lock (locker)
            {
                Children = new List<AssetItemViewModel>();
            }

            // Both this line and the Initialize call at the end read Bag with null-conditional
            // fallbacks, so an absent Bag gives an empty location name and Guid.Empty. Guid.Empty
            // makes the provider clear the parent and children.
            LocationName = this.Bag?.LocationName ?? string.Empty;

            // Drawer entries in order: barcode scan, optional OCR scan, transmit-power slider,
            // trigger-pull mode toggle. The slider and toggle are enabled only while the reader is
            // connected. OCR results go to the same BarcodeScanned handler as camera barcodes.
            LeftDrawerItems.Add(new LeftDrawerViewModel(() => this.ScanBarcodeButtonTitle, StartScanningBarcode, () => true, "BarcodeScanner.png", false));

            if (OcrSupport)
            {
                LeftDrawerItems.Add(new LeftDrawerViewModel(() => this.ScanOcrButtonTitle, () => this.StartScanningOcr(BarcodeScanned), () => true, "BarcodeScanner.png", false));
            }

            LeftDrawerItems.Add(new LeftDrawerSliderViewModel(
                   Resources.TransmitPower, 
                   ReaderFactory.Instance.MinTransmitPower,
                   ReaderFactory.Instance.MaxTransmitPower,
                   ReaderFactory.Instance.CurrentTransmitPower,
                   Resources.TransmitPowerDisplayFormat,
                   () => ReaderFactory.Instance.CurrentTransmitPower,
                   value => ReaderFactory.Instance.SaveTransmitPower(value, this),
                   () => ReaderFactory.Instance.IsConnected,
                   true));
            
            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ScanBarcodeOnSingleTriggerPull, () => new ReaderSettingsManager().GetTriggerPullModeForAssociation(ReaderFactory.Instance.ReaderType), ReaderFactory.Instance.ChangeTriggerPullModeForAssociation, "TagReadIcon.png", () => ReaderFactory.Instance.IsConnected, true));

		    // Cleared here so that building the initial state does not count as an unsaved change.
		    // Initialize sets Dirty again only when a tag was passed in the bag.
		    this.Dirty = false;

			this.Initialize(Bag?.AssetGuidID ?? Guid.Empty);
        }

        #endregion

        #region Properties
        public bool Dirty { get; set; }
        
		public bool MultipleAssetTagsSupport { get; }

		/// <summary>
		/// Created lazily on first access, then reused for the life of the view model.
		/// </summary>
		public BarcodeScannerUtil BarcodeScanner => this.barcodeScanner ?? (this.barcodeScanner = new BarcodeScannerUtil(View));

		/// <summary>
		/// Each read of these command properties returns a new relay command instance. The save
		/// command passes no success callback, so a commit from it does not close the view.
		/// </summary>
		public IMvxCommand StartScanningBarcodeCommand => new MvxRelayCommand(this.StartScanningBarcode);

		public IMvxCommand SaveCommand => new MvxRelayCommand(() => this.DoSave(null));

	    public bool NoAssetsPresent => !ChildrenPresent && !ParentAssetPresent;

		public bool AssetsPresent => this.ChildrenPresent || this.ParentAssetPresent;

	    /// <summary>
	    /// A null Children list makes the lifted comparison false, so ChildrenPresent is false and
	    /// ChildrenNotPresent is true.
	    /// </summary>
	    public bool ChildrenPresent => Children?.Count > 0;

        public bool ChildrenNotPresent => !(Children?.Count > 0);

		public string LocationName
		{
			get => this.locationName;
		    set
			{
				this.locationName = value;
				RaisePropertyChanged(nameof(LocationName));
			}
		}

        /// <summary>
        /// The setter raises notifications for every derived flag, including the parent ones,
        /// because NoAssetsPresent and AssetsPresent depend on both sides. Changing the list
        /// contents without calling this setter would leave bound views stale.
        /// </summary>
        public List<AssetItemViewModel> Children
		{
            get => this.children;
            set
            {
                this.children = value;
                RaisePropertyChanged(nameof(Children));
                RaisePropertyChanged(nameof(ChildrenPresent));
                RaisePropertyChanged(nameof(this.ChildrenNotPresent));
                RaisePropertyChanged(nameof(NoAssetsPresent));
                RaisePropertyChanged(nameof(AssetsPresent));
                RaisePropertyChanged(nameof(ParentAssetPresent));
                RaisePropertyChanged(nameof(ParentAssetNotPresent));
            }
        }

        public bool ParentAssetPresent => ParentAsset?.Asset != null;

        public bool ParentAssetNotPresent => ParentAsset?.Asset == null;

        public string ParentAssetName => ParentAsset?.AssetName ?? string.Empty;

		/// <summary>
		/// The setter also rebuilds ParentAssets as a list of zero or one element. That lets views
		/// show the parent with the same list binding used for children, and DoSelectItemCommand
		/// looks up the parent's index in it.
		/// </summary>
		public AssetItemViewModel ParentAsset
		{
			get => this.parentAsset;
		    set
			{
				this.parentAsset = value;
                RaisePropertyChanged(nameof(ParentAsset));
                RaisePropertyChanged(nameof(ParentAssetName));
                RaisePropertyChanged(nameof(ParentAssetPresent));
                RaisePropertyChanged(nameof(ParentAssetNotPresent));
                RaisePropertyChanged(nameof(NoAssetsPresent));
                RaisePropertyChanged(nameof(AssetsPresent));

                var parents = new List<AssetItemViewModel>();

                if (value != null)
                {
                    parents.Add(value);
                }

                ParentAssets = parents;

                RaisePropertyChanged(nameof(ParentAssets));
            }
		}

		public Action<AssetItemViewModel, bool, int> ItemSelected { get; set; }

		public List<AssetItemViewModel> ParentAssets { get; set; }

		/// <summary>
		/// If no Upc configuration title is set, the format gives an empty name, as in "Scan ''".
		/// </summary>
		public string ScanBarcodeButtonTitle => string.Format("Scan '{0}'", AssetContext.Instance.AssetConfiguration.Upc?.Title);

		public string ScanOcrButtonTitle => string.Format("Scan with OCR '{0}'", AssetContext.Instance.AssetConfiguration.Upc?.Title);

		public object SelectItemCommand => new MvxRelayCommand<AssetItemViewModel>(this.DoSelectItemCommand);

		#endregion
		
		#region Methods
		/// <summary>
		/// Works out which list the tapped item belongs to and its position there, then passes
		/// item, isParent and index to ItemSelected. For example, tapping the current parent gives
		/// isParent true and index 0, because ParentAssets holds only the parent. Tapping the third
		/// child gives false and 2. An item found in neither list gives index -1.
		/// </summary>
		public void DoSelectItemCommand(AssetItemViewModel item)
		{
			if (item?.Asset == null)
			{
				this.ReportError(Resources.AssetIsNotSelected);
				return;
			}

			var parent = this.ParentAsset;

			int index;
			bool isParent;

		    lock (locker)
		    {
		        if (parent != null && item == parent)
		        {
		            isParent = this.ParentAssets?.Contains(item) ?? false;

		            if (isParent)
		            {
		                index = this.ParentAssets.IndexOf(item);
		            }
		            else
		            {
		                index = this.Children?.IndexOf(item) ?? -1;
		            }
		        }
		        else
		        {
		            index = this.Children?.IndexOf(item) ?? -1;
		            isParent = false;
		        }
		    }
		    this.ItemSelected?.Invoke(item, isParent, index);
		}

		/// <summary>
		/// Runs on a thread-pool thread and opens the offline details view with editing, finding
		/// and online mode turned off. The isParent argument is accepted but not used here.
		/// </summary>
		public void DoViewAssetDetails(AssetItemViewModel item, bool isParent)
		{
			ThreadPool.QueueUserWorkItem(wait =>
			{
				using (new LongMethodUserFeedback(this))
				{
					if (item == null || item.Asset == null)
					{
						this.ReportError(Resources.AssetIsNotSelected);
						return;
					}

					RequestNavigate<OfflineAssetDetailsViewModel>(new OfflineAssetDetailsViewModel.ViewModelBag { Asset = item.Asset },
						new { allowEditAsset = false.ToString(), allowFindAsset = false.ToString(), onlineModeStr = false.ToString() });
				}
			});
		}

        /// <summary>
        /// Validates on a worker thread, then hands off to the provider. The provider checks
        /// location permissions before it navigates to the edit view.
        /// </summary>
        public void DoEditAsset(AssetItemViewModel item, bool isParent)
        {
            ThreadPool.QueueUserWorkItem(wait =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    if (item?.Asset == null)
                    {
                        this.ReportError(Resources.AssetIsNotSelected);
                        return;
                    }

                    provider.DoEditAsset(item, isParent);
                }
            });
        }

		/// <summary>
		/// The provider only shows a confirmation dialog here. The removal itself happens in the
		/// dialog's Yes callback, and removing the parent also clears every child.
		/// </summary>
		public void DoDeleteAsset(AssetItemViewModel item, bool isParent)
		{
			ThreadPool.QueueUserWorkItem(wait =>
			{
				using (new LongMethodUserFeedback(this))
				{
					if (item == null || item.Asset == null)
					{
						this.ReportError(Resources.AssetIsNotSelected);
						return;
					}

					if (isParent)
					{
						this.provider.RemoveParent(item);
					}
					else
					{
						this.provider.RemoveChild(item);
					}
				}
			});
		}

        /// <summary>
        /// With unsaved changes, No closes without saving. Yes saves and passes the close as the
        /// success callback, so the view closes only after the provider reports a successful
        /// commit. If validation in Save fails, the view stays open.
        /// </summary>
        public override void DoClose(bool animated)
        {
            if (this.Dirty)
            {
                ShowDialog(Resources.SaveAsset,
                           () => base.DoClose(animated), Resources.No,
                           () => this.DoSave(() => base.DoClose(animated)), Resources.Yes);
            }
            else
            {
                base.DoClose(animated);
            }
        }

	    /// <summary>
	    /// The success action reaches OperationSuccees through the provider's commit paths. Paths
	    /// that report an error never call it.
	    /// </summary>
	    private void DoSave(Action sucess)
		{
			ThreadPool.QueueUserWorkItem(wait => 
			{
				using (new LongMethodUserFeedback(this))
				{
					this.provider.Save(sucess);
				}
			});
		}

	    /// <summary>
	    /// Used for RFID tag reads. The tag goes to the same lookup path as barcodes, but with
	    /// TagType.Rfid and without forcing a parent update.
	    /// </summary>
	    public void DoScanTagComplete(string tag)
	    {
	        if (string.IsNullOrEmpty(tag))
	        {
	            ReportInfo(Resources.TagWasNotRead);
	            return;
	        }

	        ThreadPool.QueueUserWorkItem(wait =>
	        {
	            using (new LongMethodUserFeedback(this))
	            {
	                this.provider.GetAsset(tag, TagType.Rfid, false);
	            }
	        });
	    }

        #region BarcodeScan

		/// <summary>
		/// The drawer panel is hidden before the camera scanner starts. The scan result arrives
		/// asynchronously in BarcodeScanned.
		/// </summary>
		public void StartScanningBarcode()
		{
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.StartScanningBarcode);
	        HidePanel();
            BarcodeScanner.StartScanning(BarcodeScanned);
		}

		public void BarcodeScanned(ScanResultEventArgs e)
		{
		    if (string.IsNullOrEmpty(e.Barcode))
		    {
		        ReportInfo(Resources.TagWasNotRead);
		        return;
		    }

		    ThreadPool.QueueUserWorkItem(wait =>
		    {
		        using (new LongMethodUserFeedback(this))
		        {
		            this.provider.GetAsset(e.Barcode, TagType.Barcode, false);
		        }
		    });
		}

        /// <summary>
        /// Only stores the batch. Processing waits for OnTagsReadCompleted so that a whole trigger
        /// pull is handled at once.
        /// </summary>
        protected override void OnTagsRead(List<ITag> tags)
        {
            this.readedTags = tags;
        }

        /// <summary>
        /// The buffer is copied and then nulled first, so reads arriving during processing start a
        /// new batch. The batch counts as empty when the first tag has no ID. Without a parent,
        /// only the first tag is kept, so one scan yields one parent rather than many lookups
        /// racing for that role. Beacon tags are skipped, barcodes are looked up by UPC, and RFID
        /// tags by EPC.
        /// </summary>
        protected override void OnTagsReadCompleted()
        {
            ThreadPool.QueueUserWorkItem(wait =>
            {
                using (new LongMethodUserFeedback(this))
                {
                    var tags = this.readedTags?.ToList();

                    /* Cleanup readed tags*/
                    this.readedTags = null;

                    if (tags == null || tags.Count == 0 || string.IsNullOrEmpty(tags[0].ID))
                    {
                        ReportInfo(Resources.TagWasNotRead);
                        return;
                    }

                    if (this.ParentAsset == null)
                    {
                        tags = new List<ITag> { tags.FirstOrDefault() };
                    }

                    foreach (var tag in tags)
                    {
                        if (tag is BarcodeTag)
                        {
                            var upc = (tag as BarcodeTag).Upc;

                            this.provider.GetAsset(upc, TagType.Barcode, false);
                        }
                        else if (!(tag is BeaconReaderFactory.BeaconTag) && tag is RfidTag)
                        {
                            this.provider.GetAsset((tag as RfidTag).Epc, TagType.Rfid, false);
                        }
                    }
                }
            });
        }

        #endregion
        #region Helpers

        /// <summary>
        /// The async lambda lets the one-second delay run without blocking a thread-pool thread.
        /// When the bag carries a tag, the asset for that tag is created after the provider loads,
        /// with forceParentUpdate true, so the new asset is processed as the parent. With no tag
        /// and no parent found, the user is prompted to scan one.
        /// </summary>
        private void Initialize(Guid assetGuid)
        {
			ThreadPool.QueueUserWorkItem(async wait =>
			{
				using (new LongMethodUserFeedback(this))
				{
                    this.provider.Initialize(assetGuid);

					if (!string.IsNullOrEmpty(this.Bag?.Tag))
					{
                        await Task.Delay(TimeSpan.FromSeconds(1));

					    this.Dirty = true;

						this.provider.AddNewAsset(this.Bag.Tag, this.Bag.TagType, true);
					}
					else if (this.ParentAsset == null)
					{
						this.ReportInfo("Scan Parent to Create or Get Relationship");
					}
				}
			});
		}

		/// <summary>
		/// Runs after a successful commit. It clears Dirty so closing won't prompt again, reports
		/// success (the callback, such as closing the view, is passed to ReportInfo), and then
		/// resets the screen to an empty parent and child list.
		/// </summary>
		private void OperationSuccees(Action success)
		{
		    this.Dirty = false;

			this.ReportInfo(Resources.OperationWasSuccessfullyCommited, success);

			this.ParentAsset = null;

			lock (locker)
			{
				this.Children = new List<AssetItemViewModel>();
			}
		}

		#endregion
		#endregion

		#region Nested
		/// <summary>
		/// LeafLocationIDs must contain at least one id before saving or creating an asset, because
		/// both call First() on it. Tag and TagType, when set, trigger creation of a new asset
		/// right after loading.
		/// </summary>
		public class ViewModelBag : IViewModelBag
		{
			public Guid AssetGuidID { get; set; }

            public string LocationName { get; set; }

			public List<int> LeafLocationIDs { get; set; }

			public string Tag { get; set; }

			public TagType TagType { get; set; }
		}

		/// <summary>
		/// Holds the lookup, edit, create and commit logic, and writes results back into the owning
		/// view model. Its methods run on thread-pool threads started by the view model or by its
		/// own dialog callbacks.
		/// </summary>
		public class ParentChildAssociationsAssetProvider
		{
			private readonly AssociationParentChildViewModel viewModel;
			private readonly UpcEpcAssociationsManager associationsManager = new UpcEpcAssociationsManager();
			private readonly AssetsManager assetsManager;

			public ParentChildAssociationsAssetProvider(AssociationParentChildViewModel viewModel)
			{
				this.viewModel = viewModel;
				this.assetsManager = new AssetsManager(AppServiceInfo.Instance.AssetCenterClient.Capabilities);
			}
                                        
			/// <summary>
			/// Loads the starting state for an asset id. A root asset becomes the parent, and its
			/// children are loaded. A child asset leads to its parent being loaded along with that
			/// parent's children, which include the scanned asset. If the child's parent cannot be
			/// found locally, a dialog offers to promote the child. In that case assetFound stays
			/// false, so the state is cleared right away and only filled in later if the user
			/// answers Yes.
			/// </summary>
			public void Initialize(Guid assetGuid)
			{
				var assetFound = false;

				if (assetGuid != Guid.Empty)
				{
                    var asset = this.assetsManager.Get(assetGuid);

                    // A null ParentAssetGuidID marks a root asset. The asset itself becomes the
                    // parent.
                    if (asset != null && (asset.ParentAssetGuidID == null))
					{
                        var parentAsset = asset;

						this.viewModel.ParentAsset = new AssetItemViewModel(this.viewModel, parentAsset);

                        var children = new List<AssetItemViewModel>();

                        var childrenAssets = this.assetsManager.GetChildren(assetGuid);

                        if (childrenAssets != null)
						{
                            children.AddRange(childrenAssets.Select(c => new AssetItemViewModel(this.viewModel, c)));
						}

						lock (locker)
						{
                            this.viewModel.Children = children;
						}

						assetFound = true;
					}
                    else if (asset != null && (asset.ParentAssetGuidID != null))
                    {
                        var parentAsset = this.assetsManager.Get(asset.ParentAssetGuidID.Value);

                        if (parentAsset != null)
                        {
                            this.viewModel.ParentAsset = new AssetItemViewModel(this.viewModel, parentAsset);

                            var children = new List<AssetItemViewModel>();

                            var childrenAssets = this.assetsManager.GetChildren(asset.ParentAssetGuidID.Value);

                            if (childrenAssets != null)
                            {
                                children.AddRange(childrenAssets.Select(c => new AssetItemViewModel(this.viewModel, c)));
                            }

                            lock (locker)
                            {
                                this.viewModel.Children = children;
                            }

                            assetFound = true;
                        }
                        else
                        {
                            if (this.assetsManager.Get(asset.ParentAssetGuidID.Value) == null)
                            {
                                this.viewModel.ShowDialog($"Unable to find Parent asset for the asset {asset.DisplayText ?? asset.GuidID.ToString()}. Probably it is not synchronized on VAT 2Go. Do you want to set asset {asset.DisplayText ?? asset.GuidID.ToString()} as Parent?",
                                    () =>
                                    {
                                        // The Yes callback runs on its own worker thread.
                                        // Detaching the parent id makes the asset a root in memory
                                        // only. Its own stored children are loaded, and Dirty is
                                        // set so that closing asks to save.
                                        ThreadPool.QueueUserWorkItem(w =>
                                         {
                                             using (new LongMethodUserFeedback(viewModel))
                                             {
                                                 // This changes the loaded asset only in memory.
                                                 // It is then set directly as the new parent with
                                                 // its own children; nothing is saved until commit.
                                                 asset.ParentAssetGuidID = null;
                                                 this.viewModel.Dirty = true;
                                                 this.viewModel.ParentAsset = new AssetItemViewModel(this.viewModel, asset);
                                                 var ownChildren = this.assetsManager.GetChildren(asset.GuidID);
                                                 lock (locker)
                                                 {
                                                     this.viewModel.Children = ownChildren?.Select(c => new AssetItemViewModel(this.viewModel, c)).ToList() ?? new List<AssetItemViewModel>();
                                                 }
                                             }
                                         });
                                    }, Resources.Yes,
                                    () => { }, Resources.Cancel);
                            }
                        }
					}
				}

				// Any path that found no usable parent resets to an empty state, so stale data
				// from a previous asset is not shown.
				if (!assetFound)
				{
					this.viewModel.ParentAsset = null;

					lock (locker)
					{
						this.viewModel.Children = new List<AssetItemViewModel>();
					}
				}
			}

        /// <summary>
        /// Looks up an asset by tag and tag type. If found, ProcessAsset decides whether it is the
        /// parent or a child. If a parent exists but there are still no children, the user is told
        /// to scan a child. If no asset is found, a dialog offers creation through AddNewAsset with
        /// the same forceParentUpdate value. Empty tags are ignored without any message.
        /// </summary>
        public void GetAsset(string tag, TagType tagType, bool forceParentUpdate)
        {
            if (!string.IsNullOrEmpty(tag))
            {
                var asset = this.assetsManager.GetByTag(tagType, tag, this.viewModel.MultipleAssetTagsSupport);

                if (asset != null)
                {
                    this.viewModel.Dirty = true;
                    this.ProcessAsset(asset, forceParentUpdate);
                    var children = 0;

                    lock (locker)
                    {
                        children = this.viewModel.Children?.Count ?? 0;
                    }

                    if (this.viewModel.ParentAsset != null && children == 0)
                    {
                        this.viewModel.ReportInfo("Scan Child to continue");
                    }
                }
                else
                {
                    this.viewModel.ShowDialog($"Asset with tag: {tag} was not found. Do you want to create asset?", () =>
                    {
                        this.viewModel.Dirty = true;
                        this.AddNewAsset(tag, tagType, forceParentUpdate);
                    }, Resources.Yes, () => { }, Resources.Cancel);
                }
            }
        }

        /// <summary>
        /// Dirty is cleared rather than set because, with both parent and children gone, there is
        /// nothing left to commit.
        /// </summary>
        public void RemoveParent(AssetItemViewModel item)
        {
            if (item != null)
            {
                viewModel.ShowDialog($"Do you want to remove parent asset {item.AssetName}? Childrent will be cleared too.",
                                     () =>
                                     {
                                         this.viewModel.Dirty = false;

                                         this.viewModel.ParentAsset = null;
                                         lock (locker)
                                         {
                                             this.viewModel.Children = new List<AssetItemViewModel>();
                                         }
                                     }, Resources.Yes,
                                     () => { }, Resources.Cancel);
            }
        }

        /// <summary>
        /// Matches by GuidID, not by reference, so a different item wrapping the same asset still
        /// removes the right entry. After the in-place removal, the list is reassigned as a new
        /// copy so the Children setter runs and bound views are notified.
        /// </summary>
        public void RemoveChild(AssetItemViewModel item)
        {
            if (item != null)
            {
                viewModel.ShowDialog($"Do you want to remove selected asset: {item.AssetName}?",
                                     () =>
                                     {
                                         lock (locker)
                                         {
                                             var childItem = this.viewModel.Children?.FirstOrDefault(c => c.Asset.GuidID == item.Asset.GuidID);

                                             if (childItem != null)
                                             {
                                                 this.viewModel.Dirty = true;

                                                 this.viewModel.Children.Remove(childItem);
                                                 this.viewModel.Children = new List<AssetItemViewModel>(this.viewModel.Children);
                                             }
                                         }
                                     },
                                     Resources.Yes,
                                     () => { },
                                     Resources.Cancel);
            }
        }

        /// <summary>
        /// Commits the association. Without a parent, an error is reported. With an empty in-memory
        /// child list, the stored children are looked up: if there are any, the user may confirm
        /// breaking the association; if none, NoChildren is reported. Otherwise the children are
        /// committed. When the parent's location differs from the first leaf location, the user is
        /// asked whether to move the parent too. A parent location of 0 never triggers that
        /// question.
        /// </summary>
        public void Save(Action success)
		{
		    var parent = this.viewModel.ParentAsset?.Asset;

			if (parent == null)
			{
				this.viewModel.ReportError(Resources.ParentAssetIsNotPresent);
				return;
			}

			List<AssetItemViewModel> childrenLocal = null;

			lock (locker)
			{
				childrenLocal = this.viewModel.Children?.ToList();
			}

			if (childrenLocal == null || childrenLocal.Count == 0)
			{
                // Uses ToList() on the result, so GetChildren must not return null here.
                var childrenAssets = this.assetsManager.GetChildren(parent.GuidID).ToList();

                if (childrenAssets.Count > 0)
                {
                    this.viewModel.ShowDialog($"Asset {this.viewModel.ParentAssetName} does not have child assets. Do you want to commit operation?", () =>
                                         {
                                             ThreadPool.QueueUserWorkItem(w =>
                                             {
                                                 using (new LongMethodUserFeedback(viewModel))
                                                 {
                                                     this.assetsManager.BreakParentChildAssociation(parent, childrenAssets);
                                                     this.viewModel.OperationSuccees(success);
                                                 }
                                             });
                                         }, Resources.Yes,
                                         () => { }, Resources.Cancel);
                }
                else
                {
                    this.viewModel.ReportError(Resources.NoChildren);
                }
            }
			else
			{
				// The snapshot is taken again under the lock just before committing. The commit
				// callbacks below capture this copy, so later changes to Children do not affect a
				// commit already queued.
				lock (locker)
				{
					childrenLocal = this.viewModel.Children?.ToList();
				}

				var parentLocationId = parent.LocationID;
                var locationId = this.viewModel.Bag.LeafLocationIDs.First();

                if (parentLocationId != locationId && parentLocationId != 0)
				{
				    var manager = new LocationsManager();

                    // A location id of -1 maps to Location.UnassignedLocation instead of a lookup.
                    // For example, parent at 5 with leaf 12 asks to move it from 5 to 12. Parent
                    // at 12 with leaf 12 commits directly.
                    var newLocation = locationId == -1 ? Location.UnassignedLocation : manager.Get(locationId);
                    var oldLocation = parentLocationId == -1 ? Location.UnassignedLocation : manager.Get(parentLocationId);

                    this.viewModel.ShowDialog($"Do you want to move parent asset {parent.DisplayText} from location {oldLocation?.FullName ?? oldLocation?.Name} to {newLocation?.FullName ?? newLocation?.Name}?",
						() =>
						{
						    ThreadPool.QueueUserWorkItem(w =>
						    {
						        using (new LongMethodUserFeedback(this.viewModel))
						        {
						            this.assetsManager.SetParentChildAssociation(parent, childrenLocal.Select(c => c.Asset).ToList(), locationId, AppServiceInfo.Instance.User.ID);
						            this.viewModel.OperationSuccees(success);
						        }
						    });
						}, Resources.Yes, 
						() =>
						{
						    ThreadPool.QueueUserWorkItem(w =>
						    {
						        using (new LongMethodUserFeedback(this.viewModel))
						        {
						            this.assetsManager.SetParentChildAssociation(parent, childrenLocal.Select(c => c.Asset).ToList());
						            this.viewModel.OperationSuccees(success);
						        }
						    });
						}, Resources.NoJustCommitParentChild);
				}
				else
				{
				    ThreadPool.QueueUserWorkItem(w =>
				    {
				        using (new LongMethodUserFeedback(this.viewModel))
				        {
				            this.assetsManager.SetParentChildAssociation(parent, childrenLocal.Select(c => c.Asset).ToList());
				            this.viewModel.OperationSuccees(success);
				        }
				    });
				}
			}
		}

		/// <summary>
		/// With forceParentUpdate set, or with no parent yet, the asset is handled as a parent
		/// candidate; otherwise it is handled as a child. A candidate that already has a stored
		/// parent is reloaded through Initialize, which shows its parent and siblings, only when
		/// the screen is empty. If anything is already shown, an error is reported instead. A root
		/// candidate becomes the parent, and its stored children are loaded when none are shown
		/// yet.
		/// </summary>
		private void ProcessAsset(Asset asset, bool forceParentUpdate)
		{
			if (asset != null)
			{
				if (forceParentUpdate || this.viewModel.ParentAsset == null)
				{
					bool noChildren;

					lock (locker)
					{
                        noChildren = this.viewModel.Children == null || viewModel.Children.Count == 0;
					}

                    if (asset.ParentAssetGuidID != null)
                    {
                        if (noChildren && viewModel.ParentAsset == null)
                        {
                            Initialize(asset.GuidID);
                        }
                        else
                        {
                            var parent = assetsManager.Get(asset.ParentAssetGuidID.Value);

                            this.viewModel.ReportError($"Asset {asset.DisplayText ?? string.Empty} is already child of asset { parent?.DisplayText ?? asset.ParentAssetGuidID.Value.ToString()}. Please modify existing Parent/Child association.");
                        }
                    }
                    else
                    {
                        this.viewModel.ParentAsset = new AssetItemViewModel(this.viewModel, asset);

                        if (noChildren)
                        {
                            this.Initialize(asset.GuidID);
                        }

                        // Checked again after Initialize, which may have filled Children. The
                        // success message appears only when the new parent still has no children.
                        lock (locker)
                        {
                            noChildren = this.viewModel.Children == null || viewModel.Children.Count == 0;
                        }

                        if (noChildren)
                        {
                            this.viewModel.ReportInfo("Parent was successfully Set");
                        }
                    }
                }
                else
				{
                    // An asset already attached to another parent needs confirmation. On Yes, its
                    // parent id is replaced in memory with the current parent's id before it is
                    // added. An asset whose stored parent is already the current parent is added
                    // directly, and AddToChildren skips it if it is already listed.
                    if (asset.ParentAssetGuidID != null && this.viewModel.ParentAsset?.Asset?.GuidID != asset.ParentAssetGuidID)
                    {
                        var parent = this.assetsManager.Get(asset.ParentAssetGuidID.Value);

                        this.viewModel.ShowDialog($"Asset {asset.DisplayText ?? string.Empty} is already child of asset { parent?.DisplayText ?? asset.ParentAssetGuidID.Value.ToString()}. Do you want to set current asset as parent?",
                                                  () =>
                                                  { 
                                                      asset.ParentAssetGuidID = this.viewModel.ParentAsset?.Asset?.GuidID;
                                                      this.AddToChildren(asset);
                                                  },
                                                  Resources.Yes,
                                                  () => { }, Resources.Cancel);
                    }
                    else
                    {
                        this.AddToChildren(asset);
                    }
				}
			}
		}

        /// <summary>
        /// Callback from the edit view through AssetEditRefresher. It refreshes the edited item's
        /// displayed values, and for the parent it also notifies ParentAssetName on the view model,
        /// since that name is read from ParentAsset.
        /// </summary>
        private void ProcessEditAsset(AssetItemViewModel item, bool isParent)
        {
            if (item != null)
            {
                item.UpdateAll();

                if (isParent)
                {
                    this.viewModel.RaisePropertyChanged(nameof(ParentAssetName));
                }
            }
        }
          
        /// <summary>
        /// Works on a snapshot and publishes a new list through the setter. Duplicates by GuidID
        /// and the parent itself are skipped, so the same scan twice, or scanning the parent again,
        /// changes nothing. A null Children list also leaves everything unchanged.
        /// </summary>
        private void AddToChildren(Asset asset)
        {
			List<AssetItemViewModel> children = null;

			lock (locker)
			{
				children = this.viewModel.Children?.ToList();
			}

			if (children != null && asset != null)
			{
				if (children.All(c => c.Asset.GuidID != asset.GuidID))
				{
					if (asset.GuidID != this.viewModel.ParentAsset?.Asset?.GuidID)
					{
						var childrenNew = new List<AssetItemViewModel>(children);

						childrenNew.Add(new AssetItemViewModel(this.viewModel, asset));

						lock (locker)
						{
							this.viewModel.Children = childrenNew;
						}
					}

				}
			}
		}

        /// <summary>
        /// Opens the asset edit view with commitChangesStr true, so that view commits the edit
        /// itself. The location is resolved from the asset's PrevLocationID. Navigation is refused
        /// with an error when the location rules deny editing.
        /// </summary>
        public void DoEditAsset(AssetItemViewModel item, bool isParent)
        {
            var asset = item.Asset;

            var bag = new AssetEditViewModel.ViewModelBag();

            bag.Asset = asset;
            bag.RefreshableViewModel = new AssetEditRefresher(isParent, item, ProcessEditAsset);
       
            var location = LocationProviderFactory.GetLocationWithAssetFieldPermissions(false, asset.PrevLocationID);

            bag.Location = location;

            if (Location.DenyNavigateToAssetEditViewModel(location, asset))
            {
                this.viewModel.ReportError(Location.DenyNavigateToAssetEditViewModelMessage(location, asset));
                return;
            }

            var hint = new { onlineProviderStr = false.ToString(), commitChangesStr = true.ToString(), useOriginalAssetStr = true.ToString(), isNewAssetStr = false.ToString(), updateAssetStr = true.ToString() };
            this.viewModel.RequestNavigate<AssetEditViewModel>(bag, hint);
        }

        /// <summary>
        /// Builds a new asset placed at the first leaf location and owned by the current user. The
        /// scanned tag is stored in the field that matches its type, with that modification marked.
        /// When a stored association exists for the tag, its UPC and EPC (and the beacon id, when
        /// beacons are supported) are copied over, and the other fields are marked modified too.
        /// The edit view is opened with commitChangesStr false. On return, DataRefresher passes the
        /// resulting asset to ProcessAsset on a worker thread. Any exception is logged and the view
        /// stays as it was.
        /// </summary>
        public void AddNewAsset(string tag, TagType tagType, bool forceParentUpdate)
		{
            try
            {
                var beaconSupport = AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport;
                var defaultAsset = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.CreateNewAsset();

                defaultAsset.LocationID = defaultAsset.PrevLocationID = this.viewModel.Bag.LeafLocationIDs.First();
                var locationName = (new OfflineLocationsProvider()).Get(defaultAsset.LocationID).Name;
                defaultAsset.LocationFullName = locationName;
                defaultAsset.PrevLocationFullName = locationName;

                defaultAsset.UserID = AppServiceInfo.Instance.User.ID;
                defaultAsset.PrevUserID = AppServiceInfo.Instance.User.ID;

                if (!string.IsNullOrEmpty(tag))
                {
                    var association = this.associationsManager.GetByTagType(tagType, tag);

                    if (tagType == TagType.Rfid)
                    {
                        defaultAsset.Epc = tag;
                        defaultAsset.MarkModification(AssetModificationType.Epc);
                    }

                    else if (tagType == TagType.Beacon)
                    {
                        defaultAsset.BeaconID = tag;
                        defaultAsset.MarkModification(AssetModificationType.BeaconID);
                    }
                    else
                    {
                        defaultAsset.Upc = tag;
                        defaultAsset.MarkModification(AssetModificationType.Upc);
                    }

                    // Example: for an RFID scan with a stored association, Epc is first set to the
                    // scanned tag and then overwritten by association.Epc. UPC is marked modified
                    // as well, and BeaconID is marked only when beacon support is on.
                    if (association != null)
                    {
                        if (tagType == TagType.Rfid)
                        {
                            defaultAsset.MarkModification(AssetModificationType.Upc);
                            if (beaconSupport)
                            {
                                defaultAsset.MarkModification(AssetModificationType.BeaconID);
                            }
                        }
                        else if (tagType == TagType.Beacon)
                        {
                            defaultAsset.MarkModification(AssetModificationType.Epc);
                            defaultAsset.MarkModification(AssetModificationType.Upc);
                        }
                        else
                        {
                            defaultAsset.MarkModification(AssetModificationType.Epc);
                            if (beaconSupport)
                            {
                                defaultAsset.MarkModification(AssetModificationType.BeaconID);
                            }
                        }

                        if (beaconSupport)
                        {
                            defaultAsset.BeaconID = association.BeaconID;
                        }

                        defaultAsset.Upc = association.Upc;
                        defaultAsset.Epc = association.Epc;
                    }
                }

                var bag = new AssetEditViewModel.ViewModelBag();

                bag.Asset = defaultAsset;
                bag.RefreshableViewModel = new DataRefresher(forceParentUpdate, (a, force) => ThreadPool.QueueUserWorkItem(w =>
                                                                                                             {
                                                                                                                 using (new LongMethodUserFeedback(viewModel))
                                                                                                                 {
                                                                                                                     ProcessAsset(a, force);
                                                                                                                 }
                                                                                                             }));

                var location = LocationProviderFactory.GetLocationWithAssetFieldPermissions(false, defaultAsset.PrevLocationID);

                bag.Location = location;

                if (Location.DenyNavigateToAssetEditViewModel(location, defaultAsset))
                {
                    this.viewModel.ReportError(Location.DenyNavigateToAssetEditViewModelMessage(location, defaultAsset));
                    
                    return;
                }

                var hint = new { onlineProviderStr = false.ToString(), commitChangesStr = false.ToString(), useOriginalAssetStr = true.ToString(), isNewAssetStr = true.ToString(), updateAssetStr = true.ToString() };
			    this.viewModel.RequestNavigate<AssetEditViewModel>(bag, hint);
            }
            catch (Exception ex)
            {
                Log.Error("Unable to create new asset", ex);
            }
		}

			/// <summary>
			/// Passes the edit view's result on as an Asset. Data of any other type becomes null,
			/// which ProcessAsset ignores.
			/// </summary>
			private class DataRefresher : IRefreshableViewModel
			{
				private readonly bool forceParentUpdate;
				private readonly Action<Asset, bool> refreshAction;

				public DataRefresher(bool forceParentUpdate, Action<Asset, bool> action)
				{
					this.forceParentUpdate = forceParentUpdate;
					this.refreshAction = action;
				}
			
				public void Refresh(bool initialRefresh, object data)
				{
					this.refreshAction?.Invoke(data as Asset, this.forceParentUpdate);
				}
			}
            
            /// <summary>
            /// The flag stored in the field named forceParentUpdate receives DoEditAsset's isParent
            /// value. It comes back to ProcessEditAsset as its second argument, and the data passed
            /// to Refresh is ignored in favour of the stored item.
            /// </summary>
            private class AssetEditRefresher : IRefreshableViewModel
            {
                private readonly bool forceParentUpdate;
                private readonly Action<AssetItemViewModel, bool> refreshAction;
                private readonly AssetItemViewModel item;

                public AssetEditRefresher(bool forceParentUpdate, AssetItemViewModel item, Action<AssetItemViewModel, bool> action)
                {
                    this.forceParentUpdate = forceParentUpdate;
                    this.refreshAction = action;
                    this.item = item;
                }
			
                public void Refresh(bool initialRefresh, object data)
                {
                    this.refreshAction?.Invoke(item, this.forceParentUpdate);
                }
            }
		}
		#endregion
	}
}
