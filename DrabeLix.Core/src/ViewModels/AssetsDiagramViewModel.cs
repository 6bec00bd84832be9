/*
 * Loads a location's diagram on a background thread: it reads the stored layout for LocationID,
 * deserializes it, loads the matching PNG from the Diagrams folder and, when ShowAssetCount is
 * set, counts assets per diagram area. Settings arrive through the navigation bag read in the
 * constructor. Views learn that loading has finished through the DiagramLoaded callback, which
 * runs on the main thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DrabeLix.Common.Entities.DiagramView;
using DrabeLix.Common.Managers;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Plugins.File;
using DrabeLix.Core.Utils;
using DrabeLix.Common.Utils;

namespace DrabeLix.Core.ViewModels
{
    public class AssetsDiagramViewModel : BaseBagViewModel<AssetsDiagramViewModel.ViewModelBag>
    {
        public AssetsDiagramViewModel()
        {
            IsSupportInstanceState = true;
            // When Bag is null the three properties keep their defaults.
            if (Bag != null)
            { 
                LocationID = Bag.LocationId;
                ShowAssetCount = Bag.ShowAssetCount;
                PointDescription = Bag.PointDescription;
            }
        }

        private readonly LocationsManager locationsManager = new LocationsManager();
        private readonly AssetsManager assetsManager = new AssetsManager();

        private LocationDiagram locationDiagram;
        private byte[] diagramBytes;
        private Dictionary<int, int> assetsCount;

        public int LocationID { get; set; }
        public bool ShowAssetCount { get; set; }
        public string PointDescription { get; set; }
        public Action DiagramLoaded { get; set; }

		public DrabeLix.Common.Entities.DiagramView.LocationDiagram LocationDiagram
        {
            get { return locationDiagram; }
            set
            {
                locationDiagram = value;
                RaisePropertyChanged(() => LocationDiagram); }
        }
        public byte[] DiagramBytes
        {
            get { return diagramBytes; }
            set
            {
                diagramBytes = value;
                RaisePropertyChanged(() => DiagramBytes); } }
        public Dictionary<int, int> AssetsCount
        {
            get { return assetsCount; }
            set
            {
                assetsCount = value;
                RaisePropertyChanged(() => AssetsCount); }
        }

        public void DataBind()
        {
            // All loading runs on a pool thread; the using block keeps LongMethodUserFeedback
            // alive for the whole run, including the dispatch of the final callback.
            ThreadPool.QueueUserWorkItem(wait =>
                {
                    using (new LongMethodUserFeedback(this))
                    {
                        var item = locationsManager.GetDiagramLayout(LocationID);
                        // With no stored layout nothing is loaded, but DiagramLoaded is still
                        // raised.
                        if (item != null)
                        {
                            // Item2 holds the serialized layout; it is written straight into the
                            // backing field, so LocationDiagram raises no change notice and
                            // DiagramLoaded serves as the completion signal.
                            LocationDiagramSerializerHelper.TryDeserialize(item.Item2, out locationDiagram);
                            // Item1 names the image file: an Item1 of 7 resolves to Diagrams/7.png
                            // under the file store's EnvironmentFolderPath.
                            DiagramBytes =
                                this.GetService<IMvxSimpleFileStoreService>()
                                    .GetImageBytes(Path.Combine(this.GetService<IMvxSimpleFileStoreService>().EnvironmentFolderPath, "Diagrams",
                                        string.Format("{0}.png", item.Item1)));
                            if (ShowAssetCount)
                            {
                                if (locationDiagram?.LocationAreas != null)
                                {
                                    // Each area ID is counted with its own query; a repeated area
                                    // ID keeps a single entry.
                                    Dictionary<int, int> assets = new Dictionary<int, int>();
                                    foreach (var locationArea in locationDiagram?.LocationAreas)
                                    {
                                        var count = assetsManager.GetCount(new List<int> { locationArea.LocationId });
                                        assets[locationArea.LocationId] = count;
                                    }
                                    // Assigned after the loop, so bindings only see the
                                    // completed dictionary.
                                    AssetsCount = assets;
                                }
                            }
                        }
                        // Raised on the main thread whether or not a layout was found, so handlers
                        // can update the UI directly.
                        InvokeOnMainThread(() =>
                            {
                                DiagramLoaded?.Invoke();
                            });
                    }
                });
        }

        /// <summary>
        /// Navigation parameters that the constructor copies into LocationID, ShowAssetCount and
        /// PointDescription.
        /// </summary>
        public class ViewModelBag : Cirrious.MvvmCross.Interfaces.ViewModels.IViewModelBag
        {
            public int LocationId { get; set; }
            public bool ShowAssetCount { get; set; }
            public string PointDescription { get; set; }
        }
    }
}
