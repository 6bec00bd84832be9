/*
 * Android sign-in screen for SAML. The user enters a customer and picks one of the SAML options
 * fetched by the view model, and the chosen login page is loaded in a WebView. After each page
 * finishes loading, injected JavaScript passes the page's whole HTML through the HtmlViewer bridge
 * to the view model's VerifyAuthenticationSuccess. The web client answers client-certificate
 * requests with a PKCS12 certificate and key loaded once from configuration, and it cancels any
 * page with an SSL error. The view model reaches the activity through the ProceedUrl,
 * WebViewVisibility and LoginSucessHandler delegates, which are attached in OnResume and cleared
 * in OnPause.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Content;
using Android.Webkit;
using Android.Widget;
using Android.OS;
using Cirrious.MvvmCross.Droid.Views;
using DrabeLix.Core.ViewModels;
using DrabeLix.Client.Seccurity;
using DrabeLix.Common.Configuration;
using DrabeLix.Droid.Utils;
using DrabeLix.Common.Entities;
using Android.Util;
using Java.Net;
using Org.Json;

namespace DrabeLix.Droid.Views
{
#pragma warning disable CS0618 // Type or member is obsolete

  [Activity(
    ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
    WindowSoftInputMode = SoftInput.StateVisible,
    Label = "Saml Authentication Select")]
  public class AuthenticationSamlSelectView : BaseView<AuthenticationSamlSelectViewModel>
  {
    /// <summary>
    /// WebView client that reports finished pages to the view model and supplies the client
    /// certificate when the server asks for one.
    /// </summary>
    class CustomWebViewClient : WebViewClient
    {

      readonly AuthenticationSamlSelectViewModel viewModel;

      /// <summary>
      /// Both stay null until a certificate request arrives; they are then filled together from the
      /// first private-key entry found.
      /// </summary>
      Java.Security.Cert.X509Certificate[] certificates;
      Java.Security.IPrivateKey privateKey;

      public CustomWebViewClient(AuthenticationSamlSelectViewModel viewModel)
      {
        this.viewModel = viewModel;
      }

      public override void OnPageFinished(WebView view, string url)
      {
        // The injected script wraps the document element's inner markup in html tags and calls
        // processHtml on the object registered as HtmlViewer, so the view model receives the
        // content of every finished page.
        view.LoadUrl("javascript:window.HtmlViewer.processHtml('<html>'+document.getElementsByTagName('html')[0].innerHTML+'</html>');");
        this.viewModel.StopProgress();
      }


      public override void OnReceivedClientCertRequest(WebView view, ClientCertRequest request)
      {
        // Loaded lazily on the first request; if the load finds nothing, both stay null and the
        // load is tried again on the next request.
        if (this.privateKey == null && this.certificates == null)
        {
          this.LoadCertificateAndPrivateKey();
        }
        request.Proceed(this.privateKey, this.certificates);
      }

      public override void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error)
      {
        this.viewModel.StopProgress();
        // Progress is stopped first, then the load is cancelled, so any SSL error ends the page.
        handler.Cancel();
      }

      /// <summary>
      /// Reads the configured client certificate as a PKCS12 store protected by its password and
      /// walks the aliases until one yields a private-key entry. It keeps that key, with its
      /// certificate as a one-element chain. Any exception is swallowed and leaves the fields as
      /// they were.
      /// </summary>
      private void LoadCertificateAndPrivateKey()
      {
        try
        {
          var clientCer = DrabeLix.Client.Seccurity.Certificates.Get(ConfigurationManager.Instance.ApplicationConfiguration.ClientCertificateKey);

          if (clientCer != null)
          {
            using (var stream = new MemoryStream(clientCer.Data))
            {
              var pksstore = Java.Security.KeyStore.GetInstance("PKCS12");

              // A null password reaches both Load and the entry lookup as a null char array.
              pksstore.Load(stream, clientCer.Password?.ToCharArray());

              Java.Security.KeyStore.PrivateKeyEntry pkEntry = null;

              var aliasEnumeration = pksstore.Aliases();

              while (aliasEnumeration.HasMoreElements)
              {
                var alias = aliasEnumeration.NextElement();

                pkEntry = pksstore.GetEntry(alias.ToString(), new Java.Security.KeyStore.PasswordProtection(clientCer.Password?.ToCharArray())) as Java.Security.KeyStore.PrivateKeyEntry;

                if (pkEntry != null)
                {
                  // Stops at the first alias that holds a private key; later aliases are not
                  // examined.
                  break;
                }
              }

              if (pkEntry != null)
              {
                var caCert = pkEntry.Certificate;

                this.privateKey = pkEntry.PrivateKey;

                this.certificates = new Java.Security.Cert.X509Certificate[1];

                this.certificates[0] = (Java.Security.Cert.X509Certificate)caCert;
              }
            }
          }
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Bridge object exposed to page JavaScript; the JavascriptInterface and Export attributes make
    /// processHtml callable from script under the name given to AddJavascriptInterface.
    /// </summary>
    public class JavaScriptInetrace : Java.Lang.Object
    {
      public readonly AuthenticationSamlSelectViewModel viewModel;

      public JavaScriptInetrace(AuthenticationSamlSelectViewModel viewModel)
      {
        this.viewModel = viewModel;
      }

      [Android.Webkit.JavascriptInterface]
      [Java.Interop.Export()]
      public void processHtml(string html)
      {
        this.viewModel.VerifyAuthenticationSuccess(html);
      }
    }

    TableLayout contentTableLayout;
    LinearLayout toolbarLayout;
    /// <summary>
    /// Like the other lazy properties here, this caches its view after the first FindViewById and
    /// must not be read before SetContentView.
    /// </summary>
    TableLayout ContentTableLayout { get { if (this.contentTableLayout == null) { this.contentTableLayout = FindViewById<TableLayout>(Resource.Id.LoginFormLayout); } return this.contentTableLayout; } }
    LinearLayout ToolbarLayout { get { if (this.toolbarLayout == null) { this.toolbarLayout = FindViewById<LinearLayout>(Resource.Id.Toolbar); } return this.toolbarLayout; } }
    WebView webBrowserView;
    WebView WebBrowserView { get { if (this.webBrowserView == null) { this.webBrowserView = FindViewById<WebView>(Resource.Id.LoginWebView); } return this.webBrowserView; } }

    EditText txtCustomer;
    EditText TxtCustomer { get { if (this.txtCustomer == null) { this.txtCustomer = FindViewById<EditText>(Resource.Id.LoginSamlInput); } return this.txtCustomer; } }


    Button btnSubmit;
    Button BtnSubmit { get { if (this.btnSubmit == null) { this.btnSubmit = FindViewById<Button>(Resource.Id.SignInSaml); } return this.btnSubmit; } }

    TextView regularLoginTextView;
    TextView RegularLogin { get { if (this.regularLoginTextView == null) { this.regularLoginTextView = FindViewById<TextView>(Resource.Id.SignInCredentialsPromt); } return this.regularLoginTextView; } }

    protected override void OnViewModelSet()
    {
      SetContentView(Resource.Layout.authenticationSamlSelectView);

      base.OnViewModelSet();

      // Cookies, cache and history are cleared before anything loads, so no cookies or pages from
      // earlier use remain in the web view.
      ClearCache();
      // The web view starts hidden, with the customer form shown.
      DoUpdateWebViewVisibility(visibility: false);
      var jsInterface = new JavaScriptInetrace(ViewModel);
      WebBrowserView.HorizontalScrollBarEnabled = true;
      WebBrowserView.VerticalScrollBarEnabled = true;
      // JavaScript must be enabled for the processHtml call injected in OnPageFinished to run.
      WebBrowserView.Settings.JavaScriptEnabled = true;
      WebBrowserView.Settings.LoadWithOverviewMode = true;
      WebBrowserView.Settings.UseWideViewPort = true;
      WebBrowserView.Settings.DomStorageEnabled = true;
      // The name HtmlViewer must match the object named in the script injected by OnPageFinished.
      WebBrowserView.AddJavascriptInterface(jsInterface, "HtmlViewer");
      WebBrowserView.SetWebViewClient(new CustomWebViewClient(ViewModel));
      // DoViewAppear runs here and again on every OnResume.
      ViewModel.DoViewAppear();

      var version = FindViewById<TextView>(Resource.Id.VersionTextView);
      version.Text = string.Format("Version: {0}", UIHelper.GetAppVersion(ApplicationContext));

      // Only when no customer is stored does the input take focus and the soft keyboard open.
      if (string.IsNullOrEmpty(ViewModel.Customer))
      {
        TxtCustomer.RequestFocus();
        var m = this.GetSystemService(Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager;
        m.ShowSoftInput(TxtCustomer, Android.Views.InputMethods.ShowFlags.Implicit); //forces the keyboard to show automatically
      }
    }

    protected override void OnResume()
    {
      base.OnResume();

      ViewModel.DoViewAppear();

      // Delegates and click handlers are attached here and detached in OnPause, so each resume
      // adds exactly one subscription and the view model never calls into a paused activity.
      ViewModel.ProceedUrl = this.DoProceedUrl;
      ViewModel.WebViewVisibility = this.DoUpdateWebViewVisibility;
      this.BtnSubmit.Click += this.BtnSubmit_Click;
      this.RegularLogin.Click += this.RegularLogin_Click;
      this.ContentTableLayout.Click += this.ContentTableLayoutClick;

      this.ViewModel.LoginSucessHandler = this.LoginSucessHandler;

    }

    protected override void OnPause()
    {
      ViewModel.ProceedUrl = null;
      ViewModel.WebViewVisibility = null;
      this.BtnSubmit.Click -= this.BtnSubmit_Click;
      this.RegularLogin.Click -= this.RegularLogin_Click;
      this.ContentTableLayout.Click -= this.ContentTableLayoutClick;

      this.ViewModel.LoginSucessHandler = null;

      base.OnPause();
    }

    void BtnSubmit_Click(object sender, EventArgs e)
    {
      this.HideKeyboard(this.TxtCustomer);

      // The fetched options arrive in the callback and are shown as a popup anchored on the submit
      // button.
      this.ViewModel.GetSamlSettings(result =>
      {
        this.ShowSamlLoginOptions(BtnSubmit, result);
      });
    }

    void RegularLogin_Click(object sender, EventArgs e)
    {
      this.ViewModel.DoRegularLogin();
    }

    void ContentTableLayoutClick(object sender, EventArgs e)
    {
      this.HideKeyboard(this.TxtCustomer);
    }

    /// <summary>
    /// Builds a popup with one entry per option, using the option ID as the menu item id and the
    /// list index as its order. IDs map back to options through a dictionary, whose Add throws if
    /// two options share an ID; clicks with an unknown id are ignored.
    /// </summary>
    void ShowSamlLoginOptions(View view, List<CompactSamlOptions> result)
    {
      var popup = new PopupMenu(this, view);
      var buttonAssociations = new Dictionary<int, CompactSamlOptions>();
      for (int i = 0; i < result.Count; i++)
      {
        var option = result[i];
        popup.Menu.Add(0, option.ID, i, option.Description);
        buttonAssociations.Add(option.ID, option);
      }

      popup.MenuItemClick += (object s, PopupMenu.MenuItemClickEventArgs e) =>
      {
        if (buttonAssociations.ContainsKey(e.Item.ItemId))
        {
          this.ViewModel.DoSamlLogin(buttonAssociations[e.Item.ItemId]);
        }
      };
      popup.Show();
    }

    void DoProceedUrl(string url)
    {
      // Null or empty URLs are ignored; otherwise progress starts, the web view is shown and the
      // page loads.
      if (!string.IsNullOrEmpty(url))
      {
        this.ViewModel.StartProgress();

        DoUpdateWebViewVisibility(visibility: true);

        WebBrowserView.LoadUrl(url);
      }
    }

    private void DoUpdateWebViewVisibility(bool visibility)
    {
      // The view model flag changes at once, while the visibility changes are posted to the main
      // thread.
      this.ViewModel.WebViewIsVisible = visibility;

      this.ViewModel.InvokeOnMainThread(() =>
      {
        this.WebBrowserView.Visibility = visibility ? ViewStates.Visible : ViewStates.Gone;
        this.ToolbarLayout.Visibility = visibility ? ViewStates.Visible : ViewStates.Gone;

        // The form is visible exactly when the web view and toolbar are hidden.
        ContentTableLayout.Visibility = !visibility ? ViewStates.Visible : ViewStates.Gone;
      });
    }

    private void LoginSucessHandler()
    {

    }

    private void ClearCache()
    {
      try
      {
        // From API 22, cookies are cleared and flushed through CookieManager; older versions go
        // through CookieSyncManager instead.
        if ((int)Android.OS.Build.VERSION.SdkInt >= 22)
        {
          CookieManager.Instance.RemoveAllCookie();
          CookieManager.Instance.Flush();
        }
        else
        {
          var cookieSyncManager = CookieSyncManager.CreateInstance(this);
          cookieSyncManager.StartSync();
          CookieManager cookieManager = CookieManager.Instance;
          cookieManager.RemoveAllCookie();
          cookieManager.RemoveSessionCookie();
          cookieSyncManager.StopSync();
          cookieSyncManager.Sync();
        }
      }
      catch
      {
      }

      // Runs whether or not cookie clearing threw, since any exception above is swallowed.
      WebBrowserView.ClearCache(true);
      WebBrowserView.ClearHistory();
    }
  }

#pragma warning restore CS0618 // Type or member is obsolete
}
