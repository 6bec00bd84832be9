/*
 * Shows the terms and conditions text and records the user's accept or decline with the activation
 * service. The constructor sends the last accepted modification time from local settings and shows
 * progress until GetTermsAndConditionsResult runs. An Ok result with no text goes straight to
 * authentication; otherwise the text is displayed. Accepting passes through a confirmation dialog
 * before DoAccept posts the choice, and a successful accept saves the modification time and moves
 * on. Declining posts the same request with Accepted false, then raises TermsAndConditionsDeclined
 * and closes the view.
 */
using System;
using System.Linq.Expressions;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Plugins.File;
using DrabeLix.Client;
using DrabeLix.Client.Authentication;
using DrabeLix.Client.TermsAndConditions;
using DrabeLix.Common;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Extensions;
using DrabeLix.Common.Log;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Devices;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Utils;
using DrabeLix.Plugins.DeviceUID;

namespace DrabeLix.Core.ViewModels
{
    public class TermsAndConditionsViewModel : BaseViewModel, IMvxServiceConsumer<IDeviceUID>
    {
        private string termsAndConditions;
        private DateTime? lastModificationTime;
        private bool showContent;
        private bool hideContent;

        public TermsAndConditionsViewModel()
        {
            var drabeLixSettingManager = new DrabeLixSettingManager();

            var drabeLixSetting = drabeLixSettingManager.Get();
            // Null when no setting has been saved yet, so the request then carries no modification
            // time.
            var termsModificationTime = drabeLixSetting != null ? drabeLixSetting.TermsAndConditionsLastModificationTime : null;
            
            var termsAndConditionsRequest = new TermsAndConditionsRequest
               {
                   AppCode = GetAppCode(),
                   DeviceType = GetDeviceType(),
                   TermsAndConditionsModificationTime = termsModificationTime
               };

            StartProgress();
            // The result arrives through the callback, and progress stays visible until that
            // callback stops it.
            AppServiceInfo.Instance.DrabeLixClient.ActivationManager.GetTermsAndConditions(termsAndConditionsRequest, GetTermsAndConditionsResult);
        }

        public event EventHandler TermsAndConditionsDeclined;

        public string TermsAndConditionsTitle { get { return "Terms and Conditions"; } }

        public string TermsAndConditions
        {
            get
            {
                return termsAndConditions;
            }
            set
            {
                termsAndConditions = value;
                RaisePropertyChanged("TermsAndConditions");
                // ShowContent and HideContent are always opposite, and whitespace-only text counts
                // as empty.
                ShowContent = !string.IsNullOrWhiteSpace(termsAndConditions);
                HideContent = string.IsNullOrWhiteSpace(termsAndConditions);
            }
        }

        public bool ShowContent
        {
            get
            {
                return showContent;
            }
            set
            {
                showContent = value;
                RaisePropertyChanged("ShowContent");
            }
        }

        public bool HideContent
        {
            get
            {
                return hideContent;
            }
            set
            {
                hideContent = value;
                RaisePropertyChanged("HideContent");
            }
        }

        public DateTime? LastModificationTime
        {
            get
            {
                return lastModificationTime;
            }
            set
            {
                lastModificationTime = value;
                RaisePropertyChanged("LastModificationTime");
            }
        }

        public IMvxCommand AcceptCommand
        {
            get
            {
                // A new command object is created on each read; executing it opens the
                // confirmation dialog rather than accepting directly.
                return new MvxRelayCommand(ShowAcceptanceDialog);
            }
        }

        public IMvxCommand DeclineCommand
        {
            get
            {
                return new MvxRelayCommand(DoDecline);
            }
        }

        public void GetTermsAndConditionsResult(TermsAndConditionsResult result)
        {
            StopProgress();
            // Clearing first leaves the content hidden on both the skip path and the error path.
            TermsAndConditions = string.Empty;

            if (result != null && result.Result == TermsAndConditionsResultType.Ok)
            {
                // An Ok result with empty text means there is nothing to accept, so the flow moves
                // straight on to authentication.
                if (string.IsNullOrEmpty(result.Text))
                {
                    NavigateToNextViewModel();
                }
                else
                {
                    TermsAndConditions = result.Text;
                    // Kept so that it can be saved once the user's acceptance succeeds.
                    LastModificationTime = result.ModificationTime;
                }
            }
            else
            {
                // A null result gets a generic message; otherwise the server's own message is
                // shown.
                ReportError(
                    result == null
                        ? "The server returned an unexpected error. Please try again. If the problem persists please contact support."
                        : result.Message);
            }
        }

        /// <summary>
        /// Runs only from the dialog's Agree button.
        /// </summary>
        public void DoAccept()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.AcceptTermsAndConditions);

            // Accepted is true, together with the app code, the device type and this device's UID.
            var resp = new TermsAndConditionsAcceptanceHistoryRequest
                {
                    Accepted = true,
                    AppCode = GetAppCode(),
                    DeviceType = GetDeviceType(),
                    DeviceUID = this.GetService<IDeviceUID>().GetDeviceUID()
                };

            StartProgress();
            AppServiceInfo.Instance.DrabeLixClient.ActivationManager.AcceptTermsAndConditions(resp, AcceptTermsAndConditionsResult);
        }

        public void DoDecline()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.DeclineTermsAndConditions);

            // Sent through the same AcceptTermsAndConditions call as an accept; only Accepted =
            // false and the callback differ.
            var resp = new TermsAndConditionsAcceptanceHistoryRequest
            {
                Accepted = false,
                AppCode = GetAppCode(),
                DeviceType = GetDeviceType(),
                DeviceUID = this.GetService<IDeviceUID>().GetDeviceUID()
            };

            StartProgress();
            AppServiceInfo.Instance.DrabeLixClient.ActivationManager.AcceptTermsAndConditions(resp, DeclineTermsAndConditionsResult);
        }

        private void ShowAcceptanceDialog()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.AcceptTermsAndConditions);
            // Cancel only records the choice for analytics; Agree calls DoAccept.
            ShowDialog(
                "I have read and agree to the DrabeLix Terms & Conditions.", 
                () => GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.Cancel), 
                Resources.Cancel, DoAccept, "Agree");
        }

        private void NavigateToNextViewModel()
        {
            RequestNavigate<AuthenticationViewModel>(replacePreviousView: true);
        }

        private void AcceptTermsAndConditionsResult(TermsAndConditionsAcceptanceHistoryResult result)
        {
            StopProgress();

            if (result != null && result.Result == TermsAndConditionsAcceptanceHistoryResultType.Ok)
            {
                // The saved time is what the constructor reads and sends with the next request.
                new DrabeLixSettingManager().SaveTermsAndConditionsLastModificationTime(LastModificationTime);
                NavigateToNextViewModel();
            }
            else
            {
                ReportError(
                       result == null
                           ? "The server returned an unexpected error. Please try again. If the problem persists please contact support."
                           : result.Message);
            }
        }

        private void DeclineTermsAndConditionsResult(TermsAndConditionsAcceptanceHistoryResult result)
        {
            StopProgress();

            if (result != null && result.Result == TermsAndConditionsAcceptanceHistoryResultType.Ok)
            {
                // Subscribers are notified before the view closes; a failed decline neither
                // notifies nor closes.
                if (TermsAndConditionsDeclined != null)
                {
                    TermsAndConditionsDeclined(this, new EventArgs());    
                }

                DoClose(true);
            }
            else
            {
                ReportError(
                      result == null
                          ? "The server returned an unexpected error. Please try again. If the problem persists please contact support."
                          : result.Message);
            }
        }
    }
}
