#pragma warning disable 1591

namespace DrabeLix.Droid {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public class Resource {
        
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        public static void UpdateIdValues() {
            global::CytaNo.Components.Beacon.Android.Resource.String.ApplicationName = global::DrabeLix.Droid.Resource.String.ApplicationName;
            global::CytaNo.Components.Beacon.Android.Resource.String.Hello = global::DrabeLix.Droid.Resource.String.Hello;
        }
        
        public Resource() {
        }
        
        public class Array {
            
            public const int alertTypeNames = 2131558432;
            public const int alertTypeValues = 2131558431;
            public const int assetCacheSizeValues = 2131558407;
            public const int assetLoadModeTitles = 2131558408;
            public const int assetLoadModeValues = 2131558409;
            public const int assetSyncSizeValues = 2131558406;
            public const int country_codes = 2131558400;
            public const int empty_array = 2131558433;
            public const int mapViewTypeTitles = 2131558429;
            public const int mapViewTypeValues = 2131558430;
            public const int paginationSizeValues = 2131558405;
            public const int preferences_front_light_options = 2131558402;
            public const int preferences_front_light_values = 2131558401;
            public const int qAlgorithmTitles = 2131558414;
            public const int qAlgorithmValues = 2131558415;
            public const int qValueValues = 2131558416;
            public const int querySelectTitles = 2131558417;
            public const int querySelectValues = 2131558418;
            public const int querySessionTitles = 2131558419;
            public const int querySessionValues = 2131558420;
            public const int queryTargetTitles = 2131558421;
            public const int queryTargetValues = 2131558422;
            public const int selectActionTitles = 2131558425;
            public const int selectActionValues = 2131558426;
            public const int selectBankTitles = 2131558423;
            public const int selectBankValues = 2131558424;
            public const int selectTargetTitles = 2131558427;
            public const int selectTargetValues = 2131558428;
            public const int sortAssetsByTitles = 2131558410;
            public const int sortAssetsByValues = 2131558411;
            public const int syncIntervalTitles = 2131558403;
            public const int syncIntervalValues = 2131558404;
            public const int transmitPowerTitles = 2131558412;
            public const int transmitPowerValues = 2131558413;
            
            static Array() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Array() {
            }
        }
        
        public class Attribute {
            
            public const int DispalyTimeFormat = 2130772024;
            public const int DropDownItemTemplate = 2130772022;
            public const int ItemTemplate = 2130772021;
            public const int MvxBind = 2130772018;
            public const int MvxDropDownItemTemplate = 2130772020;
            public const int MvxHttpSource = 2130772023;
            public const int MvxItemTemplate = 2130772019;
            public const int alpha = 2130772006;
            public const int ambientEnabled = 2130771984;
            public const int buttonSize = 2130771994;
            public const int cameraBearing = 2130771969;
            public const int cameraMaxZoomPreference = 2130771986;
            public const int cameraMinZoomPreference = 2130771985;
            public const int cameraTargetLat = 2130771970;
            public const int cameraTargetLng = 2130771971;
            public const int cameraTilt = 2130771972;
            public const int cameraZoom = 2130771973;
            public const int circleCrop = 2130771993;
            public const int colorScheme = 2130771995;
            public const int coordinatorLayoutStyle = 2130771997;
            public const int font = 2130772014;
            public const int fontProviderAuthority = 2130772007;
            public const int fontProviderCerts = 2130772010;
            public const int fontProviderFetchStrategy = 2130772011;
            public const int fontProviderFetchTimeout = 2130772012;
            public const int fontProviderPackage = 2130772008;
            public const int fontProviderQuery = 2130772009;
            public const int fontStyle = 2130772013;
            public const int fontVariationSettings = 2130772016;
            public const int fontWeight = 2130772015;
            public const int imageAspectRatio = 2130771992;
            public const int imageAspectRatioAdjust = 2130771991;
            public const int keylines = 2130771998;
            public const int latLngBoundsNorthEastLatitude = 2130771989;
            public const int latLngBoundsNorthEastLongitude = 2130771990;
            public const int latLngBoundsSouthWestLatitude = 2130771987;
            public const int latLngBoundsSouthWestLongitude = 2130771988;
            public const int layout_anchor = 2130772001;
            public const int layout_anchorGravity = 2130772003;
            public const int layout_behavior = 2130772000;
            public const int layout_dodgeInsetEdges = 2130772005;
            public const int layout_insetEdge = 2130772004;
            public const int layout_keyline = 2130772002;
            public const int liteMode = 2130771974;
            public const int mapType = 2130771968;
            public const int scopeUris = 2130771996;
            public const int statusBarBackground = 2130771999;
            public const int ttcIndex = 2130772017;
            public const int uiCompass = 2130771975;
            public const int uiMapToolbar = 2130771983;
            public const int uiRotateGestures = 2130771976;
            public const int uiScrollGestures = 2130771977;
            public const int uiTiltGestures = 2130771978;
            public const int uiZoomControls = 2130771979;
            public const int uiZoomGestures = 2130771980;
            public const int useViewLifecycle = 2130771981;
            public const int zOrderOnTop = 2130771982;
            
            static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute() {
            }
        }
        
        public class Boolean {
            
            public const int ga_autoActivityTracking = 2131492864;
            public const int ga_reportUncaughtExceptions = 2131492865;
            
            static Boolean() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Boolean() {
            }
        }
        
        public class Color {
            
            public const int bg = 2131230749;
            public const int btn_pressed = 2131230764;
            public const int clear = 2131230765;
            public const int common_google_signin_btn_text_dark = 2131230767;
            public const int common_google_signin_btn_text_dark_default = 2131230720;
            public const int common_google_signin_btn_text_dark_disabled = 2131230721;
            public const int common_google_signin_btn_text_dark_focused = 2131230722;
            public const int common_google_signin_btn_text_dark_pressed = 2131230723;
            public const int common_google_signin_btn_text_light = 2131230768;
            public const int common_google_signin_btn_text_light_default = 2131230724;
            public const int common_google_signin_btn_text_light_disabled = 2131230725;
            public const int common_google_signin_btn_text_light_focused = 2131230726;
            public const int common_google_signin_btn_text_light_pressed = 2131230727;
            public const int common_google_signin_btn_tint = 2131230769;
            public const int contents_text = 2131230753;
            public const int dark = 2131230735;
            public const int dark_grey = 2131230736;
            public const int encode_view = 2131230754;
            public const int headerBg = 2131230750;
            public const int headerColor = 2131230747;
            public const int left_drawer = 2131230741;
            public const int light_blue = 2131230745;
            public const int light_gray_modern = 2131230738;
            public const int light_grey = 2131230737;
            public const int list_view_border = 2131230766;
            public const int listitem_disabled = 2131230740;
            public const int notification_action_color_filter = 2131230731;
            public const int notification_icon_bg_color = 2131230732;
            public const int notification_material_background_media_default_color = 2131230728;
            public const int possible_result_points = 2131230755;
            public const int primary_text_default_material_dark = 2131230729;
            public const int red = 2131230742;
            public const int result_minor_text = 2131230756;
            public const int result_points = 2131230757;
            public const int result_text = 2131230758;
            public const int result_view = 2131230759;
            public const int ripple_material_light = 2131230733;
            public const int secondary_text_default_material_dark = 2131230730;
            public const int secondary_text_default_material_light = 2131230734;
            public const int silver = 2131230751;
            public const int silver_light = 2131230752;
            public const int status_text = 2131230760;
            public const int tab_button = 2131230744;
            public const int tab_button_pressed = 2131230743;
            public const int text_disabled = 2131230739;
            public const int transparent = 2131230761;
            public const int unexpected = 2131230748;
            public const int viewfinder_laser = 2131230762;
            public const int viewfinder_mask = 2131230763;
            public const int white = 2131230746;
            
            static Color() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Color() {
            }
        }
        
        public class Dimension {
            
            public const int _17DP = 2131361819;
            public const int _19DP = 2131361818;
            public const int compat_button_inset_horizontal_material = 2131361800;
            public const int compat_button_inset_vertical_material = 2131361801;
            public const int compat_button_padding_horizontal_material = 2131361802;
            public const int compat_button_padding_vertical_material = 2131361803;
            public const int compat_control_corner_material = 2131361804;
            public const int compat_notification_large_icon_max_height = 2131361805;
            public const int compat_notification_large_icon_max_width = 2131361806;
            public const int half_padding = 2131361821;
            public const int notification_action_icon_size = 2131361807;
            public const int notification_action_text_size = 2131361808;
            public const int notification_big_circle_margin = 2131361809;
            public const int notification_content_margin_start = 2131361797;
            public const int notification_large_icon_height = 2131361810;
            public const int notification_large_icon_width = 2131361811;
            public const int notification_main_column_padding_top = 2131361798;
            public const int notification_media_narrow_margin = 2131361799;
            public const int notification_right_icon_size = 2131361812;
            public const int notification_right_side_padding_top = 2131361796;
            public const int notification_small_icon_background_padding = 2131361813;
            public const int notification_small_icon_size_as_large = 2131361814;
            public const int notification_subtext_size = 2131361815;
            public const int notification_top_pad = 2131361816;
            public const int notification_top_pad_large_text = 2131361817;
            public const int standard_padding = 2131361820;
            public const int subtitle_corner_radius = 2131361792;
            public const int subtitle_outline_width = 2131361793;
            public const int subtitle_shadow_offset = 2131361794;
            public const int subtitle_shadow_radius = 2131361795;
            
            static Dimension() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Dimension() {
            }
        }
        
        public class Drawable {
            
            public const int Add = 2130837504;
            public const int amu_bubble_mask = 2130837505;
            public const int amu_bubble_shadow = 2130837506;
            public const int AppLogo = 2130837507;
            public const int AppLogoBig = 2130837508;
            public const int apptheme_btn_check_holo_light = 2130837509;
            public const int apptheme_btn_check_off_disabled_focused_holo_light = 2130837510;
            public const int apptheme_btn_check_off_disabled_holo_light = 2130837511;
            public const int apptheme_btn_check_off_focused_holo_light = 2130837512;
            public const int apptheme_btn_check_off_holo_light = 2130837513;
            public const int apptheme_btn_check_off_pressed_holo_light = 2130837514;
            public const int apptheme_btn_check_on_disabled_focused_holo_light = 2130837515;
            public const int apptheme_btn_check_on_disabled_holo_light = 2130837516;
            public const int apptheme_btn_check_on_focused_holo_light = 2130837517;
            public const int apptheme_btn_check_on_holo_light = 2130837518;
            public const int apptheme_btn_check_on_pressed_holo_light = 2130837519;
            public const int AssetAssignedToExternalPlacement = 2130837520;
            public const int AssetFound = 2130837521;
            public const int AssetFoundInWrongPlace = 2130837522;
            public const int AssetMovedFromDifferentHigherLevelLocation = 2130837523;
            public const int AssetNotFound = 2130837524;
            public const int AssetPoint = 2130837525;
            public const int AssetReplacement = 2130837526;
            public const int AssetsOnDiagram = 2130837527;
            public const int AttachmentsLight = 2130837528;
            public const int AuthenticationEditText = 2130837529;
            public const int Background = 2130837787;
            public const int BarcodeScanner = 2130837530;
            public const int BarcodeScannerBlue = 2130837531;
            public const int battery10Percent = 2130837532;
            public const int battery25Percent = 2130837533;
            public const int battery50Percent = 2130837534;
            public const int battery75Percent = 2130837535;
            public const int battery_empty = 2130837788;
            public const int battery_full = 2130837789;
            public const int battery_high = 2130837790;
            public const int battery_low = 2130837791;
            public const int battery_medium = 2130837792;
            public const int batteryFull = 2130837536;
            public const int batteryLow = 2130837537;
            public const int BeaconBattery10 = 2130837538;
            public const int BeaconBattery100 = 2130837539;
            public const int BeaconBattery25 = 2130837540;
            public const int BeaconBattery50 = 2130837541;
            public const int BeaconBattery75 = 2130837542;
            public const int BeaconIcon = 2130837543;
            public const int BeaconID = 2130837544;
            public const int BeaconIDAssigned = 2130837545;
            public const int BeaconIDAssignedInventoried = 2130837546;
            public const int BeaconIDTag = 2130837547;
            public const int Bluetooth = 2130837548;
            public const int ButtonBG = 2130837549;
            public const int ButtonColor = 2130837550;
            public const int CameraIcon = 2130837551;
            public const int car_icon = 2130837793;
            public const int check_off_disable_holo_light = 2130837794;
            public const int check_off_holo = 2130837795;
            public const int check_on_disable_holo = 2130837796;
            public const int check_on_holo_dark = 2130837797;
            public const int checkbox_holo_dark = 2130837798;
            public const int checkbox_indeterminate_holo_dark = 2130837799;
            public const int common_full_open_on_phone = 2130837552;
            public const int common_google_signin_btn_icon_dark = 2130837553;
            public const int common_google_signin_btn_icon_dark_focused = 2130837554;
            public const int common_google_signin_btn_icon_dark_normal = 2130837555;
            public const int common_google_signin_btn_icon_dark_normal_background = 2130837556;
            public const int common_google_signin_btn_icon_disabled = 2130837557;
            public const int common_google_signin_btn_icon_light = 2130837558;
            public const int common_google_signin_btn_icon_light_focused = 2130837559;
            public const int common_google_signin_btn_icon_light_normal = 2130837560;
            public const int common_google_signin_btn_icon_light_normal_background = 2130837561;
            public const int common_google_signin_btn_text_dark = 2130837562;
            public const int common_google_signin_btn_text_dark_focused = 2130837563;
            public const int common_google_signin_btn_text_dark_normal = 2130837564;
            public const int common_google_signin_btn_text_dark_normal_background = 2130837565;
            public const int common_google_signin_btn_text_disabled = 2130837566;
            public const int common_google_signin_btn_text_light = 2130837567;
            public const int common_google_signin_btn_text_light_focused = 2130837568;
            public const int common_google_signin_btn_text_light_normal = 2130837569;
            public const int common_google_signin_btn_text_light_normal_background = 2130837570;
            public const int Connection = 2130837571;
            public const int Control_Background = 2130837572;
            public const int DefaultButtonTextColor = 2130837573;
            public const int Details = 2130837574;
            public const int DrawerMenu = 2130837575;
            public const int DrawerMenuActive = 2130837576;
            public const int DrawerMenuNormal = 2130837577;
            public const int Edit = 2130837578;
            public const int Edit_un = 2130837579;
            public const int EditAsset = 2130837580;
            public const int EditIcon = 2130837581;
            public const int EditPoint = 2130837582;
            public const int EditReplacedButton = 2130837583;
            public const int EditReplacedButtonActivePressedStyle = 2130837584;
            public const int EditReplacedButtonActiveStyle = 2130837585;
            public const int EditReplacedButtonDisabledStyle = 2130837586;
            public const int EditReplacementButton = 2130837587;
            public const int EditReplacementButtonActivePressedStyle = 2130837588;
            public const int EditReplacementButtonActiveStyle = 2130837589;
            public const int EditReplacementButtonDisabledStyle = 2130837590;
            public const int EditText = 2130837591;
            public const int EditTextReadonly = 2130837592;
            public const int Epc = 2130837593;
            public const int EpcAssigned = 2130837594;
            public const int EpcAssignedInventoried = 2130837595;
            public const int EpcBeaconIDAssigned = 2130837596;
            public const int EpcTag = 2130837597;
            public const int EpcUpcAssigned = 2130837598;
            public const int EpcUpcBeaconIDAssigned = 2130837599;
            public const int Favorite_checked = 2130837600;
            public const int Favorite_unchecked = 2130837601;
            public const int FavoriteToggle = 2130837602;
            public const int googleg_disabled_color_18 = 2130837603;
            public const int googleg_standard_color_18 = 2130837604;
            public const int Gps = 2130837605;
            public const int HeaderPanel = 2130837606;
            public const int HelpIcon = 2130837607;
            public const int HomeButtonTextColor = 2130837608;
            public const int HomeFindAssets = 2130837609;
            public const int HomeFindAssets_un = 2130837610;
            public const int HomeFindAssetsIcon = 2130837611;
            public const int HomeHorizontalButtonColor = 2130837612;
            public const int HomeHorizontalButtonDisabledColor = 2130837613;
            public const int HomeHorizontalButtonNormalColor = 2130837614;
            public const int HomeHorizontalButtonPressedColor = 2130837615;
            public const int HomeLocations = 2130837616;
            public const int HomeLocations_un = 2130837617;
            public const int HomeLocationsIcon = 2130837618;
            public const int HomeReports = 2130837619;
            public const int HomeReports_un = 2130837620;
            public const int HomeReportsIcon = 2130837621;
            public const int HomeSync = 2130837622;
            public const int HomeSync_un = 2130837623;
            public const int HomeSyncIcon = 2130837624;
            public const int HomeVerticalButtonColor = 2130837625;
            public const int HomeVerticalButtonDisabledColor = 2130837626;
            public const int HomeVerticalButtonNormalColor = 2130837627;
            public const int HomeVerticalButtonPressedColor = 2130837628;
            public const int Icon = 2130837629;
            public const int Icon_58x58 = 2130837630;
            public const int ImgBtnBG = 2130837631;
            public const int indeterminate_disable_holo = 2130837800;
            public const int indeterminate_holo_dark = 2130837801;
            public const int Inventory = 2130837632;
            public const int InventoryNext = 2130837633;
            public const int InventoryNextActive = 2130837634;
            public const int InventoryNextNormal = 2130837635;
            public const int launcher_icon = 2130837636;
            public const int LaunchLogo = 2130837637;
            public const int LinkButtonColor = 2130837638;
            public const int ListItem = 2130837639;
            public const int ListItem_Background = 2130837640;
            public const int ListItem_DrawerBackground = 2130837641;
            public const int ListItem_DrawerTextViewColor = 2130837642;
            public const int ListItemDrawerSelected = 2130837643;
            public const int ListItemSelected = 2130837644;
            public const int ListViewExpanded = 2130837645;
            public const int ListViewExpandedPlain = 2130837646;
            public const int ListViewExpandedTree = 2130837647;
            public const int ListViewToolbarButton = 2130837648;
            public const int ListViewToolbarButtonActivePressedStyle = 2130837649;
            public const int ListViewToolbarButtonActiveStyle = 2130837650;
            public const int ListViewToolbarButtonColor = 2130837651;
            public const int ListViewToolbarButtonDisabledStyle = 2130837652;
            public const int Log = 2130837653;
            public const int logo_cynenia1128 = 2130837802;
            public const int menu = 2130837654;
            public const int MessageStyle = 2130837655;
            public const int NegativeButton = 2130837656;
            public const int NegativeButtonActivePressedStyle = 2130837657;
            public const int NegativeButtonActiveStyle = 2130837658;
            public const int NegativeButtonDisabledStyle = 2130837659;
            public const int NegativeButtonTextColor = 2130837660;
            public const int notification_action_background = 2130837661;
            public const int notification_bg = 2130837662;
            public const int notification_bg_low = 2130837663;
            public const int notification_bg_low_normal = 2130837664;
            public const int notification_bg_low_pressed = 2130837665;
            public const int notification_bg_normal = 2130837666;
            public const int notification_bg_normal_pressed = 2130837667;
            public const int notification_icon_background = 2130837668;
            public const int notification_template_icon_bg = 2130837785;
            public const int notification_template_icon_low_bg = 2130837786;
            public const int notification_tile_bg = 2130837669;
            public const int notify_panel_notification_icon_bg = 2130837670;
            public const int pin_blue = 2130837803;
            public const int pin_yellow = 2130837804;
            public const int Point = 2130837671;
            public const int PositiveButton = 2130837672;
            public const int PositiveButtonActivePressedStyle = 2130837673;
            public const int PositiveButtonActiveStyle = 2130837674;
            public const int PositiveButtonDisabledStyle = 2130837675;
            public const int PositiveButtonTextColor = 2130837676;
            public const int power_100 = 2130837677;
            public const int power_25 = 2130837678;
            public const int power_50 = 2130837679;
            public const int power_75 = 2130837680;
            public const int progress = 2130837681;
            public const int ProgressBG = 2130837682;
            public const int RadiantMainLogo = 2130837683;
            public const int radiobutton_custom = 2130837805;
            public const int radiobutton_high = 2130837806;
            public const int radiobutton_low = 2130837807;
            public const int radiobutton_medium = 2130837808;
            public const int Refresh = 2130837684;
            public const int RefreshActive = 2130837685;
            public const int RefreshNormal = 2130837686;
            public const int ReplacedButton = 2130837687;
            public const int ReplacedButtonActivePressedStyle = 2130837688;
            public const int ReplacedButtonActiveStyle = 2130837689;
            public const int ReplacedButtonDisabledStyle = 2130837690;
            public const int ReplacementButton = 2130837691;
            public const int ReplacementButtonActivePressedStyle = 2130837692;
            public const int ReplacementButtonActiveStyle = 2130837693;
            public const int ReplacementButtonDisabledStyle = 2130837694;
            public const int Reset = 2130837695;
            public const int RssiBg = 2130837696;
            public const int Search = 2130837697;
            public const int SearchBarTextView = 2130837698;
            public const int SelectableListItem = 2130837699;
            public const int settings = 2130837700;
            public const int share_via_barcode = 2130837701;
            public const int sliderControl = 2130837702;
            public const int SpotInventory = 2130837703;
            public const int Statistic = 2130837704;
            public const int SwipePanelBackground = 2130837705;
            public const int TabActions = 2130837706;
            public const int TabActionsButton = 2130837707;
            public const int TabActionsDisabled = 2130837708;
            public const int TabAdd = 2130837709;
            public const int TabAddButton = 2130837710;
            public const int TabAddDisabled = 2130837711;
            public const int TabButtonBg = 2130837712;
            public const int TabDelete = 2130837713;
            public const int TabDeleteButton = 2130837714;
            public const int TabDeleteDisabled = 2130837715;
            public const int TabDetails = 2130837716;
            public const int TabDetailsButton = 2130837717;
            public const int TabDetailsDisabled = 2130837718;
            public const int TabFind = 2130837719;
            public const int TabFindButton = 2130837720;
            public const int TabFindDisabled = 2130837721;
            public const int TabNextLocation = 2130837722;
            public const int TabNextLocationButton = 2130837723;
            public const int TabNextLocationDisabled = 2130837724;
            public const int TabSearch = 2130837725;
            public const int TabSearchButton = 2130837726;
            public const int TabSearchDisabled = 2130837727;
            public const int TabUndo = 2130837728;
            public const int TabUndoButton = 2130837729;
            public const int TabUndoDisabled = 2130837730;
            public const int TagDeleted = 2130837731;
            public const int TagNew = 2130837732;
            public const int TagReadIcon = 2130837733;
            public const int Tags = 2130837734;
            public const int ThreeRowBG = 2130837735;
            public const int ToggleButton = 2130837736;
            public const int ToggleButtonGroup = 2130837737;
            public const int ToolbarBarcodeScannerActive = 2130837738;
            public const int ToolbarBarcodeScannerNormal = 2130837739;
            public const int ToolbarBG = 2130837740;
            public const int ToolbarButtonBack = 2130837741;
            public const int ToolbarButtonBackActive = 2130837742;
            public const int ToolbarButtonBackNormal = 2130837743;
            public const int ToolbarButtonMenu = 2130837744;
            public const int ToolbarButtonScanBarcode = 2130837745;
            public const int ToolbarButtonSearch = 2130837746;
            public const int ToolbarButtonSearchActive = 2130837747;
            public const int ToolbarButtonSearchNormal = 2130837748;
            public const int ToolbarButtonTextColor = 2130837749;
            public const int ToolbarButtonUp = 2130837750;
            public const int ToolbarButtonUpActive = 2130837751;
            public const int ToolbarButtonUpNormal = 2130837752;
            public const int ToolbarItemDetails = 2130837753;
            public const int ToolbarItemDetailsDisabled = 2130837754;
            public const int ToolbarItemDetailsNormal = 2130837755;
            public const int ToolbarItemGps = 2130837756;
            public const int ToolbarItemGpsDisabled = 2130837757;
            public const int ToolbarItemGpsNormal = 2130837758;
            public const int ToolbarItemInventory = 2130837759;
            public const int ToolbarItemInventoryDisabled = 2130837760;
            public const int ToolbarItemInventoryNormal = 2130837761;
            public const int ToolbarItemParentChild = 2130837762;
            public const int ToolbarItemParentChildDisabled = 2130837763;
            public const int ToolbarItemParentChildNormal = 2130837764;
            public const int ToolbarItemRemove = 2130837765;
            public const int ToolbarItemRemoveDisabled = 2130837766;
            public const int ToolbarItemRemoveNormal = 2130837767;
            public const int ToolbarItemTagAssets = 2130837768;
            public const int ToolbarItemTagAssetsDisabled = 2130837769;
            public const int ToolbarItemTagAssetsNormal = 2130837770;
            public const int ToolbarItemTagLocation = 2130837771;
            public const int ToolbarItemTagLocationDisabled = 2130837772;
            public const int ToolbarItemTagLocationNormal = 2130837773;
            public const int ToolbarItemTextColor = 2130837774;
            public const int ToolbarMenuButtonActive = 2130837775;
            public const int ToolbarMenuButtonNormal = 2130837776;
            public const int Tpx = 2130837777;
            public const int Upc = 2130837778;
            public const int UpcAssigned = 2130837779;
            public const int UpcAssignedInventoried = 2130837780;
            public const int UpcBeaconIDAssigned = 2130837781;
            public const int UpcTag = 2130837782;
            public const int UploadLight = 2130837783;
            public const int VATIcon = 2130837809;
            public const int Warning = 2130837784;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public class Id {
            
            public const int action_camera_scan = 2131427643;
            public const int action_exit = 2131427644;
            public const int action_find_asset = 2131427645;
            public const int action_inventory = 2131427646;
            public const int action_locations = 2131427647;
            public const int action_replace = 2131427648;
            public const int action_search = 2131427649;
            public const int action_settings = 2131427650;
            public const int action_sledBattery = 2131427651;
            public const int action_store_packages = 2131427652;
            public const int action_sync = 2131427653;
            public const int action_unknowns = 2131427654;
            public const int actionAssetAll = 2131427655;
            public const int actionAssetsExpectedMenu = 2131427656;
            public const int actionAssetsReadMenu = 2131427657;
            public const int actionAssetsUnexpectedMenu = 2131427658;
            public const int actionAssetsUnReadMenu = 2131427659;
            public const int actionAssetsUnsyncedMenu = 2131427660;
            public const int actionAssetTagPairs = 2131427661;
            public const int actionCriteriaMenu = 2131427662;
            public const int actionDiagramViewItem = 2131427663;
            public const int actionEdit = 2131427664;
            public const int actionFindByBeacon = 2131427665;
            public const int actionInventoryAllAssets = 2131427666;
            public const int actionInventoryExpected = 2131427667;
            public const int actionInventoryStatusAlert = 2131427668;
            public const int actionInventoryUnreadMenu = 2131427669;
            public const int actionItemNonInventoriedInCurrentCycle = 2131427670;
            public const int actionLowBeaconBattery = 2131427671;
            public const int actionNotYetInventoriedInInventoryCycle = 2131427672;
            public const int actionRemove = 2131427673;
            public const int actionReportLocationChange = 2131427674;
            public const int actionSortAssetInventoryDate = 2131427675;
            public const int actionSortAssetInventoryStatus = 2131427676;
            public const int actionSortAssetsMenu = 2131427677;
            public const int actionTakePicture = 2131427678;
            public const int actionViewAttachment = 2131427679;
            public const int AllLocations = 2131427540;
            public const int analyticsLayout = 2131427680;
            public const int arrowButton = 2131427681;
            public const int asset_upc_control = 2131427682;
            public const int asset_upc_title = 2131427683;
            public const int AssetList = 2131427397;
            public const int assetList = 2131427684;
            public const int AssetReplacementMenuItem = 2131427591;
            public const int assets = 2131427685;
            public const int assets_map_view = 2131427686;
            public const int assetsListCluster = 2131427687;
            public const int assetsLisView = 2131427688;
            public const int associationChildrenView = 2131427689;
            public const int associationDetailsList = 2131427690;
            public const int AssociationDetailsMenuItem = 2131427630;
            public const int associationMenuDelete_Asset = 2131427691;
            public const int associationMenuDetails_Asset = 2131427692;
            public const int associationMenuEdit_Asset = 2131427693;
            public const int associationParentsView = 2131427694;
            public const int associationTextWithImageView = 2131427695;
            public const int attachmentMenuDelete = 2131427696;
            public const int AttachmentsInventoryMenuItem = 2131427598;
            public const int AttachmentsList = 2131427419;
            public const int attachmentsList = 2131427697;
            public const int attachmentsMenuCamera = 2131427698;
            public const int BackMenuItem = 2131427586;
            public const int BatteryStatusImageView = 2131427435;
            public const int BatteryStatusMenuItem = 2131427595;
            public const int BatteryStatusTextView = 2131427436;
            public const int btn_Back = 2131427699;
            public const int btn_map_settings = 2131427700;
            public const int btn_show_search_bar = 2131427701;
            public const int btnAccept = 2131427822;
            public const int btnActionSearch = 2131427702;
            public const int btnAssetMenu = 2131427703;
            public const int btnAssets = 2131427704;
            public const int btnAttach = 2131427705;
            public const int BtnBack = 2131427575;
            public const int btnDamagedRfid = 2131427706;
            public const int btnDamagedScan = 2131427707;
            public const int btnDecline = 2131427823;
            public const int btnMenu = 2131427708;
            public const int btnPopup = 2131427709;
            public const int btnSearch = 2131427710;
            public const int BtnShowSearchBar = 2131427711;
            public const int btnSync = 2131427712;
            public const int ButtonInventoryAsset = 2131427531;
            public const int cancelableButton = 2131427713;
            public const int CancelLongRunningButton = 2131427476;
            public const int CaptionTextView = 2131427544;
            public const int ChildAssetList = 2131427411;
            public const int closeButton = 2131427714;
            public const int cmrOcrPreview = 2131427715;
            public const int Common = 2131427716;
            public const int ConnectToTagReader = 2131427594;
            public const int Content = 2131427717;
            public const int control_background_decimal_field_caption_textView = 2131427718;
            public const int control_background_decimal_field_editor_editText = 2131427719;
            public const int control_background_string_field_caption_textView = 2131427720;
            public const int control_background_string_field_editor_editText = 2131427721;
            public const int custom_field_aclistview_control = 2131427722;
            public const int custom_field_aclistview_title = 2131427723;
            public const int customerLogo = 2131427724;
            public const int DateInfo = 2131427725;
            public const int DeleteMenuItem = 2131427583;
            public const int DetailsInventoryMenuItem = 2131427600;
            public const int DetailsMenuItem = 2131427582;
            public const int DeviceSettingsMenuItem = 2131427593;
            public const int DropDownList = 2131427726;
            public const int dynamicListItemImageButton = 2131427727;
            public const int EditAssetMenuItem = 2131427634;
            public const int EditInventoryMenuItem = 2131427604;
            public const int EditLocationMenuItem = 2131427626;
            public const int EditMenuItem = 2131427629;
            public const int EmployeeList = 2131427559;
            public const int EventTimeTextView = 2131427485;
            public const int FavoriteLocations = 2131427541;
            public const int FavoriteLocationsList = 2131427542;
            public const int FindAssetMenuItem = 2131427631;
            public const int FindAssetsMenuItem = 2131427589;
            public const int FindByBeaconMenuItem = 2131427601;
            public const int imageAttachment = 2131427728;
            public const int imgSledBatteryLevel = 2131427729;
            public const int Info = 2131427730;
            public const int InventoriedAssetItems = 2131427571;
            public const int inventory = 2131427731;
            public const int InventoryMenuItem = 2131427633;
            public const int inventoryProgress = 2131427732;
            public const int inventoryProgressPercentage = 2131427733;
            public const int inventoryProgressTotal = 2131427734;
            public const int iv_Location = 2131427735;
            public const int lAssetRFID = 2131427736;
            public const int lblAssetsCount = 2131427737;
            public const int lblSyncedDateMessage = 2131427738;
            public const int LevelTextView = 2131427484;
            public const int LExtendedProperties = 2131427739;
            public const int listLayout = 2131427740;
            public const int ListLocations = 2131427741;
            public const int lnAssetEdit = 2131427742;
            public const int lnSearchFrmForFocus = 2131427743;
            public const int LocationList = 2131427538;
            public const int LocationsList = 2131427488;
            public const int LocationsMenuItem = 2131427588;
            public const int LoginFormLayout = 2131427744;
            public const int loginLayout = 2131427745;
            public const int LoginSamlInput = 2131427746;
            public const int LoginWebView = 2131427747;
            public const int logLevelTextView = 2131427748;
            public const int logList = 2131427749;
            public const int LogOutMenuItem = 2131427596;
            public const int LogoutMenuItem = 2131427642;
            public const int LogsList = 2131427499;
            public const int lReadonlyProperties = 2131427750;
            public const int lsEmployees = 2131427751;
            public const int lstSearchAssets = 2131427752;
            public const int lvAssetList = 2131427753;
            public const int lvAssociatingAssetList = 2131427754;
            public const int lvFavoriteLocations = 2131427755;
            public const int lvLocations = 2131427756;
            public const int lytAssetRfIDInner = 2131427757;
            public const int mainAssetEditLayout = 2131427758;
            public const int menu_get_photo = 2131427759;
            public const int menu_listView = 2131427760;
            public const int menu_preferences = 2131427761;
            public const int menu_upper = 2131427762;
            public const int menuAddAttachment = 2131427763;
            public const int menuDeletePicture = 2131427764;
            public const int MenuImageButton = 2131427480;
            public const int menuRemove = 2131427765;
            public const int menuViewAttachments = 2131427766;
            public const int menuViewPicture = 2131427767;
            public const int MessageTextView = 2131427486;
            public const int miDelete = 2131427768;
            public const int miEditAsset = 2131427769;
            public const int miViewAssetDetails = 2131427770;
            public const int miViewRelationship = 2131427771;
            public const int ModeGroupMenu = 2131427607;
            public const int ModeInventoryAllMenuItem = 2131427608;
            public const int ModeInventoryExpectedAssetsMenuItem = 2131427611;
            public const int ModeMenuItem = 2131427606;
            public const int ModeStatusCheckMenuItem = 2131427610;
            public const int ModeUnreadAllMenuItem = 2131427609;
            public const int MvxBindableListItemTagUnique = 2131427345;
            public const int MvxBindingTagUnique = 2131427344;
            public const int newDevices = 2131427772;
            public const int O_Status = 2131427773;
            public const int offline_inventory_root_layout = 2131427774;
            public const int openDrawerButton = 2131427775;
            public const int outOfScopeTotal = 2131427776;
            public const int pairedDevices = 2131427777;
            public const int ParentAssetList = 2131427410;
            public const int ParentChildAssetList = 2131427415;
            public const int permanentUPCTextView = 2131427778;
            public const int popubMenu_edit = 2131427779;
            public const int popubMenu_replace_someone = 2131427780;
            public const int popubMenu_replace_this = 2131427781;
            public const int popubMenu_view_attachments = 2131427782;
            public const int popupMenu_associate_to_tag = 2131427783;
            public const int popupMenu_inventory = 2131427784;
            public const int popupMenu_select = 2131427785;
            public const int popupMenu_take_pictures = 2131427786;
            public const int preferenceSlider = 2131427787;
            public const int ProfilesList = 2131427577;
            public const int progress = 2131427788;
            public const int progressCaptionTextView = 2131427789;
            public const int progressDialogButton = 2131427790;
            public const int QuickAssociationMenuItem = 2131427627;
            public const int rbAll = 2131427791;
            public const int rbFavorite = 2131427792;
            public const int RemoveAttachmentMenuItem = 2131427579;
            public const int RemoveInventoryMenuItem = 2131427603;
            public const int ReplaceOtherAssetByThisMenuItem = 2131427636;
            public const int ReplaceThisAssetMenuItem = 2131427635;
            public const int ScanActionBarTitle = 2131427793;
            public const int scanButton = 2131427794;
            public const int search_bar = 2131427795;
            public const int SearchBar = 2131427796;
            public const int SearchListMenuItem = 2131427640;
            public const int SearchMenuItem = 2131427590;
            public const int searchText = 2131427797;
            public const int SessionList = 2131427385;
            public const int SettingsMenuItem = 2131427597;
            public const int ShowOnDiagramInventoryMenuItem = 2131427605;
            public const int SignInCredentialsPromt = 2131427798;
            public const int SignInSaml = 2131427799;
            public const int SortGroupMenu = 2131427623;
            public const int SortInventoryDateMenuItem = 2131427624;
            public const int SortInventoryStatusMenuItem = 2131427625;
            public const int SortMenuItem = 2131427622;
            public const int SpotInventoryMenuItem = 2131427592;
            public const int StandardAssociationMenuItem = 2131427628;
            public const int SyncAssetsListsList = 2131427576;
            public const int syncCancel = 2131427800;
            public const int SyncMenuItem = 2131427587;
            public const int syncOnDemand = 2131427801;
            public const int syncOnron = 2131427802;
            public const int syncScheduled = 2131427803;
            public const int TagAssetMenuItem = 2131427632;
            public const int TagInfoMenuItem = 2131427602;
            public const int TakePictureInventoryMenuItem = 2131427599;
            public const int TakePictureMenuItem = 2131427641;
            public const int textViewVersion = 2131427804;
            public const int Title = 2131427805;
            public const int titleNewDevices = 2131427806;
            public const int titlePairedDevices = 2131427807;
            public const int TitlePanel = 2131427454;
            public const int TitleTextView = 2131427462;
            public const int Toolbar = 2131427808;
            public const int txt_rfid_hide = 2131427809;
            public const int txtAppName = 2131427810;
            public const int txtAssetUpc = 2131427811;
            public const int TxtLocationSearch = 2131427812;
            public const int txtLogin = 2131427813;
            public const int TxtMockRfidInventory = 2131427814;
            public const int txtRestorePassword = 2131427815;
            public const int txtSamlLogin = 2131427816;
            public const int txtSledBatteryLevel = 2131427817;
            public const int UploadAndDownloadMenuItem = 2131427638;
            public const int UploadAndFreshDownloadMenuItem = 2131427639;
            public const int UploadMenuItem = 2131427637;
            public const int ValuePanel = 2131427455;
            public const int ValueTextView = 2131427403;
            public const int VatBeaconIDLinearLayout = 2131427818;
            public const int VersionTextView = 2131427819;
            public const int ViewAllMenuItem = 2131427621;
            public const int ViewExpectedMenuItem = 2131427616;
            public const int ViewGroupMenu = 2131427613;
            public const int ViewMenuItem = 2131427612;
            public const int viewProgressOut = 2131427820;
            public const int ViewReadMenuItem = 2131427614;
            public const int ViewUnReadInCurrentInventoryCycleMenuItem = 2131427620;
            public const int ViewUnexpectedMenuItem = 2131427617;
            public const int ViewUnreadMenuItem = 2131427615;
            public const int ViewUnsyncedMenuItem = 2131427618;
            public const int ViewWithLowBeaconBatteryLevelMenuItem = 2131427619;
            public const int action0 = 2131427511;
            public const int action_container = 2131427508;
            public const int action_divider = 2131427515;
            public const int action_image = 2131427509;
            public const int action_text = 2131427510;
            public const int actions = 2131427525;
            public const int adjust_height = 2131427351;
            public const int adjust_width = 2131427352;
            public const int all = 2131427373;
            public const int amu_text = 2131427336;
            public const int appNameTextView = 2131427422;
            public const int app_picker_list_item_icon = 2131427380;
            public const int app_picker_list_item_label = 2131427381;
            public const int assetEditLinearLayout = 2131427391;
            public const int assetPropertiesLayout = 2131427392;
            public const int assetStatusPropertiesLayout = 2131427393;
            public const int assetsInCluster = 2131427402;
            public const int assetsLayout = 2131427536;
            public const int @async = 2131427374;
            public const int attachedImage = 2131427416;
            public const int auto = 2131427356;
            public const int barcode_image_view = 2131427442;
            public const int beaconIDLinearLayout = 2131427414;
            public const int blocking = 2131427375;
            public const int bookmark_title = 2131427437;
            public const int bookmark_url = 2131427438;
            public const int bottom = 2131427359;
            public const int btnBack = 2131427532;
            public const int btnClose = 2131427498;
            public const int btnDelete = 2131427418;
            public const int btnEditFirstAsset = 2131427546;
            public const int btnEditSecondAsset = 2131427548;
            public const int btnFilter = 2131427534;
            public const int btnFind = 2131427533;
            public const int btnFindAssets = 2131427502;
            public const int btnMapSettings = 2131427400;
            public const int btnMyAssets = 2131427503;
            public const int btnScan = 2131427535;
            public const int btnScanFirstBarcode = 2131427545;
            public const int btnScanSecondBarcode = 2131427547;
            public const int btnShowLeftMenu = 2131427384;
            public const int btnShowSearchBar = 2131427390;
            public const int btnShowSearchBar2 = 2131427407;
            public const int btnStopOcrProcessing = 2131427530;
            public const int btnSubmit = 2131427428;
            public const int btnSynchronizationHome = 2131427504;
            public const int btnTagAdd = 2131427405;
            public const int btnTransmitPower = 2131427500;
            public const int btnUpload = 2131427417;
            public const int button1 = 2131427465;
            public const int button2 = 2131427578;
            public const int button_scan = 2131427558;
            public const int cancel_action = 2131427512;
            public const int center = 2131427360;
            public const int center_horizontal = 2131427361;
            public const int center_vertical = 2131427362;
            public const int chartsLayout = 2131427537;
            public const int chartsPlaceHolder = 2131427507;
            public const int checkBox = 2131427453;
            public const int chronometer = 2131427520;
            public const int clip_horizontal = 2131427363;
            public const int clip_vertical = 2131427364;
            public const int contentPlaceHolder = 2131427464;
            public const int contents_supplement_text_view = 2131427449;
            public const int contents_text_view = 2131427448;
            public const int customRangeSlider = 2131427482;
            public const int customSeekBar = 2131427481;
            public const int dark = 2131427357;
            public const int datePicker = 2131427458;
            public const int decode = 2131427337;
            public const int decode_failed = 2131427338;
            public const int decode_succeeded = 2131427339;
            public const int diagramImage = 2131427399;
            public const int drawer = 2131427382;
            public const int editText = 2131427456;
            public const int end = 2131427365;
            public const int end_padder = 2131427527;
            public const int epcLinearLayout = 2131427413;
            public const int eventTimeTextView = 2131427493;
            public const int exceptionTextView = 2131427496;
            public const int expectedAssestsTitle = 2131427474;
            public const int expectedAssetsPercentage = 2131427477;
            public const int expectedAssetsProgressBar = 2131427475;
            public const int expectedAssetsTotal = 2131427478;
            public const int favoriteItem = 2131427487;
            public const int fill = 2131427366;
            public const int fill_horizontal = 2131427367;
            public const int fill_vertical = 2131427368;
            public const int forever = 2131427376;
            public const int format_text_view = 2131427443;
            public const int helpView = 2131427468;
            public const int help_contents = 2131427467;
            public const int history_detail = 2131427470;
            public const int history_title = 2131427469;
            public const int hybrid = 2131427346;
            public const int icon = 2131427522;
            public const int icon_group = 2131427526;
            public const int icon_only = 2131427353;
            public const int imageView = 2131427479;
            public const int image_view = 2131427466;
            public const int imgCustomerLogo = 2131427501;
            public const int imgProgressBg = 2131427388;
            public const int info = 2131427521;
            public const int italic = 2131427377;
            public const int launch_product_query = 2131427340;
            public const int lblForgotPassword = 2131427429;
            public const int lblRegularLogin = 2131427434;
            public const int lblSamlLogin = 2131427430;
            public const int left = 2131427369;
            public const int leftDrawer = 2131427389;
            public const int levelTextView = 2131427492;
            public const int light = 2131427358;
            public const int line1 = 2131427328;
            public const int line3 = 2131427329;
            public const int linearLayout1 = 2131427457;
            public const int linearLayout4 = 2131427421;
            public const int linearLayout5 = 2131427424;
            public const int linearLayout6 = 2131427426;
            public const int locationsViewRadioGroup = 2131427539;
            public const int mapView = 2131427401;
            public const int media_actions = 2131427514;
            public const int menu_encode = 2131427581;
            public const int menu_history_clear_text = 2131427585;
            public const int menu_history_send = 2131427584;
            public const int menu_share = 2131427580;
            public const int messageTextView = 2131427494;
            public const int meta_text_view = 2131427447;
            public const int meta_text_view_label = 2131427446;
            public const int new_devices = 2131427557;
            public const int none = 2131427347;
            public const int normal = 2131427348;
            public const int notification_background = 2131427524;
            public const int notification_main_column = 2131427517;
            public const int notification_main_column_container = 2131427516;
            public const int offlineInventoryRoot = 2131427404;
            public const int page_number_view = 2131427552;
            public const int paired_devices = 2131427555;
            public const int pnlTermsAndConditionsTitle = 2131427497;
            public const int preview_view = 2131427439;
            public const int progressBar = 2131427543;
            public const int progressBar1 = 2131427471;
            public const int progressBgLayout = 2131427386;
            public const int query_button = 2131427550;
            public const int query_text_view = 2131427549;
            public const int quit = 2131427341;
            public const int restart_preview = 2131427342;
            public const int result_button_view = 2131427450;
            public const int result_list_view = 2131427551;
            public const int result_view = 2131427441;
            public const int return_scan_result = 2131427343;
            public const int right = 2131427370;
            public const int right_icon = 2131427523;
            public const int right_side = 2131427518;
            public const int satellite = 2131427349;
            public const int scrollTermsAndConditions = 2131427491;
            public const int searchBar = 2131427394;
            public const int share_app_button = 2131427560;
            public const int share_bookmark_button = 2131427561;
            public const int share_clipboard_button = 2131427563;
            public const int share_contact_button = 2131427562;
            public const int share_text_view = 2131427564;
            public const int showSearchBarLayout = 2131427406;
            public const int slider_preference_layout = 2131427565;
            public const int slider_preference_seekbar = 2131427566;
            public const int snippet_view = 2131427553;
            public const int sourceTextView = 2131427495;
            public const int spinner = 2131427460;
            public const int splashlogo = 2131427568;
            public const int standard = 2131427354;
            public const int start = 2131427371;
            public const int status_bar_latest_event_content = 2131427513;
            public const int status_view = 2131427451;
            public const int surfaceView = 2131427528;
            public const int tableLayout2 = 2131427420;
            public const int tag_transition_group = 2131427330;
            public const int tag_unhandled_key_event_manager = 2131427331;
            public const int tag_unhandled_key_listeners = 2131427332;
            public const int terrain = 2131427350;
            public const int text = 2131427333;
            public const int text1 = 2131427461;
            public const int text2 = 2131427334;
            public const int textView = 2131427567;
            public const int textViewWithImage = 2131427409;
            public const int time = 2131427519;
            public const int timePicker = 2131427459;
            public const int time_text_view = 2131427445;
            public const int title = 2131427335;
            public const int title_new_devices = 2131427556;
            public const int title_paired_devices = 2131427554;
            public const int toolbarLayout = 2131427432;
            public const int toolbarView = 2131427483;
            public const int top = 2131427372;
            public const int txtAlertTextInput = 2131427452;
            public const int txtAssetInfoValue = 2131427398;
            public const int txtAssetsCount = 2131427505;
            public const int txtCustomer = 2131427423;
            public const int txtInventoryAsset = 2131427570;
            public const int txtInventoryAssetInfo = 2131427572;
            public const int txtMockRfidInventory = 2131427569;
            public const int txtMockRfidReplace = 2131427396;
            public const int txtOcrResult = 2131427529;
            public const int txtPassword = 2131427427;
            public const int txtProgress = 2131427387;
            public const int txtSearch = 2131427395;
            public const int txtSyncedDateMessage = 2131427506;
            public const int txtTermsAndConditionsTitle = 2131427490;
            public const int txtTitle = 2131427383;
            public const int txtUserName = 2131427425;
            public const int txtVersionName = 2131427431;
            public const int type_text_view = 2131427444;
            public const int unexpectedAssestsTitle = 2131427472;
            public const int unexpectedAssetsTotal = 2131427473;
            public const int upcEditText = 2131427463;
            public const int upcLinearLayout = 2131427408;
            public const int upcTextView = 2131427412;
            public const int vatBeaconIDLinearLayout = 2131427489;
            public const int viewProgress = 2131427574;
            public const int viewProgressBg = 2131427573;
            public const int viewfinder_view = 2131427440;
            public const int web_view = 2131427821;
            public const int webBrowserView = 2131427433;
            public const int webview = 2131427379;
            public const int wide = 2131427355;
            public const int window = 2131427378;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public class Integer {
            
            public const int cancel_button_image_alpha = 2131099649;
            public const int google_play_services_version = 2131099648;
            public const int status_bar_notification_info_maxnum = 2131099650;
            
            static Integer() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
        
        public class Layout {
            
            public const int alert_dialog_text_entry = 2130903156;
            public const int amu_info_window = 2130903040;
            public const int amu_text_bubble = 2130903041;
            public const int amu_webview = 2130903042;
            public const int app_picker_list_item = 2130903043;
            public const int asset_details_view = 2130903157;
            public const int asset_edit_view = 2130903158;
            public const int asset_tags_map_info = 2130903159;
            public const int asset_tags_view = 2130903160;
            public const int asset_upc_field = 2130903161;
            public const int AssetDetails = 2130903044;
            public const int AssetEdit = 2130903045;
            public const int AssetListFind = 2130903046;
            public const int AssetListFindView = 2130903162;
            public const int AssetMapInfo = 2130903047;
            public const int assets_map_view = 2130903163;
            public const int AssetsDiagram = 2130903048;
            public const int AssetsMap = 2130903049;
            public const int AssetsMapInfo = 2130903050;
            public const int AssetTagDetails = 2130903051;
            public const int AssetTags = 2130903052;
            public const int AssociationEdit = 2130903053;
            public const int AssociationParentChild = 2130903054;
            public const int associationParentChildView = 2130903164;
            public const int Associations = 2130903055;
            public const int AssociationSimple = 2130903056;
            public const int AssociationSimpleView = 2130903165;
            public const int AssociationsParentChild = 2130903057;
            public const int AssociationsView = 2130903166;
            public const int AttachmentPreview = 2130903167;
            public const int Attachments = 2130903058;
            public const int AttachmentsList = 2130903059;
            public const int attachmentsListView = 2130903168;
            public const int Authentication = 2130903060;
            public const int AuthenticationSamlSelect = 2130903061;
            public const int authenticationSamlSelectView = 2130903169;
            public const int BatteryStatusDialog = 2130903062;
            public const int bookmark_picker_list_item = 2130903063;
            public const int capture = 2130903064;
            public const int cluster_details_view = 2130903170;
            public const int ClusterDetails = 2130903065;
            public const int Control_AlertStringField = 2130903066;
            public const int Control_BoolField = 2130903067;
            public const int Control_DateField = 2130903068;
            public const int Control_DateTimeDialog = 2130903069;
            public const int Control_DateTimeField = 2130903070;
            public const int control_decimal_field = 2130903171;
            public const int Control_DecimalField = 2130903071;
            public const int control_integer_field = 2130903172;
            public const int Control_IntField = 2130903072;
            public const int Control_ListField = 2130903073;
            public const int Control_ListFieldHeaderItem = 2130903074;
            public const int Control_ListFieldItem = 2130903075;
            public const int Control_SelectDeviceField = 2130903076;
            public const int control_string_field = 2130903173;
            public const int Control_StringField = 2130903077;
            public const int Control_StringReadonlyField = 2130903078;
            public const int Control_StringUpcField = 2130903079;
            public const int Control_TimeField = 2130903080;
            public const int custom_field_aclistview = 2130903174;
            public const int date_picker_fragment = 2130903175;
            public const int date_time_picker_dialog = 2130903176;
            public const int date_time_picker_fragment = 2130903177;
            public const int DeviceList = 2130903178;
            public const int DeviceName = 2130903179;
            public const int Diagnostic = 2130903081;
            public const int diagnostic_location_view = 2130903180;
            public const int DisplayAttachedImage = 2130903082;
            public const int DisplayAttachedImageView = 2130903181;
            public const int encode = 2130903083;
            public const int ExpectedAssetsManagerProgressTemplate = 2130903182;
            public const int fragment_log_details = 2130903183;
            public const int grid_control = 2130903184;
            public const int grid_control_dropdown = 2130903185;
            public const int help = 2130903084;
            public const int help_view = 2130903186;
            public const int HelpView = 2130903085;
            public const int history_list_item = 2130903086;
            public const int Inventory = 2130903187;
            public const int InventoryProgressDialog = 2130903087;
            public const int ListItem_Asset = 2130903088;
            public const int ListItem_AssetField = 2130903089;
            public const int ListItem_AssetListFind = 2130903090;
            public const int ListItem_AssetTag = 2130903091;
            public const int ListItem_Associations = 2130903092;
            public const int ListItem_AssociationsUndo = 2130903093;
            public const int ListItem_Attachment = 2130903094;
            public const int ListItem_Child = 2130903095;
            public const int ListItem_Dialog = 2130903096;
            public const int ListItem_Employee = 2130903097;
            public const int ListItem_LeftDrawer = 2130903098;
            public const int ListItem_Location = 2130903099;
            public const int ListItem_LocationField = 2130903100;
            public const int ListItem_Log = 2130903101;
            public const int ListItem_MoveAssets = 2130903102;
            public const int ListItem_OfflineInventory = 2130903103;
            public const int ListItem_OfflineLocation = 2130903104;
            public const int ListItem_ParentChild = 2130903105;
            public const int ListItem_Simple = 2130903106;
            public const int ListItem_SyncAssetsLists = 2130903107;
            public const int ListItem_SyncLocation = 2130903108;
            public const int ListItem_SyncProfile = 2130903109;
            public const int ListItem_UnSyncedAssets = 2130903110;
            public const int LocationsView = 2130903111;
            public const int LocationTags = 2130903112;
            public const int LocationTagsView = 2130903188;
            public const int LogDetails = 2130903113;
            public const int Logs = 2130903114;
            public const int logsView = 2130903189;
            public const int Main = 2130903115;
            public const int main_dashboard = 2130903190;
            public const int MainDashboardView = 2130903116;
            public const int MainView = 2130903191;
            public const int Map = 2130903192;
            public const int MoveAssets = 2130903117;
            public const int notification_action = 2130903118;
            public const int notification_action_tombstone = 2130903119;
            public const int notification_media_action = 2130903120;
            public const int notification_media_cancel_action = 2130903121;
            public const int notification_template_big_media = 2130903122;
            public const int notification_template_big_media_custom = 2130903123;
            public const int notification_template_big_media_narrow = 2130903124;
            public const int notification_template_big_media_narrow_custom = 2130903125;
            public const int notification_template_custom_big = 2130903126;
            public const int notification_template_icon_group = 2130903127;
            public const int notification_template_lines_media = 2130903128;
            public const int notification_template_media = 2130903129;
            public const int notification_template_media_custom = 2130903130;
            public const int notification_template_part_chronometer = 2130903131;
            public const int notification_template_part_time = 2130903132;
            public const int ocr_preview_view = 2130903193;
            public const int OcrPreview = 2130903133;
            public const int OfflineAssetDetails = 2130903134;
            public const int OfflineAssetDetailsView = 2130903194;
            public const int OfflineInventory = 2130903135;
            public const int OfflineLocationDetails = 2130903136;
            public const int OfflineLocationDetailsView = 2130903195;
            public const int OfflineLocations = 2130903137;
            public const int OfflineMoveAssets = 2130903196;
            public const int pref_dialog_layout = 2130903197;
            public const int ProgressDialog = 2130903138;
            public const int progressview = 2130903198;
            public const int Replace = 2130903139;
            public const int replace_view = 2130903199;
            public const int Search = 2130903140;
            public const int search_book_contents = 2130903141;
            public const int search_book_contents_header = 2130903142;
            public const int search_book_contents_list_item = 2130903143;
            public const int search_view = 2130903200;
            public const int SelectDevice = 2130903144;
            public const int SelectEmployee = 2130903145;
            public const int share = 2130903146;
            public const int simple_list_item_with_icon = 2130903201;
            public const int simple_spinner_dropdown_item = 2130903202;
            public const int simple_spinner_item = 2130903203;
            public const int sled_battery_status_dialog = 2130903204;
            public const int slider_preference_dialog = 2130903147;
            public const int spinner_fragment = 2130903205;
            public const int SplashScreen = 2130903148;
            public const int Splashscreen = 2130903206;
            public const int SpotInventory = 2130903149;
            public const int string_field_fragment = 2130903207;
            public const int string_readonly_fragment = 2130903208;
            public const int Sync = 2130903150;
            public const int SyncAssetList = 2130903209;
            public const int SyncAssetsLists = 2130903151;
            public const int SyncLocations = 2130903152;
            public const int SyncProfiles = 2130903153;
            public const int TermsAndConditions = 2130903154;
            public const int time_picker_fragment = 2130903210;
            public const int UnSyncedAssets = 2130903155;
            public const int UnSyncedAssetsView = 2130903211;
            public const int view_offline_inventory = 2130903212;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        public class Menu {
            
            public const int AssetItemMenu = 2131623953;
            public const int associationMenu = 2131623954;
            public const int attachmentMenu = 2131623955;
            public const int attachmentsListOptions = 2131623936;
            public const int capture = 2131623937;
            public const int encode = 2131623938;
            public const int findAssetsListItemOptions = 2131623939;
            public const int findMenu = 2131623956;
            public const int history = 2131623940;
            public const int homeOptions = 2131623941;
            public const int inventory_item_action_menu = 2131623957;
            public const int main = 2131623942;
            public const int menu_primary_actions = 2131623958;
            public const int offline_inventory_filter_menu = 2131623959;
            public const int offlineAssociationListOptions = 2131623943;
            public const int offlineInventoryListOptions = 2131623944;
            public const int offlineInventorySettings = 2131623945;
            public const int offlineLocationsListOptions = 2131623946;
            public const int parentChildAssociationItemOptions = 2131623947;
            public const int parentChildAssociationsItemOptions = 2131623948;
            public const int search_popup_menu = 2131623960;
            public const int searchAssetsListOptions = 2131623949;
            public const int syncMode = 2131623950;
            public const int SyncModeList = 2131623961;
            public const int take_piture = 2131623951;
            public const int unSyncedAseetsListOptions = 2131623952;
            public const int VatMenu = 2131623962;
            
            static Menu() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Menu() {
            }
        }
        
        public class Raw {
            
            public const int amu_ballon_gx_prefix = 2131034112;
            public const int amu_basic_folder = 2131034113;
            public const int amu_basic_placemark = 2131034114;
            public const int amu_cdata = 2131034115;
            public const int amu_default_balloon = 2131034116;
            public const int amu_document_nest = 2131034117;
            public const int amu_draw_order_ground_overlay = 2131034118;
            public const int amu_extended_data = 2131034119;
            public const int amu_ground_overlay = 2131034120;
            public const int amu_ground_overlay_color = 2131034121;
            public const int amu_inline_style = 2131034122;
            public const int amu_multigeometry_placemarks = 2131034123;
            public const int amu_multiple_placemarks = 2131034124;
            public const int amu_nested_folders = 2131034125;
            public const int amu_nested_multigeometry = 2131034126;
            public const int amu_poly_style_boolean_alpha = 2131034127;
            public const int amu_poly_style_boolean_numeric = 2131034128;
            public const int amu_unknwown_folder = 2131034129;
            public const int amu_unsupported = 2131034130;
            public const int amu_visibility_ground_overlay = 2131034131;
            public const int beep = 2131034132;
            public const int EpcBeep = 2131034133;
            public const int Fake = 2131034134;
            public const int inventory_warning = 2131034136;
            public const int InventoryWarning = 2131034135;
            public const int single_beep = 2131034137;
            
            static Raw() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Raw() {
            }
        }
        
        public class String {
            
            public const int add_asset_tag_modal_header = 2131165406;
            public const int ApplicationName = 2131165203;
            public const int Close = 2131165233;
            public const int Hello = 2131165202;
            public const int Home = 2131165235;
            public const int LogOut = 2131165234;
            public const int addNewAsset = 2131165405;
            public const int addNewAssetTag = 2131165399;
            public const int app_name = 2131165237;
            public const int app_picker_name = 2131165238;
            public const int assetReplacementHome = 2131165364;
            public const int associationsHome = 2131165404;
            public const int back = 2131165371;
            public const int beacon = 2131165403;
            public const int bluetoothDevices = 2131165396;
            public const int bookmark_picker_name = 2131165239;
            public const int bt_not_enabled_leaving = 2131165379;
            public const int button_add_calendar = 2131165240;
            public const int button_add_contact = 2131165241;
            public const int button_book_search = 2131165242;
            public const int button_cancel = 2131165243;
            public const int button_custom_product_search = 2131165244;
            public const int button_dial = 2131165245;
            public const int button_email = 2131165246;
            public const int button_forgot_password = 2131165247;
            public const int button_get_directions = 2131165248;
            public const int button_mms = 2131165249;
            public const int button_ok = 2131165250;
            public const int button_open_browser = 2131165251;
            public const int button_product_search = 2131165252;
            public const int button_regular_login = 2131165254;
            public const int button_saml_login = 2131165253;
            public const int button_scan = 2131165394;
            public const int button_search_book_contents = 2131165255;
            public const int button_share_app = 2131165256;
            public const int button_share_bookmark = 2131165257;
            public const int button_share_by_email = 2131165258;
            public const int button_share_by_sms = 2131165259;
            public const int button_share_clipboard = 2131165260;
            public const int button_share_contact = 2131165261;
            public const int button_show_map = 2131165262;
            public const int button_sms = 2131165263;
            public const int button_web_search = 2131165264;
            public const int button_wifi = 2131165265;
            public const int common_google_play_services_enable_button = 2131165185;
            public const int common_google_play_services_enable_text = 2131165186;
            public const int common_google_play_services_enable_title = 2131165187;
            public const int common_google_play_services_install_button = 2131165188;
            public const int common_google_play_services_install_text = 2131165189;
            public const int common_google_play_services_install_title = 2131165190;
            public const int common_google_play_services_notification_ticker = 2131165191;
            public const int common_google_play_services_unknown_issue = 2131165184;
            public const int common_google_play_services_unsupported_text = 2131165192;
            public const int common_google_play_services_update_button = 2131165193;
            public const int common_google_play_services_update_text = 2131165194;
            public const int common_google_play_services_update_title = 2131165195;
            public const int common_google_play_services_updating_text = 2131165196;
            public const int common_google_play_services_wear_update_text = 2131165197;
            public const int common_open_on_phone = 2131165198;
            public const int common_signin_button_text = 2131165199;
            public const int common_signin_button_text_long = 2131165200;
            public const int contents_contact = 2131165266;
            public const int contents_email = 2131165267;
            public const int contents_location = 2131165268;
            public const int contents_phone = 2131165269;
            public const int contents_sms = 2131165270;
            public const int contents_text = 2131165271;
            public const int delete = 2131165375;
            public const int deviceSettings = 2131165366;
            public const int disconnect = 2131165387;
            public const int discoverable = 2131165395;
            public const int epc = 2131165402;
            public const int findAssetsHome = 2131165398;
            public const int history_clear_one_history_text = 2131165273;
            public const int history_clear_text = 2131165272;
            public const int history_email_title = 2131165274;
            public const int history_empty = 2131165275;
            public const int history_empty_detail = 2131165276;
            public const int history_send = 2131165277;
            public const int history_title = 2131165278;
            public const int insecure_connect = 2131165386;
            public const int location = 2131165377;
            public const int locationsHome = 2131165363;
            public const int menu_encode_mecard = 2131165279;
            public const int menu_encode_vcard = 2131165280;
            public const int menu_help = 2131165281;
            public const int menu_history = 2131165282;
            public const int menu_settings = 2131165283;
            public const int menu_share = 2131165284;
            public const int msg_bulk_mode_scanned = 2131165285;
            public const int msg_camera_framework_bug = 2131165286;
            public const int msg_default_format = 2131165287;
            public const int msg_default_meta = 2131165288;
            public const int msg_default_mms_subject = 2131165289;
            public const int msg_default_status = 2131165290;
            public const int msg_default_time = 2131165291;
            public const int msg_default_type = 2131165292;
            public const int msg_encode_contents_failed = 2131165293;
            public const int msg_google_books = 2131165294;
            public const int msg_google_product = 2131165295;
            public const int msg_intent_failed = 2131165296;
            public const int msg_redirect = 2131165297;
            public const int msg_sbc_book_not_searchable = 2131165298;
            public const int msg_sbc_failed = 2131165299;
            public const int msg_sbc_no_page_returned = 2131165300;
            public const int msg_sbc_page = 2131165301;
            public const int msg_sbc_results = 2131165302;
            public const int msg_sbc_searching_book = 2131165303;
            public const int msg_sbc_snippet_unavailable = 2131165304;
            public const int msg_share_explanation = 2131165305;
            public const int msg_share_subject_line = 2131165306;
            public const int msg_share_text = 2131165307;
            public const int msg_sure = 2131165308;
            public const int msg_unmount_usb = 2131165309;
            public const int NegativeButtonText = 2131165407;
            public const int none_found = 2131165391;
            public const int none_paired = 2131165390;
            public const int not_connected = 2131165378;
            public const int PositiveButtonText = 2131165408;
            public const int preferences_actions_title = 2131165310;
            public const int preferences_auto_focus_title = 2131165311;
            public const int preferences_bulk_mode_summary = 2131165312;
            public const int preferences_bulk_mode_title = 2131165313;
            public const int preferences_copy_to_clipboard_title = 2131165314;
            public const int preferences_custom_product_search_summary = 2131165315;
            public const int preferences_custom_product_search_title = 2131165316;
            public const int preferences_decode_1D_title = 2131165317;
            public const int preferences_decode_Data_Matrix_title = 2131165318;
            public const int preferences_decode_QR_title = 2131165319;
            public const int preferences_device_bug_workarounds_title = 2131165320;
            public const int preferences_disable_continuous_focus_summary = 2131165321;
            public const int preferences_disable_continuous_focus_title = 2131165322;
            public const int preferences_disable_exposure_title = 2131165323;
            public const int preferences_front_light_auto = 2131165326;
            public const int preferences_front_light_off = 2131165327;
            public const int preferences_front_light_on = 2131165328;
            public const int preferences_front_light_summary = 2131165324;
            public const int preferences_front_light_title = 2131165325;
            public const int preferences_general_title = 2131165329;
            public const int preferences_invert_scan_summary = 2131165331;
            public const int preferences_invert_scan_title = 2131165330;
            public const int preferences_name = 2131165332;
            public const int preferences_play_beep_title = 2131165333;
            public const int preferences_remember_duplicates_summary = 2131165334;
            public const int preferences_remember_duplicates_title = 2131165335;
            public const int preferences_result_title = 2131165336;
            public const int preferences_scanning_title = 2131165337;
            public const int preferences_search_country = 2131165338;
            public const int preferences_supplemental_summary = 2131165341;
            public const int preferences_supplemental_title = 2131165342;
            public const int preferences_try_bsplus = 2131165339;
            public const int preferences_try_bsplus_summary = 2131165340;
            public const int preferences_vibrate_title = 2131165343;
            public const int reconnect_reader_menu_item_text = 2131165389;
            public const int reset_reader_menu_text = 2131165388;
            public const int result_address_book = 2131165344;
            public const int result_calendar = 2131165345;
            public const int result_email_address = 2131165346;
            public const int result_geo = 2131165347;
            public const int result_isbn = 2131165348;
            public const int result_product = 2131165349;
            public const int result_sms = 2131165350;
            public const int result_tel = 2131165351;
            public const int result_text = 2131165352;
            public const int result_uri = 2131165353;
            public const int result_wifi = 2131165354;
            public const int sacanBarcode = 2131165401;
            public const int sacanBarcodeOrRfidTag = 2131165400;
            public const int sbc_name = 2131165355;
            public const int scanDescriptionForInventory = 2131165360;
            public const int scanDescriptionForReplace = 2131165359;
            public const int scanning = 2131165383;
            public const int searchHome = 2131165361;
            public const int searchList = 2131165370;
            public const int secure_connect = 2131165385;
            public const int select_device = 2131165384;
            public const int showBatteryStatus = 2131165397;
            public const int spotInventoryHome = 2131165365;
            public const int status_bar_notification_info_overflow = 2131165201;
            public const int submit = 2131165236;
            public const int synchronizationHome = 2131165362;
            public const int title_connected_to = 2131165381;
            public const int title_connecting = 2131165380;
            public const int title_not_connected = 2131165382;
            public const int title_other_devices = 2131165393;
            public const int title_paired_devices = 2131165392;
            public const int title_select_device = 2131165409;
            public const int updateGpsLocation = 2131165372;
            public const int upload = 2131165367;
            public const int uploadAndDownload = 2131165369;
            public const int uploadAndFreshDownload = 2131165368;
            public const int useQuickAssociation = 2131165373;
            public const int useStandardQuickAssociation = 2131165374;
            public const int drabelix_droid_views_AntennaSettingsView = 2131165205;
            public const int drabelix_droid_views_AssetDetailsView = 2131165204;
            public const int drabelix_droid_views_AssetEditView = 2131165206;
            public const int drabelix_droid_views_AssociationSimpleView = 2131165207;
            public const int drabelix_droid_views_AssociationView = 2131165210;
            public const int drabelix_droid_views_AssociationsUndoView = 2131165208;
            public const int drabelix_droid_views_AssociationsView = 2131165209;
            public const int drabelix_droid_views_Authentication = 2131165211;
            public const int drabelix_droid_views_DeviceSettingsView = 2131165212;
            public const int drabelix_droid_views_HelpView = 2131165213;
            public const int drabelix_droid_views_InventoryView = 2131165214;
            public const int drabelix_droid_views_LocationEditView = 2131165215;
            public const int drabelix_droid_views_LocationTagsView = 2131165231;
            public const int drabelix_droid_views_LocationsView = 2131165216;
            public const int drabelix_droid_views_MainView = 2131165217;
            public const int drabelix_droid_views_OfflineAssetDetailsView = 2131165218;
            public const int drabelix_droid_views_OfflineInventoryView = 2131165219;
            public const int drabelix_droid_views_OfflineLocationDetailsView = 2131165232;
            public const int drabelix_droid_views_OfflineLocationsView = 2131165220;
            public const int drabelix_droid_views_OfflineMoveAssetsView = 2131165221;
            public const int drabelix_droid_views_ReplaceView = 2131165222;
            public const int drabelix_droid_views_SearchEmployeesView = 2131165224;
            public const int drabelix_droid_views_SearchView = 2131165223;
            public const int drabelix_droid_views_SyncAssetsListsView = 2131165225;
            public const int drabelix_droid_views_SyncLocationsView = 2131165226;
            public const int drabelix_droid_views_SyncProfilesView = 2131165227;
            public const int drabelix_droid_views_SyncView = 2131165228;
            public const int drabelix_droid_views_TermsAndConditions = 2131165229;
            public const int drabelix_droid_views_UnSyncedAssetsView = 2131165230;
            public const int view = 2131165376;
            public const int wifi_changing_network = 2131165356;
            public const int wifi_ssid_label = 2131165357;
            public const int wifi_type_label = 2131165358;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
        
        public class Style {
            
            public const int AppTheme = 2131296315;
            public const int AuthEditText = 2131296294;
            public const int AuthForgotPasswordTextView = 2131296292;
            public const int AuthRegularLoginTextView = 2131296295;
            public const int AuthSamlLoginTextView = 2131296293;
            public const int AuthTextView = 2131296291;
            public const int CaptureTheme = 2131296314;
            public const int DefaultBlackTextStyle = 2131296278;
            public const int DefaultTextStyle = 2131296277;
            public const int DrawerGridViewSubTextStyle = 2131296282;
            public const int DrawerGridViewTextStyle = 2131296283;
            public const int DrawerMenuImage = 2131296297;
            public const int FormTitle = 2131296290;
            public const int GridViewHeaderTextStyle = 2131296276;
            public const int GridViewStyle = 2131296286;
            public const int GridViewSubTextStyle = 2131296281;
            public const int GridViewTextStyle = 2131296280;
            public const int GridViewUnexpectedTextStyle = 2131296284;
            public const int HeaderSmallTextStyle = 2131296273;
            public const int HeaderTextStyle = 2131296272;
            public const int HomeButton = 2131296287;
            public const int HorisontalBorder = 2131296309;
            public const int HorisontalTableLine = 2131296310;
            public const int LeftDrawerGridViewStyle = 2131296285;
            public const int LinkTextStyle = 2131296279;
            public const int ListItemToolbarButton = 2131296303;
            public const int MainMenuWithDrawer = 2131296298;
            public const int MainMenuWithoutDrawer = 2131296299;
            public const int MenuToolbarPlaceholder = 2131296300;
            public const int MenuToolbarText = 2131296301;
            public const int NoResultsLabel = 2131296302;
            public const int PositiveButton = 2131296288;
            public const int ResultButton = 2131296312;
            public const int ShareButton = 2131296313;
            public const int Submit = 2131296289;
            public const int TextAppearance_Compat_Notification = 2131296262;
            public const int TextAppearance_Compat_Notification_Info = 2131296263;
            public const int TextAppearance_Compat_Notification_Info_Media = 2131296256;
            public const int TextAppearance_Compat_Notification_Line2 = 2131296268;
            public const int TextAppearance_Compat_Notification_Line2_Media = 2131296260;
            public const int TextAppearance_Compat_Notification_Media = 2131296257;
            public const int TextAppearance_Compat_Notification_Time = 2131296264;
            public const int TextAppearance_Compat_Notification_Time_Media = 2131296258;
            public const int TextAppearance_Compat_Notification_Title = 2131296265;
            public const int TextAppearance_Compat_Notification_Title_Media = 2131296259;
            public const int TextUnderLine = 2131296311;
            public const int ToolbarButtonStyle = 2131296275;
            public const int ToolbarSearch = 2131296307;
            public const int ToolbarSearchButton = 2131296305;
            public const int ToolbarSearchDoubleButton = 2131296304;
            public const int ToolbarSearchEditText = 2131296308;
            public const int ToolbarSwipeMenu = 2131296306;
            public const int ToolbarTextStyle = 2131296274;
            public const int Widget_Compat_NotificationActionContainer = 2131296266;
            public const int Widget_Compat_NotificationActionText = 2131296267;
            public const int Widget_Support_CoordinatorLayout = 2131296261;
            public const int Widget_TabWidget = 2131296296;
            public const int _AppTheme = 2131296316;
            public const int amu_Bubble_TextAppearance_Dark = 2131296269;
            public const int amu_Bubble_TextAppearance_Light = 2131296270;
            public const int amu_ClusterIcon_TextAppearance = 2131296271;
            
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
        
        public class Xml {
            
            public const int antenna_settings = 2130968576;
            public const int AntennaSettings = 2130968581;
            public const int app_preferences = 2130968577;
            public const int device_settings = 2130968578;
            public const int map_settings = 2130968579;
            public const int pref_map = 2130968582;
            public const int preferences = 2130968580;
            
            static Xml() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Xml() {
            }
        }
        
        public class Styleable {
            
            public static int[] ColorStateListItem = new int[] {
                    16843173,
                    16843551,
                    2130772006};
            
            public const int ColorStateListItem_alpha = 2;
            public const int ColorStateListItem_android_alpha = 1;
            public const int ColorStateListItem_android_color = 0;
            
            public static int[] CoordinatorLayout = new int[] {
                    2130771998,
                    2130771999};
            
            public const int CoordinatorLayout_keylines = 0;
            public const int CoordinatorLayout_statusBarBackground = 1;
            
            public static int[] CoordinatorLayout_Layout = new int[] {
                    16842931,
                    2130772000,
                    2130772001,
                    2130772002,
                    2130772003,
                    2130772004,
                    2130772005};
            
            public const int CoordinatorLayout_Layout_android_layout_gravity = 0;
            public const int CoordinatorLayout_Layout_layout_anchor = 2;
            public const int CoordinatorLayout_Layout_layout_anchorGravity = 4;
            public const int CoordinatorLayout_Layout_layout_behavior = 1;
            public const int CoordinatorLayout_Layout_layout_dodgeInsetEdges = 6;
            public const int CoordinatorLayout_Layout_layout_insetEdge = 5;
            public const int CoordinatorLayout_Layout_layout_keyline = 3;
            
            public static int[] FontFamily = new int[] {
                    2130772007,
                    2130772008,
                    2130772009,
                    2130772010,
                    2130772011,
                    2130772012};
            
            public const int FontFamily_fontProviderAuthority = 0;
            public const int FontFamily_fontProviderCerts = 3;
            public const int FontFamily_fontProviderFetchStrategy = 4;
            public const int FontFamily_fontProviderFetchTimeout = 5;
            public const int FontFamily_fontProviderPackage = 1;
            public const int FontFamily_fontProviderQuery = 2;
            
            public static int[] FontFamilyFont = new int[] {
                    16844082,
                    16844083,
                    16844095,
                    16844143,
                    16844144,
                    2130772013,
                    2130772014,
                    2130772015,
                    2130772016,
                    2130772017};
            
            public const int FontFamilyFont_android_font = 0;
            public const int FontFamilyFont_android_fontStyle = 2;
            public const int FontFamilyFont_android_fontVariationSettings = 4;
            public const int FontFamilyFont_android_fontWeight = 1;
            public const int FontFamilyFont_android_ttcIndex = 3;
            public const int FontFamilyFont_font = 6;
            public const int FontFamilyFont_fontStyle = 5;
            public const int FontFamilyFont_fontVariationSettings = 8;
            public const int FontFamilyFont_fontWeight = 7;
            public const int FontFamilyFont_ttcIndex = 9;
            
            public static int[] GradientColor = new int[] {
                    16843165,
                    16843166,
                    16843169,
                    16843170,
                    16843171,
                    16843172,
                    16843265,
                    16843275,
                    16844048,
                    16844049,
                    16844050,
                    16844051};
            
            public const int GradientColor_android_centerColor = 7;
            public const int GradientColor_android_centerX = 3;
            public const int GradientColor_android_centerY = 4;
            public const int GradientColor_android_endColor = 1;
            public const int GradientColor_android_endX = 10;
            public const int GradientColor_android_endY = 11;
            public const int GradientColor_android_gradientRadius = 5;
            public const int GradientColor_android_startColor = 0;
            public const int GradientColor_android_startX = 8;
            public const int GradientColor_android_startY = 9;
            public const int GradientColor_android_tileMode = 6;
            public const int GradientColor_android_type = 2;
            
            public static int[] GradientColorItem = new int[] {
                    16843173,
                    16844052};
            
            public const int GradientColorItem_android_color = 0;
            public const int GradientColorItem_android_offset = 1;
            
            public static int[] LoadingImageView = new int[] {
                    2130771991,
                    2130771992,
                    2130771993};
            
            public const int LoadingImageView_circleCrop = 2;
            public const int LoadingImageView_imageAspectRatio = 1;
            public const int LoadingImageView_imageAspectRatioAdjust = 0;
            
            public static int[] MapAttrs = new int[] {
                    2130771968,
                    2130771969,
                    2130771970,
                    2130771971,
                    2130771972,
                    2130771973,
                    2130771974,
                    2130771975,
                    2130771976,
                    2130771977,
                    2130771978,
                    2130771979,
                    2130771980,
                    2130771981,
                    2130771982,
                    2130771983,
                    2130771984,
                    2130771985,
                    2130771986,
                    2130771987,
                    2130771988,
                    2130771989,
                    2130771990};
            
            public const int MapAttrs_ambientEnabled = 16;
            public const int MapAttrs_cameraBearing = 1;
            public const int MapAttrs_cameraMaxZoomPreference = 18;
            public const int MapAttrs_cameraMinZoomPreference = 17;
            public const int MapAttrs_cameraTargetLat = 2;
            public const int MapAttrs_cameraTargetLng = 3;
            public const int MapAttrs_cameraTilt = 4;
            public const int MapAttrs_cameraZoom = 5;
            public const int MapAttrs_latLngBoundsNorthEastLatitude = 21;
            public const int MapAttrs_latLngBoundsNorthEastLongitude = 22;
            public const int MapAttrs_latLngBoundsSouthWestLatitude = 19;
            public const int MapAttrs_latLngBoundsSouthWestLongitude = 20;
            public const int MapAttrs_liteMode = 6;
            public const int MapAttrs_mapType = 0;
            public const int MapAttrs_uiCompass = 7;
            public const int MapAttrs_uiMapToolbar = 15;
            public const int MapAttrs_uiRotateGestures = 8;
            public const int MapAttrs_uiScrollGestures = 9;
            public const int MapAttrs_uiTiltGestures = 10;
            public const int MapAttrs_uiZoomControls = 11;
            public const int MapAttrs_uiZoomGestures = 12;
            public const int MapAttrs_useViewLifecycle = 13;
            public const int MapAttrs_zOrderOnTop = 14;
            
            public static int[] MvxBindableListView = new int[] {
                    2130772019,
                    2130772020};
            
            public const int MvxBindableListView_MvxDropDownItemTemplate = 1;
            public const int MvxBindableListView_MvxItemTemplate = 0;
            
            public static int[] MvxBinding = new int[] {
                    2130772018};
            
            public const int MvxBinding_MvxBind = 0;
            
            public static int[] MvxHttpImageView = new int[] {
                    2130772023};
            
            public const int MvxHttpImageView_MvxHttpSource = 0;
            
            public static int[] SignInButton = new int[] {
                    2130771994,
                    2130771995,
                    2130771996};
            
            public const int SignInButton_buttonSize = 0;
            public const int SignInButton_colorScheme = 1;
            public const int SignInButton_scopeUris = 2;
            
            public static int[] SliderPreference = new int[] {
                    16843241};
            
            public const int SliderPreference_android_summary = 0;
            
            public static int[] TimePreference = new int[] {
                    2130772024};
            
            public const int TimePreference_DispalyTimeFormat = 0;
            public const int TimePreference_displayTimeFormat = 0;
            
            public static int[] drabelix_droid_controls_DraggableListView = new int[] {
                    2130772021,
                    2130772022};
            
            public const int drabelix_droid_controls_DraggableListView_DropDownItemTemplate = 1;
            public const int drabelix_droid_controls_DraggableListView_ItemTemplate = 0;
            
            static Styleable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Styleable() {
            }
        }
    }
}
#pragma warning restore 1591
