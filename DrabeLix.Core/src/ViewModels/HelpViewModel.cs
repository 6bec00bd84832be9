/*
 * Points the help view at the server's help page, opened at a given anchor. The constructor first
 * checks that the server can reach the help file. If it can't, it reports an error and leaves Url
 * null; otherwise Url becomes the help file address followed by "#" and the anchor. Setting Url
 * raises a property change so bound views pick up the new address.
 */
using System;
using DrabeLix.Client;
using DrabeLix.Client.Utils;
using DrabeLix.Common;
using DrabeLix.Common.Managers;
using Cirrious.MvvmCross.Platform;
using Location = DrabeLix.Common.Entities.Locations.Location;

namespace DrabeLix.Core.ViewModels
{
    public class HelpViewModel : BaseViewModel
    {
        private Uri url;

        public HelpViewModel(string anchor)
        {
            if(!HelpIsAvailable)
            {
                ReportError("Cannot download help file from the server. Please check network settings.");
                return;
            }

            // Example: anchor "scan" gives the help file address ending in "Index.htm#scan"; a
            // null anchor leaves a trailing "#".
            Url = new Uri(string.Format("{0}#{1}", HelpFile, anchor), UriKind.RelativeOrAbsolute);
        }

        public Uri Url
        {
            get { return url; }
            set
            {
                url = value;
                RaisePropertyChanged(() =>  Url);
            }
        } 

        /// <summary>
        /// Rebuilt from the client's BaseUrl on every read, so it follows BaseUrl changes.
        /// </summary>
        private static string HelpFile
        {
            get
            {
                return string.Format("{0}/{1}", AppServiceInfo.Instance.AssetCenterClient.BaseUrl,
                    "VATServer/Help/MobileAssetTracker/Index.htm");
            }
        }

        /// <summary>
        /// Each read creates a WebUtil and checks server availability, so the constructor makes one
        /// network check per HelpViewModel.
        /// </summary>
        private static bool HelpIsAvailable
        {
            get
            {
                WebUtil util = new WebUtil();
                return util.ServerAvailable(HelpFile, null);
            }
        }
    }
}
