/*
 * Activity that shows one cluster's details by loading its layout and leaving binding to the base
 * view; the assets list is found on first access and cached.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Views;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ClusterDetailsView : BaseView<ClusterDetailsViewModel>
    {
        public const string Tag = "search";
        public const int Index = 3;

        private MvxBindableListView assetsList;
        public MvxBindableListView AssetsList
        {
            get { return assetsList ?? (assetsList = FindViewById<MvxBindableListView>(Resource.Id.assetsListCluster)); }
        }

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.cluster_details_view);
            base.OnViewModelSet();
        }
    }
}
