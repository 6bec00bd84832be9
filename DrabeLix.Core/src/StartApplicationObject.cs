/*
 * Picks the first screen at startup from saved settings: with no settings or no LastCustomer it
 * shows terms and conditions, otherwise a login screen.
 */
using DrabeLix.Core.ViewModels;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.ViewModels;
using DrabeLix.Common.Managers;

namespace DrabeLix.Core
{
	public class StartApplicationObject : MvxApplicationObject, IMvxStartNavigation
	{
	    public bool ApplicationCanOpenBookmarks
	    {
	        get { return false; }
	    }

        public void Start()
	    {
            NavigateToViewModel();
	    }

        private void NavigateToViewModel()
        {
            var manager = new DrabeLixSettingManager();
            var setting = manager.Get();

            // A null UseSamlLogin counts as false, so such users get the standard
            // AuthenticationViewModel rather than the SAML selection screen.
            if (setting != null && !string.IsNullOrEmpty(setting.LastCustomer))
            {
                if (setting.UseSamlLogin != null && setting.UseSamlLogin.Value)
                    RequestNavigate<AuthenticationSamlSelectViewModel>(true);
                else
                    RequestNavigate<AuthenticationViewModel>(true);
            }
            else
                RequestNavigate<TermsAndConditionsViewModel>(true);
        }
	}
}
