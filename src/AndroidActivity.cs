using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Gms.Ads.Mediation;
using Android.Gms.Ads;
using Android.Views;
using Plugin.CurrentActivity;
using WaveEngine.Common;
using WaveEngine.Framework.Configuration;
using WaveEngine.Framework.Services;
using Last_Move.Helpers;

namespace Last_Move
{
    [Activity(Label = "Last_Move", Icon = "@drawable/icon", Theme = "@style/AppTheme.Launcher", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTask, ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenLayout | ConfigChanges.UiMode | ConfigChanges.ScreenSize | ConfigChanges.SmallestScreenSize)]
    public class AndroidActivity : WaveEngine.Adapter.Application
	{
        Game game;
        private bool splashScreenReplaced;

        public AndroidActivity()
		{
			this.FullScreen = true;
			this.LayoutId = Resource.Layout.Main;
		}

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
            if (hasFocus)
            {
                if (!game.GameState.Options.IsMusic)
                {
                    MusicHelpers.PauseMusic();
                }
                int uiOptions = (int)this.Window.DecorView.SystemUiVisibility;
                uiOptions |= (int)SystemUiFlags.LowProfile;
                uiOptions |= (int)SystemUiFlags.HideNavigation;

                if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
                {
                    uiOptions |= (int)SystemUiFlags.Immersive;
                    uiOptions |= (int)SystemUiFlags.ImmersiveSticky;
                }

                this.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            Plugin.InAppBilling.InAppBillingImplementation.HandleActivityResult(requestCode, resultCode, data);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            this.RequestedOrientation = ScreenOrientation.Portrait;

            // we need to call the base method
            base.OnCreate(savedInstanceState);

            FindViewById(Resource.Id.root).Visibility = ViewStates.Invisible;
            CrossCurrentActivity.Current.Init(this, savedInstanceState);
        }

        public override void Initialize()
        {
            this.game = new Game
            {
                VideoAds = new Components.VideoAds(this),
                BannerAds = new Components.BannerAd(),
                RateUs = new Components.RateUs(),
                ToastNotifications = new Components.ToastNotification(),
                IAP = new Components.IAP()

            };
            game.Initialize(this);
            this.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
        }

        public override void Update(TimeSpan elapsedTime)
        {
            game.UpdateFrame(elapsedTime);
        }

        public override void Draw(TimeSpan elapsedTime)
        {
            game.DrawFrame(elapsedTime);
            if (!this.splashScreenReplaced)
            {
                this.splashScreenReplaced = true;
                this.SetTheme(Android.Resource.Style.ThemeNoTitleBarFullscreen);
                FindViewById(Resource.Id.root).Visibility = ViewStates.Visible;
            }
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                var platform = WaveServices.Platform;
            }

            return base.OnKeyDown(keyCode, e);
        }

        protected override void OnPause()
        {
            if (game != null)
            {
                game.OnDeactivated();
            }
            base.OnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (game != null)
            {
                game.OnActivated();
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public class Resource
    {
        static Resource()
        {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        public static void UpdateIdValues()
        {
        }
        
        public class Attribute
        {
            
            // aapt resource value: 0x7f010000
            public const int adSize = 2130771968;
            
            // aapt resource value: 0x7f010001
            public const int adSizes = 2130771969;
            
            // aapt resource value: 0x7f010002
            public const int adUnitId = 2130771970;
            
            // aapt resource value: 0x7f010003
            public const int font = 2130771971;
            
            // aapt resource value: 0x7f010004
            public const int fontProviderAuthority = 2130771972;
            
            // aapt resource value: 0x7f010005
            public const int fontProviderCerts = 2130771973;
            
            // aapt resource value: 0x7f010006
            public const int fontProviderFetchStrategy = 2130771974;
            
            // aapt resource value: 0x7f010007
            public const int fontProviderFetchTimeout = 2130771975;
            
            // aapt resource value: 0x7f010008
            public const int fontProviderPackage = 2130771976;
            
            // aapt resource value: 0x7f010009
            public const int fontProviderQuery = 2130771977;
            
            // aapt resource value: 0x7f01000a
            public const int fontStyle = 2130771978;
            
            // aapt resource value: 0x7f01000b
            public const int fontWeight = 2130771979;
            
            static Attribute()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute()
            {
            }
        }
        
        public class Boolean
        {
            
            public const int abc_action_bar_embed_tabs = 2130837504;
            
            static Boolean()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Boolean()
            {
            }
        }
        
        public class Color
        {
            
            public const int notification_action_color_filter = 2130903040;
            
            public const int notification_icon_bg_color = 2130903041;
            
            public const int notification_material_background_media_default_color = 2130903042;
            
            public const int primary_text_default_material_dark = 2130903043;
            
            public const int ripple_material_light = 2130903044;
            
            public const int secondary_text_default_material_dark = 2130903045;
            
            public const int secondary_text_default_material_light = 2130903046;
            
            static Color()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Color()
            {
            }
        }
        
        public class Dimension
        {
            
            public const int compat_button_inset_horizontal_material = 2130968576;
            
            public const int compat_button_inset_vertical_material = 2130968577;
            
            public const int compat_button_padding_horizontal_material = 2130968578;
            
            public const int compat_button_padding_vertical_material = 2130968579;
            
            public const int compat_control_corner_material = 2130968580;
            
            public const int notification_action_icon_size = 2130968581;
            
            public const int notification_action_text_size = 2130968582;
            
            public const int notification_big_circle_margin = 2130968583;
            
            public const int notification_content_margin_start = 2130968584;
            
            public const int notification_large_icon_height = 2130968585;
            
            public const int notification_large_icon_width = 2130968586;
            
            public const int notification_main_column_padding_top = 2130968587;
            
            public const int notification_media_narrow_margin = 2130968588;
            
            public const int notification_right_icon_size = 2130968589;
            
            public const int notification_right_side_padding_top = 2130968590;
            
            public const int notification_small_icon_background_padding = 2130968591;
            
            public const int notification_small_icon_size_as_large = 2130968592;
            
            public const int notification_subtext_size = 2130968593;
            
            public const int notification_top_pad = 2130968594;
            
            public const int notification_top_pad_large_text = 2130968595;
            
            static Dimension()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Dimension()
            {
            }
        }
        
        public class Drawable
        {
            
            public const int icon = 2131034112;
            
            public const int launch_screen = 2131034113;
            
            public const int notification_action_background = 2131034114;
            
            public const int notification_bg = 2131034115;
            
            public const int notification_bg_low = 2131034116;
            
            public const int notification_bg_low_normal = 2131034117;
            
            public const int notification_bg_low_pressed = 2131034118;
            
            public const int notification_bg_normal = 2131034119;
            
            public const int notification_bg_normal_pressed = 2131034120;
            
            public const int notification_icon_background = 2131034121;
            
            public const int notification_template_icon_bg = 2131034122;
            
            public const int notification_template_icon_low_bg = 2131034123;
            
            public const int notification_tile_bg = 2131034124;
            
            public const int notify_panel_notification_icon_bg = 2131034125;
            
            public const int splash = 2131034126;
            
            static Drawable()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable()
            {
            }
        }
        
        public class Id
        {
            
            public const int action0 = 2131099648;
            
            public const int actions = 2131099653;
            
            public const int action_container = 2131099649;
            
            public const int action_divider = 2131099650;
            
            public const int action_image = 2131099651;
            
            public const int action_text = 2131099652;
            
            public const int async = 2131099654;
            
            public const int blocking = 2131099655;
            
            public const int cancel_action = 2131099656;
            
            public const int chronometer = 2131099657;
            
            public const int end_padder = 2131099658;
            
            public const int forever = 2131099659;
            
            public const int glview = 2131099660;
            
            public const int icon = 2131099661;
            
            public const int icon_group = 2131099662;
            
            public const int info = 2131099663;
            
            public const int italic = 2131099664;
            
            public const int line1 = 2131099665;
            
            public const int line3 = 2131099666;
            
            public const int media_actions = 2131099667;
            
            public const int normal = 2131099668;
            
            public const int notification_background = 2131099669;
            
            public const int notification_main_column = 2131099670;
            
            public const int notification_main_column_container = 2131099671;
            
            public const int right_icon = 2131099672;
            
            public const int right_side = 2131099673;
            
            public const int root = 2131099674;
            
            public const int status_bar_latest_event_content = 2131099675;
            
            public const int text = 2131099676;
            
            public const int text2 = 2131099677;
            
            public const int time = 2131099678;
            
            public const int title = 2131099679;
            
            static Id()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id()
            {
            }
        }
        
        public class Integer
        {
            
            public const int cancel_button_image_alpha = 2131165184;
            
            public const int google_play_services_version = 2131165185;
            
            public const int status_bar_notification_info_maxnum = 2131165186;
            
            static Integer()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer()
            {
            }
        }
        
        public class Layout
        {
            
            public const int Main = 2131230720;
            
            public const int notification_action = 2131230721;
            
            public const int notification_action_tombstone = 2131230722;
            
            public const int notification_media_action = 2131230723;
            
            public const int notification_media_cancel_action = 2131230724;
            
            public const int notification_template_big_media = 2131230725;
            
            public const int notification_template_big_media_custom = 2131230726;
            
            public const int notification_template_big_media_narrow = 2131230727;
            
            public const int notification_template_big_media_narrow_custom = 2131230728;
            
            public const int notification_template_custom_big = 2131230729;
            
            public const int notification_template_icon_group = 2131230730;
            
            public const int notification_template_lines_media = 2131230731;
            
            public const int notification_template_media = 2131230732;
            
            public const int notification_template_media_custom = 2131230733;
            
            public const int notification_template_part_chronometer = 2131230734;
            
            public const int notification_template_part_time = 2131230735;
            
            static Layout()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout()
            {
            }
        }
        
        public class String
        {
            
            public const int common_google_play_services_unknown_issue = 2131296256;
            
            public const int status_bar_notification_info_overflow = 2131296257;
            
            static String()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String()
            {
            }
        }
        
        public class Style
        {
            
            public const int AppTheme_Launcher = 2131361792;
            
            public const int TextAppearance_Compat_Notification = 2131361793;
            
            public const int TextAppearance_Compat_Notification_Info = 2131361794;
            
            public const int TextAppearance_Compat_Notification_Info_Media = 2131361795;
            
            public const int TextAppearance_Compat_Notification_Line2 = 2131361796;
            
            public const int TextAppearance_Compat_Notification_Line2_Media = 2131361797;
            
            public const int TextAppearance_Compat_Notification_Media = 2131361798;
            
            public const int TextAppearance_Compat_Notification_Time = 2131361799;
            
            public const int TextAppearance_Compat_Notification_Time_Media = 2131361800;
            
            public const int TextAppearance_Compat_Notification_Title = 2131361801;
            
            public const int TextAppearance_Compat_Notification_Title_Media = 2131361802;
            
            public const int Theme_IAPTheme = 2131361803;
            
            public const int Widget_Compat_NotificationActionContainer = 2131361804;
            
            public const int Widget_Compat_NotificationActionText = 2131361805;
            
            static Style()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style()
            {
            }
        }
        
        public class Styleable
        {
            
            public static int[] AdsAttrs;
            // aapt resource value: 0
            public const int AdsAttrs_adSize = 0;
            // aapt resource value: 1
            public const int AdsAttrs_adSizes = 1;
            // aapt resource value: 2
            public const int AdsAttrs_adUnitId = 2;
            
            public static int[] FontFamily;
            // aapt resource value: 0
            public const int FontFamily_fontProviderAuthority = 0;
            // aapt resource value: 1
            public const int FontFamily_fontProviderCerts = 1;
            // aapt resource value: 2
            public const int FontFamily_fontProviderFetchStrategy = 2;
            // aapt resource value: 3
            public const int FontFamily_fontProviderFetchTimeout = 3;
            // aapt resource value: 4
            public const int FontFamily_fontProviderPackage = 4;
            // aapt resource value: 5
            public const int FontFamily_fontProviderQuery = 5;
            
            public static int[] FontFamilyFont;
            // aapt resource value: 0
            public const int FontFamilyFont_font = 0;
            // aapt resource value: 1
            public const int FontFamilyFont_fontStyle = 1;
            // aapt resource value: 2
            public const int FontFamilyFont_fontWeight = 2;
            
            static Styleable()
            {
                Last_Move.Resource.Styleable.AdsAttrs = new int[] {
                        2130771968,
                        2130771969,
                        2130771970};
                Last_Move.Resource.Styleable.FontFamily = new int[] {
                        2130771972,
                        2130771973,
                        2130771974,
                        2130771975,
                        2130771976,
                        2130771977};
                Last_Move.Resource.Styleable.FontFamilyFont = new int[] {
                        2130771971,
                        2130771978,
                        2130771979};
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Styleable()
            {
            }
        }
    }
}
