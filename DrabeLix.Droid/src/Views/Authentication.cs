/*
 * Log-on screen: it collects customer, login and password, and offers password restore and a SAML
 * sign-in link. OnViewModelSet loads the layout, fills the app name and version labels, and wires
 * the password Done action, the submit button, the restore-password text, the SAML link and a tap
 * on the layout that hides the keyboard. It then focuses the first empty field among customer,
 * login and password, and opens the keyboard there. DoViewAppear is called during setup and again
 * on every resume. The back button is ignored.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Utils;

namespace DrabeLix.Droid.Views
{
	/// <summary>
	/// StateVisible opens the soft keyboard when the screen appears.
	/// </summary>
	[Activity(Label = "Log On", 
	          ScreenOrientation = ScreenOrientation.Portrait,
	          WindowSoftInputMode = SoftInput.StateVisible)]	
	public class Authentication : BaseView<AuthenticationViewModel>, Android.Views.View.IOnClickListener
	{
        private EditText txtCustomer;
        private EditText txtLogin;
        private EditText txtPassword;
        private Button btnSubmit;
		private TextView appNameTextView;
        private TextView samlLoginTextView;
        private WebView webView1;

		private TextView AppNameTextView
		{
			get { return appNameTextView ?? (appNameTextView = FindViewById<TextView>(Resource.Id.txtAppName)); }
		}

        private EditText TxtCustomer
        {
            get { return txtCustomer ?? (txtCustomer = FindViewById<EditText>(Resource.Id.txtCustomer)); }
        }

        private EditText TxtLogin
        {
            get { return txtLogin ?? (txtLogin = FindViewById<EditText>(Resource.Id.txtLogin)); }
        }

        private EditText TxtPassword
        {
            get { return txtPassword ?? (txtPassword = FindViewById<EditText>(Resource.Id.txtPassword)); }
        }

        private Button BtnSubmit
        {
            get { return btnSubmit ?? (btnSubmit = FindViewById<Button>(Resource.Id.btnSubmit)); }
        }

        private TextView SamlLogin
        {
            get { return samlLoginTextView ?? (samlLoginTextView = FindViewById<TextView>(Resource.Id.txtSamlLogin)); }
        }

        /// <summary>
        /// The empty override swallows the back button, so this screen cannot be left with back.
        /// </summary>
        public override void OnBackPressed()
		{
		}

        /// <summary>
        /// This listener is registered only on the restore-password text, so every click here means
        /// a password restore.
        /// </summary>
        public void OnClick(Android.Views.View v)
        {
            ViewModel.DoRestorePassword();
        }

		protected override void OnViewModelSet()
		{
			SetContentView(Resource.Layout.Authentication);
			base.OnViewModelSet();

			AppNameTextView.Text = "VAT 2GO™";

			TxtPassword.EditorAction += TxtPassword_EditorAction;
			BtnSubmit.Click += BtnSubmit_Click;

			FindViewById<TableLayout>(Resource.Id.loginLayout).Click += (s, e) =>
			{
				HideKeyboard(TxtPassword);
			};

			ViewModel.DoViewAppear();

			#region Version text view

			var version = FindViewById<TextView>(Resource.Id.textViewVersion);
			// The label shows "Version: " followed by whatever UIHelper reads from the application
			// context.
			version.Text = string.Format("Version: {0}", UIHelper.GetAppVersion(ApplicationContext));

			#endregion

            FindViewById<TextView>(Resource.Id.txtRestorePassword).SetOnClickListener(this);
            SamlLogin.Click += SamlLogin_Click;

            // For example, with a stored customer and login but no password entered, focus goes to
            // the password field. Implicit is the show flag used for each field.
            if (String.IsNullOrEmpty(ViewModel.Customer))
            {
                TxtCustomer.RequestFocus();
                //Para que aparezca cuando hace login la primera vez.
                (GetSystemService(InputMethodService) as InputMethodManager).ShowSoftInput(TxtCustomer, ShowFlags.Implicit);
            } 
            else if (String.IsNullOrEmpty(ViewModel.Login))
            {
                TxtLogin.RequestFocus();
                //Para que aparezca cuando hace login la primera vez.
                (GetSystemService(InputMethodService) as InputMethodManager).ShowSoftInput(TxtLogin, ShowFlags.Implicit);
            }
            else
            {
                TxtPassword.RequestFocus();
                //Para que aparezca cuando hace login la primera vez.
                (GetSystemService(InputMethodService) as InputMethodManager).ShowSoftInput(TxtPassword, ShowFlags.Implicit);
            }
		}

		protected override void OnResume()
		{
			base.OnResume();
			ViewModel.DoViewAppear();
		}

        private void SamlLogin_Click(object sender, EventArgs e)
        {
            ViewModel.DoSamlLogin();
        }

		/// <summary>
		/// This only closes the keyboard for all three fields. Unlike the password Done action, it
		/// does not call DoAuthenticate.
		/// </summary>
		private void BtnSubmit_Click(object sender, EventArgs e)
		{
            HideKeyboard(TxtCustomer);
			HideKeyboard(TxtLogin);
			HideKeyboard(TxtPassword);
		}

		private void TxtPassword_EditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			// Only the Done action authenticates. Other actions fall through without setting
			// Handled.
			if (e.ActionId == ImeAction.Done)
			{
				HideKeyboard(TxtPassword);
				ViewModel.DoAuthenticate();
			}
		}
	}
}
