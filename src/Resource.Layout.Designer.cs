#pragma warning disable 1591

namespace SecureCalcAndroid
{
    public partial class Resource
    {

        public class Layout
        {

            // aapt resource value: 0x7f040000
            public const int abc_action_bar_title_item = 2131034112;

            // aapt resource value: 0x7f040001
            public const int abc_action_bar_up_container = 2131034113;

            // aapt resource value: 0x7f040002
            public const int abc_action_menu_item_layout = 2131034114;

            // aapt resource value: 0x7f040003
            public const int abc_action_menu_layout = 2131034115;

            // aapt resource value: 0x7f040004
            public const int abc_action_mode_bar = 2131034116;

            // aapt resource value: 0x7f040005
            public const int abc_action_mode_close_item_material = 2131034117;

            // aapt resource value: 0x7f040006
            public const int abc_activity_chooser_view = 2131034118;

            // aapt resource value: 0x7f040007
            public const int abc_activity_chooser_view_list_item = 2131034119;

            // aapt resource value: 0x7f040008
            public const int abc_alert_dialog_button_bar_material = 2131034120;

            // aapt resource value: 0x7f040009
            public const int abc_alert_dialog_material = 2131034121;

            // aapt resource value: 0x7f04000a
            public const int abc_alert_dialog_title_material = 2131034122;

            // aapt resource value: 0x7f04000b
            public const int abc_dialog_title_material = 2131034123;

            // aapt resource value: 0x7f04000c
            public const int abc_expanded_menu_layout = 2131034124;

            // aapt resource value: 0x7f04000d
            public const int abc_list_menu_item_checkbox = 2131034125;

            // aapt resource value: 0x7f04000e
            public const int abc_list_menu_item_icon = 2131034126;

            // aapt resource value: 0x7f04000f
            public const int abc_list_menu_item_layout = 2131034127;

            // aapt resource value: 0x7f040010
            public const int abc_list_menu_item_radio = 2131034128;

            // aapt resource value: 0x7f040011
            public const int abc_popup_menu_header_item_layout = 2131034129;

            // aapt resource value: 0x7f040012
            public const int abc_popup_menu_item_layout = 2131034130;

            // aapt resource value: 0x7f040013
            public const int abc_screen_content_include = 2131034131;

            // aapt resource value: 0x7f040014
            public const int abc_screen_simple = 2131034132;

            // aapt resource value: 0x7f040015
            public const int abc_screen_simple_overlay_action_mode = 2131034133;

            // aapt resource value: 0x7f040016
            public const int abc_screen_toolbar = 2131034134;

            // aapt resource value: 0x7f040017
            public const int abc_search_dropdown_item_icons_2line = 2131034135;

            // aapt resource value: 0x7f040018
            public const int abc_search_view = 2131034136;

            // aapt resource value: 0x7f040019
            public const int abc_select_dialog_material = 2131034137;

            // aapt resource value: 0x7f04001a
            public const int CalculatorLayout = 2131034138;

            // aapt resource value: 0x7f04001b
            public const int CheckForExisting_New_User = 2131034139;

            // aapt resource value: 0x7f04001c
            public const int congratulationfor_watch_video = 2131034140;

            // aapt resource value: 0x7f04001d
            public const int CongratulationForInApp = 2131034141;

            // aapt resource value: 0x7f04001e
            public const int custom_progress = 2131034142;

            // aapt resource value: 0x7f04001f
            public const int CustomNavigationItem = 2131034143;

            // aapt resource value: 0x7f040020
            public const int design_bottom_navigation_item = 2131034144;

            // aapt resource value: 0x7f040021
            public const int design_bottom_sheet_dialog = 2131034145;

            // aapt resource value: 0x7f040022
            public const int design_layout_snackbar = 2131034146;

            // aapt resource value: 0x7f040023
            public const int design_layout_snackbar_include = 2131034147;

            // aapt resource value: 0x7f040024
            public const int design_layout_tab_icon = 2131034148;

            // aapt resource value: 0x7f040025
            public const int design_layout_tab_text = 2131034149;

            // aapt resource value: 0x7f040026
            public const int design_menu_item_action_area = 2131034150;

            // aapt resource value: 0x7f040027
            public const int design_navigation_item = 2131034151;

            // aapt resource value: 0x7f040028
            public const int design_navigation_item_header = 2131034152;

            // aapt resource value: 0x7f040029
            public const int design_navigation_item_separator = 2131034153;

            // aapt resource value: 0x7f04002a
            public const int design_navigation_item_subheader = 2131034154;

            // aapt resource value: 0x7f04002b
            public const int design_navigation_menu = 2131034155;

            // aapt resource value: 0x7f04002c
            public const int design_navigation_menu_item = 2131034156;

            // aapt resource value: 0x7f04002d
            public const int design_text_input_password_icon = 2131034157;

            // aapt resource value: 0x7f04002e
            public const int DummyLayout = 2131034158;

            // aapt resource value: 0x7f04002f
            public const int EditNotesActivity = 2131034159;

            // aapt resource value: 0x7f040030
            public const int exhausted_btn_layout = 2131034160;

            // aapt resource value: 0x7f040031
            public const int Gallery = 2131034161;

            // aapt resource value: 0x7f040032
            public const int GalleryAlbum = 2131034162;

            // aapt resource value: 0x7f040033
            public const int GalleryAlbumItem = 2131034163;

            // aapt resource value: 0x7f040034
            public const int GalleryItem = 2131034164;

            // aapt resource value: 0x7f040035
            public const int GalleryItemNew = 2131034165;

            // aapt resource value: 0x7f040036
            public const int GroupHeaderItem = 2131034166;

            // aapt resource value: 0x7f040037
            public const int HomePage = 2131034167;

            // aapt resource value: 0x7f040038
            public const int ImageAlbumFragmentWithGrid = 2131034168;

            // aapt resource value: 0x7f040039
            public const int ImageAlbumFragmentWithList = 2131034169;

            // aapt resource value: 0x7f04003a
            public const int ImageAlbumItemGrid = 2131034170;

            // aapt resource value: 0x7f04003b
            public const int ImageAlbumItemList = 2131034171;

            // aapt resource value: 0x7f04003c
            public const int ImageFragmentWithGrid = 2131034172;

            // aapt resource value: 0x7f04003d
            public const int ImageFragmentWithList = 2131034173;

            // aapt resource value: 0x7f04003e
            public const int ImageItemGrid = 2131034174;

            // aapt resource value: 0x7f04003f
            public const int ImageItemList = 2131034175;

            // aapt resource value: 0x7f040040
            public const int InAppPurchase = 2131034176;

            // aapt resource value: 0x7f040041
            public const int InAppPurchaseFragment = 2131034177;

            // aapt resource value: 0x7f040042
            public const int layout1 = 2131034178;

            // aapt resource value: 0x7f040043
            public const int Layout_Video_Loading = 2131034179;

            // aapt resource value: 0x7f040044
            public const int NoteItemGrid = 2131034180;

            // aapt resource value: 0x7f040045
            public const int NotesAlbumFragmentWithGrid = 2131034181;

            // aapt resource value: 0x7f040046
            public const int NotesAlbumItemGrid = 2131034182;

            // aapt resource value: 0x7f040047
            public const int NotesAlbumItemList = 2131034183;

            // aapt resource value: 0x7f040048
            public const int NotesFragmentWithGrid = 2131034184;

            // aapt resource value: 0x7f040049
            public const int notification_action = 2131034185;

            // aapt resource value: 0x7f04004a
            public const int notification_action_tombstone = 2131034186;

            // aapt resource value: 0x7f04004b
            public const int notification_media_action = 2131034187;

            // aapt resource value: 0x7f04004c
            public const int notification_media_cancel_action = 2131034188;

            // aapt resource value: 0x7f04004d
            public const int notification_template_big_media = 2131034189;

            // aapt resource value: 0x7f04004e
            public const int notification_template_big_media_custom = 2131034190;

            // aapt resource value: 0x7f04004f
            public const int notification_template_big_media_narrow = 2131034191;

            // aapt resource value: 0x7f040050
            public const int notification_template_big_media_narrow_custom = 2131034192;

            // aapt resource value: 0x7f040051
            public const int notification_template_custom_big = 2131034193;

            // aapt resource value: 0x7f040052
            public const int notification_template_icon_group = 2131034194;

            // aapt resource value: 0x7f040053
            public const int notification_template_lines_media = 2131034195;

            // aapt resource value: 0x7f040054
            public const int notification_template_media = 2131034196;

            // aapt resource value: 0x7f040055
            public const int notification_template_media_custom = 2131034197;

            // aapt resource value: 0x7f040056
            public const int notification_template_part_chronometer = 2131034198;

            // aapt resource value: 0x7f040057
            public const int notification_template_part_time = 2131034199;

            // aapt resource value: 0x7f040058
            public const int PermissionScreen = 2131034200;

            // aapt resource value: 0x7f040059
            public const int PhoneSlideshowSettings = 2131034201;

            // aapt resource value: 0x7f04005a
            public const int PhotosInstructionUpdated = 2131034202;

            // aapt resource value: 0x7f04005b
            public const int popup_datatransfer_completed = 2131034203;

            // aapt resource value: 0x7f04005c
            public const int popup_static_interstitialads = 2131034204;

            // aapt resource value: 0x7f04005d
            public const int popup_watch_video = 2131034205;

            // aapt resource value: 0x7f04005e
            public const int popup_zip_download = 2131034206;

            // aapt resource value: 0x7f04005f
            public const int popup_zip_password = 2131034207;

            // aapt resource value: 0x7f040060
            public const int popup_zip_progress = 2131034208;

            // aapt resource value: 0x7f040061
            public const int PopUpAddFolder = 2131034209;

            // aapt resource value: 0x7f040062
            public const int PopUpAlertCameraPermission = 2131034210;

            // aapt resource value: 0x7f040063
            public const int PopUpChooseOption = 2131034211;

            // aapt resource value: 0x7f040064
            public const int PopupChooseStorage = 2131034212;

            // aapt resource value: 0x7f040065
            public const int PopUpDidYouKnow = 2131034213;

            // aapt resource value: 0x7f040066
            public const int PopUpEmailPassword = 2131034214;

            // aapt resource value: 0x7f040067
            public const int PopUpFeedback = 2131034215;

            // aapt resource value: 0x7f040068
            public const int PopUpFirstTimeInstruction = 2131034216;

            // aapt resource value: 0x7f040069
            public const int popupimportfromgallery = 2131034217;

            // aapt resource value: 0x7f04006a
            public const int PopUpPermission = 2131034218;

            // aapt resource value: 0x7f04006b
            public const int PopUpRateUs = 2131034219;

            // aapt resource value: 0x7f04006c
            public const int PopUpSaveCapturedMedia = 2131034220;

            // aapt resource value: 0x7f04006d
            public const int PopUpSdCardPermission = 2131034221;

            // aapt resource value: 0x7f04006e
            public const int PopupSDCardRemoved = 2131034222;

            // aapt resource value: 0x7f04006f
            public const int PopUpSetupStorage = 2131034223;

            // aapt resource value: 0x7f040070
            public const int PopUpSlideshowSettings = 2131034224;

            // aapt resource value: 0x7f040071
            public const int PopUpStorageLimitReached = 2131034225;

            // aapt resource value: 0x7f040072
            public const int SearchBar = 2131034226;

            // aapt resource value: 0x7f040073
            public const int SecondsListItem = 2131034227;

            // aapt resource value: 0x7f040074
            public const int SecurityLog = 2131034228;

            // aapt resource value: 0x7f040075
            public const int SecurityLogItem = 2131034229;

            // aapt resource value: 0x7f040076
            public const int select_dialog_item_material = 2131034230;

            // aapt resource value: 0x7f040077
            public const int select_dialog_multichoice_material = 2131034231;

            // aapt resource value: 0x7f040078
            public const int select_dialog_singlechoice_material = 2131034232;

            // aapt resource value: 0x7f040079
            public const int Settings_Security = 2131034233;

            // aapt resource value: 0x7f04007a
            public const int Settings_Slideshow = 2131034234;

            // aapt resource value: 0x7f04007b
            public const int SettingsFragment = 2131034235;

            // aapt resource value: 0x7f04007c
            public const int ShowImages = 2131034236;

            // aapt resource value: 0x7f04007d
            public const int ShowVideo = 2131034237;

            // aapt resource value: 0x7f04007e
            public const int ShowVideoActivity = 2131034238;

            // aapt resource value: 0x7f04007f
            public const int SplashScreen = 2131034239;

            // aapt resource value: 0x7f040080
            public const int StartAppFromBiginning = 2131034240;

            // aapt resource value: 0x7f040081
            public const int support_simple_spinner_dropdown_item = 2131034241;

            // aapt resource value: 0x7f040082
            public const int tooltip = 2131034242;

            // aapt resource value: 0x7f040083
            public const int VideoAlbumFragmentWithGrid = 2131034243;

            // aapt resource value: 0x7f040084
            public const int VideoAlbumFragmentWithList = 2131034244;

            // aapt resource value: 0x7f040085
            public const int VideoFragment = 2131034245;

            // aapt resource value: 0x7f040086
            public const int welcomeonboarding = 2131034246;

            // aapt resource value: 0x7f050087
            public const int ActivityImagesGridCellWithList = 2131034247;

            // aapt resource value: 0x7f050088
            public const int ChooseStorageFragment = 2131034248;

            // aapt resource value: 0x7f050089
            public const int CustomAlbumListItemNote = 2131034249;

            // aapt resource value: 0x7f05008a
            public const int CustomDialog = 2131034250;

            // aapt resource value: 0x7f05008b
            public const int CustomNoteListItem = 2131034251;

            // aapt resource value: 0x7f05008c
            public const int CustomPopupLayout = 2131034252;

            // aapt resource value: 0x7f05008d
            public const int CustomSpinnerSeondsMenuItem = 2131034253;

            // aapt resource value: 0x7f05008e
            public const int GalleyViewItemCard = 2131034254;

            // aapt resource value: 0x7f05008f
            public const int ImagesViewPagerFragment = 2131034255;

            // aapt resource value: 0x7f050090
            public const int InputPopLayout = 2131034256;

            // aapt resource value: 0x7f050091
            public const int NotesWithGridLayout = 2131034257;

            // aapt resource value: 0x7f050092
            public const int PopupDialogGuideSdCard = 2131034258;

            // aapt resource value: 0x7f050093
            public const int RationaleLayout = 2131034259;

            // aapt resource value: 0x7f050094
            public const int Settings = 2131034260;

            // aapt resource value: 0x7f050095
            public const int SlideShowPopUpLayout = 2131034261;

            // aapt resource value: 0x7f050096
            public const int SlideshowSetting = 2131034262;

            // aapt resource value: 0x7f050097
            public const int activityDragSelectGrid = 2131034263;

            // aapt resource value: 0x7f050098
            public const int activity_albums = 2131034264;

            // aapt resource value: 0x7f050099
            public const int activity_albums_blank = 2131034265;

            // aapt resource value: 0x7f05009a
            public const int activity_albums_list = 2131034266;

            // aapt resource value: 0x7f05009b
            public const int activity_app_empty = 2131034267;

            // aapt resource value: 0x7f05009c
            public const int activity_bottombar = 2131034268;

            // aapt resource value: 0x7f05009d
            public const int activity_show_video = 2131034269;

            // aapt resource value: 0x7f05009e
            public const int activity_splash = 2131034270;

            // aapt resource value: 0x7f05009f
            public const int addfolder = 2131034271;

            // aapt resource value: 0x7f0500a0
            public const int addfolder_popup = 2131034272;

            // aapt resource value: 0x7f0500a1
            public const int albumListRow = 2131034273;

            // aapt resource value: 0x7f0500a2
            public const int album_second_search_layout = 2131034274;

            // aapt resource value: 0x7f0500a3
            public const int android_securesettings = 2131034275;

            // aapt resource value: 0x7f0500a4
            public const int buyProAlertView = 2131034276;

            // aapt resource value: 0x7f0500a5
            public const int create_album_dialogue = 2131034277;

            // aapt resource value: 0x7f0500a6
            public const int customGridLayoutAlbum = 2131034278;

            // aapt resource value: 0x7f0500a7
            public const int custom_actionbar_search_layout = 2131034279;

            // aapt resource value: 0x7f0500a8
            public const int custom_dialog = 2131034280;

            // aapt resource value: 0x7f0500a9
            public const int customlayout_containing_edittext = 2131034281;

            // aapt resource value: 0x7f0500aa
            public const int dailog_upgrade_to_pro = 2131034282;

            // aapt resource value: 0x7f0500ab
            public const int dataTransferCompletedPopup = 2131034283;

            // aapt resource value: 0x7f0500ac
            public const int dialog_add_new_folder = 2131034284;

            // aapt resource value: 0x7f0500ad
            public const int dialog_did_you_know = 2131034285;

            // aapt resource value: 0x7f0500ae
            public const int dialog_free_upgrade = 2131034286;

            // aapt resource value: 0x7f0500af
            public const int dialog_import = 2131034287;

            // aapt resource value: 0x7f0500b0
            public const int dialog_import_completed = 2131034288;

            // aapt resource value: 0x7f0500b1
            public const int dialog_patten = 2131034289;

            // aapt resource value: 0x7f0500b2
            public const int feedbackpopup = 2131034290;

            // aapt resource value: 0x7f0500b3
            public const int fragment_change_passcode = 2131034291;

            // aapt resource value: 0x7f0500b4
            public const int fragment_images = 2131034292;

            // aapt resource value: 0x7f0500b5
            public const int fragment_images_list = 2131034293;

            // aapt resource value: 0x7f0500b6
            public const int fragment_notes = 2131034294;

            // aapt resource value: 0x7f0500b7
            public const int fragment_notes_album = 2131034295;

            // aapt resource value: 0x7f0500b8
            public const int fragment_notes_list = 2131034296;

            // aapt resource value: 0x7f0500b9
            public const int fragment_videols = 2131034297;

            // aapt resource value: 0x7f0500ba
            public const int fragment_videos = 2131034298;

            // aapt resource value: 0x7f0500bb
            public const int gallery_image_album_item = 2131034299;

            // aapt resource value: 0x7f0500bc
            public const int grid_video_album = 2131034300;

            // aapt resource value: 0x7f0500bd
            public const int imagealbum_grid_item = 2131034301;

            // aapt resource value: 0x7f0500be
            public const int import = 2131034302;

            // aapt resource value: 0x7f0500bf
            public const int inapp_purchase = 2131034303;

            // aapt resource value: 0x7f0500c0
            public const int layout_search_custom = 2131034304;

            // aapt resource value: 0x7f0500c1
            public const int listRow = 2131034305;

            // aapt resource value: 0x7f0500c2
            public const int list_row_withoutgroup = 2131034306;

            // aapt resource value: 0x7f0500c3
            public const int navigation_list_item = 2131034307;

            // aapt resource value: 0x7f0500c4
            public const int newImportEye = 2131034308;

            // aapt resource value: 0x7f0500c5
            public const int noStorage = 2131034309;

            // aapt resource value: 0x7f0500c6
            public const int popup = 2131034310;

            // aapt resource value: 0x7f0500c7
            public const int popup_importing_exporting_deleting = 2131034311;

            // aapt resource value: 0x7f0500c8
            public const int popup_nostorage = 2131034312;

            // aapt resource value: 0x7f0500c9
            public const int popup_slideshow = 2131034313;

            // aapt resource value: 0x7f0500ca
            public const int popup_upgradeimagescount = 2131034314;

            // aapt resource value: 0x7f0500cb
            public const int quetimefirstgridselect = 2131034315;

            // aapt resource value: 0x7f0500cc
            public const int ratingpopup = 2131034316;

            // aapt resource value: 0x7f0500cd
            public const int searchactionbar = 2131034317;

            // aapt resource value: 0x7f0500ce
            public const int searchbar = 2131034318;

            // aapt resource value: 0x7f0500cf
            public const int searchview = 2131034319;

            // aapt resource value: 0x7f0500d0
            public const int showvideo_fragment = 2131034320;

            // aapt resource value: 0x7f0500d1
            public const int single_view_images = 2131034321;

            // aapt resource value: 0x7f0500d2
            public const int startfrombiginning_fragment = 2131034322;

            // aapt resource value: 0x7f0500d3
            public const int upgradetoproui = 2131034323;

            // aapt resource value: 0x7f0500d4
            public const int video_album = 2131034324;

            // aapt resource value: 0x7f0500d5
            public const int videoalbum_folder_layout = 2131034325;

            // aapt resource value: 0x7f0500d6
            public const int view_album_grid_items = 2131034326;

            // aapt resource value: 0x7f0500d7
            public const int zip_password_dialog = 2131034327;

            // aapt resource value: 0x7f0500d8
            public const int zip_progress_dialog = 2131034328;

            static Layout()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Layout()
            {
            }
        }

        public class Menu
        {

            // aapt resource value: 0x7f0d0000
            public const int action_menu = 2131755008;

            // aapt resource value: 0x7f0d0001
            public const int bottom_menu = 2131755009;

            // aapt resource value: 0x7f100002
            public const int SecondActivity = 2131755010;

            // aapt resource value: 0x7f100003
            public const int album_menu = 2131755011;

            // aapt resource value: 0x7f100004
            public const int album_photo_tab_menu = 2131755012;

            // aapt resource value: 0x7f100005
            public const int menu_file_folder = 2131755013;

            // aapt resource value: 0x7f100006
            public const int menu_search = 2131755014;

            // aapt resource value: 0x7f100007
            public const int my_action_bar_imageAlbum = 2131755015;

            // aapt resource value: 0x7f100008
            public const int opacity_menu = 2131755016;

            static Menu()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Menu()
            {
            }
        }

        public class Mipmap
        {

            // aapt resource value: 0x7f010000
            public const int icon = 2130903040;

            // aapt resource value: 0x7f030001
            public const int placeholder = 2130903041;

            static Mipmap()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Mipmap()
            {
            }
        }

        public class String
        {

            // aapt resource value: 0x7f08005e
            public const int AddFolderPlaceholder = 2131296350;

            // aapt resource value: 0x7f08006f
            public const int AlreadyRestored = 2131296367;

            // aapt resource value: 0x7f080068
            public const int CameraLocationPermissionText = 2131296360;

            // aapt resource value: 0x7f080066
            public const int CameraPermissionText = 2131296358;

            // aapt resource value: 0x7f08005d
            public const int CloseDrawer = 2131296349;

            // aapt resource value: 0x7f080078
            public const int DidYou_Content = 2131296376;

            // aapt resource value: 0x7f080077
            public const int DidYou_Title = 2131296375;

            // aapt resource value: 0x7f080075
            public const int EmailPopup_Content = 2131296373;

            // aapt resource value: 0x7f080074
            public const int Feedback_ButtonText = 2131296372;

            // aapt resource value: 0x7f080073
            public const int Feedback_Msg = 2131296371;

            // aapt resource value: 0x7f080072
            public const int Feedback_Title = 2131296370;

            // aapt resource value: 0x7f080063
            public const int InAppNoThanks = 2131296355;

            // aapt resource value: 0x7f080065
            public const int InAppText = 2131296357;

            // aapt resource value: 0x7f080067
            public const int LocationPermissionText = 2131296359;

            // aapt resource value: 0x7f08006d
            public const int MaximumSelectionLimitText = 2131296365;

            // aapt resource value: 0x7f08006e
            public const int NoInAppPurchaseToRestore = 2131296366;

            // aapt resource value: 0x7f080062
            public const int NoThanks = 2131296354;

            // aapt resource value: 0x7f08005c
            public const int OpenDrawer = 2131296348;

            // aapt resource value: 0x7f0800ab
            public const int PrivacyPolicy = 2131296427;

            // aapt resource value: 0x7f080064
            public const int ProText = 2131296356;

            // aapt resource value: 0x7f080071
            public const int RateUs_Msg = 2131296369;

            // aapt resource value: 0x7f080070
            public const int RateUs_Title = 2131296368;

            // aapt resource value: 0x7f080069
            public const int SDCardPermissionText = 2131296361;

            // aapt resource value: 0x7f08005f
            public const int StorageLimitDetail1 = 2131296351;

            // aapt resource value: 0x7f080060
            public const int StorageLimitDetail1_withRemoveAds = 2131296352;

            // aapt resource value: 0x7f080061
            public const int StorageLimitDetail2 = 2131296353;

            // aapt resource value: 0x7f08006c
            public const int WelcomeNotes = 2131296364;

            // aapt resource value: 0x7f08006a
            public const int WelcomePhotos = 2131296362;

            // aapt resource value: 0x7f08006b
            public const int WelcomeVideos = 2131296363;

            // aapt resource value: 0x7f080021
            public const int abc_action_bar_home_description = 2131296289;

            // aapt resource value: 0x7f080022
            public const int abc_action_bar_up_description = 2131296290;

            // aapt resource value: 0x7f080023
            public const int abc_action_menu_overflow_description = 2131296291;

            // aapt resource value: 0x7f080024
            public const int abc_action_mode_done = 2131296292;

            // aapt resource value: 0x7f080025
            public const int abc_activity_chooser_view_see_all = 2131296293;

            // aapt resource value: 0x7f080026
            public const int abc_activitychooserview_choose_application = 2131296294;

            // aapt resource value: 0x7f080027
            public const int abc_capital_off = 2131296295;

            // aapt resource value: 0x7f080028
            public const int abc_capital_on = 2131296296;

            // aapt resource value: 0x7f080033
            public const int abc_font_family_body_1_material = 2131296307;

            // aapt resource value: 0x7f080034
            public const int abc_font_family_body_2_material = 2131296308;

            // aapt resource value: 0x7f080035
            public const int abc_font_family_button_material = 2131296309;

            // aapt resource value: 0x7f080036
            public const int abc_font_family_caption_material = 2131296310;

            // aapt resource value: 0x7f080037
            public const int abc_font_family_display_1_material = 2131296311;

            // aapt resource value: 0x7f080038
            public const int abc_font_family_display_2_material = 2131296312;

            // aapt resource value: 0x7f080039
            public const int abc_font_family_display_3_material = 2131296313;

            // aapt resource value: 0x7f08003a
            public const int abc_font_family_display_4_material = 2131296314;

            // aapt resource value: 0x7f08003b
            public const int abc_font_family_headline_material = 2131296315;

            // aapt resource value: 0x7f08003c
            public const int abc_font_family_menu_material = 2131296316;

            // aapt resource value: 0x7f08003d
            public const int abc_font_family_subhead_material = 2131296317;

            // aapt resource value: 0x7f08003e
            public const int abc_font_family_title_material = 2131296318;

            // aapt resource value: 0x7f080029
            public const int abc_search_hint = 2131296297;

            // aapt resource value: 0x7f08002a
            public const int abc_searchview_description_clear = 2131296298;

            // aapt resource value: 0x7f08002b
            public const int abc_searchview_description_query = 2131296299;

            // aapt resource value: 0x7f08002c
            public const int abc_searchview_description_search = 2131296300;

            // aapt resource value: 0x7f08002d
            public const int abc_searchview_description_submit = 2131296301;

            // aapt resource value: 0x7f08002e
            public const int abc_searchview_description_voice = 2131296302;

            // aapt resource value: 0x7f08002f
            public const int abc_shareactionprovider_share_with = 2131296303;

            // aapt resource value: 0x7f080030
            public const int abc_shareactionprovider_share_with_application = 2131296304;

            // aapt resource value: 0x7f080031
            public const int abc_toolbar_collapse_description = 2131296305;

            // aapt resource value: 0x7f08003f
            public const int appbar_scrolling_view_behavior = 2131296319;

            // aapt resource value: 0x7f080040
            public const int bottom_sheet_behavior = 2131296320;

            // aapt resource value: 0x7f080041
            public const int character_counter_pattern = 2131296321;

            // aapt resource value: 0x7f080009
            public const int common_google_play_services_enable_button = 2131296265;

            // aapt resource value: 0x7f08000a
            public const int common_google_play_services_enable_text = 2131296266;

            // aapt resource value: 0x7f08000b
            public const int common_google_play_services_enable_title = 2131296267;

            // aapt resource value: 0x7f08000c
            public const int common_google_play_services_install_button = 2131296268;

            // aapt resource value: 0x7f08000d
            public const int common_google_play_services_install_text = 2131296269;

            // aapt resource value: 0x7f08000e
            public const int common_google_play_services_install_title = 2131296270;

            // aapt resource value: 0x7f08000f
            public const int common_google_play_services_notification_channel_name = 2131296271;

            // aapt resource value: 0x7f080010
            public const int common_google_play_services_notification_ticker = 2131296272;

            // aapt resource value: 0x7f080008
            public const int common_google_play_services_unknown_issue = 2131296264;

            // aapt resource value: 0x7f080011
            public const int common_google_play_services_unsupported_text = 2131296273;

            // aapt resource value: 0x7f080012
            public const int common_google_play_services_update_button = 2131296274;

            // aapt resource value: 0x7f080013
            public const int common_google_play_services_update_text = 2131296275;

            // aapt resource value: 0x7f080014
            public const int common_google_play_services_update_title = 2131296276;

            // aapt resource value: 0x7f080015
            public const int common_google_play_services_updating_text = 2131296277;

            // aapt resource value: 0x7f080016
            public const int common_google_play_services_wear_update_text = 2131296278;

            // aapt resource value: 0x7f080017
            public const int common_open_on_phone = 2131296279;

            // aapt resource value: 0x7f080018
            public const int common_signin_button_text = 2131296280;

            // aapt resource value: 0x7f080019
            public const int common_signin_button_text_long = 2131296281;

            // aapt resource value: 0x7f080002
            public const int default_web_client_id = 2131296258;

            // aapt resource value: 0x7f080003
            public const int firebase_database_url = 2131296259;

            // aapt resource value: 0x7f080000
            public const int gcm_defaultSenderId = 2131296256;

            // aapt resource value: 0x7f080004
            public const int google_api_key = 2131296260;

            // aapt resource value: 0x7f080001
            public const int google_app_id = 2131296257;

            // aapt resource value: 0x7f080005
            public const int google_crash_reporting_api_key = 2131296261;

            // aapt resource value: 0x7f080006
            public const int google_storage_bucket = 2131296262;

            // aapt resource value: 0x7f080059
            public const int live_banner_ad_unit_id = 2131296345;

            // aapt resource value: 0x7f080058
            public const int live_google_app_id = 2131296344;

            // aapt resource value: 0x7f08005a
            public const int live_interstitial_ad_unit_id = 2131296346;

            // aapt resource value: 0x7f08005b
            public const int live_video_ad_unit_id = 2131296347;

            // aapt resource value: 0x7f0800b2
            public const int msgBackupFileSelectionFail = 2131296434;

            // aapt resource value: 0x7f0800b0
            public const int msgFailCreateBackupFile = 2131296432;

            // aapt resource value: 0x7f0800af
            public const int msgFaildToRestoreToNewDevice = 2131296431;

            // aapt resource value: 0x7f0800ae
            public const int msgFreeupSomeMemory = 2131296430;

            // aapt resource value: 0x7f0800b6
            public const int msgNoDataToExport = 2131296438;

            // aapt resource value: 0x7f0800c0
            public const int msgRemoveAdsSuccessful = 2131296448;

            // aapt resource value: 0x7f0800b1
            public const int msgSelectedFileNotValid = 2131296433;

            // aapt resource value: 0x7f0800b4
            public const int msgSuccessCreatedBackupFile = 2131296436;

            // aapt resource value: 0x7f0800ac
            public const int msgSuccessRestoredToNewDevice = 2131296428;

            // aapt resource value: 0x7f0800ad
            public const int msgWrongPasswordZip = 2131296429;

            // aapt resource value: 0x7f080080
            public const int or = 2131296384;

            // aapt resource value: 0x7f080042
            public const int password_toggle_content_description = 2131296322;

            // aapt resource value: 0x7f080043
            public const int path_password_eye = 2131296323;

            // aapt resource value: 0x7f080044
            public const int path_password_eye_mask_strike_through = 2131296324;

            // aapt resource value: 0x7f080045
            public const int path_password_eye_mask_visible = 2131296325;

            // aapt resource value: 0x7f080046
            public const int path_password_strike_through = 2131296326;

            // aapt resource value: 0x7f080007
            public const int project_id = 2131296263;

            // aapt resource value: 0x7f080087
            public const int rewardedVideoFailToLoad = 2131296391;

            // aapt resource value: 0x7f08004d
            public const int roboto_black = 2131296333;

            // aapt resource value: 0x7f08004c
            public const int roboto_condensed = 2131296332;

            // aapt resource value: 0x7f080048
            public const int roboto_light = 2131296328;

            // aapt resource value: 0x7f080049
            public const int roboto_medium = 2131296329;

            // aapt resource value: 0x7f08004a
            public const int roboto_regular = 2131296330;

            // aapt resource value: 0x7f08004b
            public const int roboto_regular2 = 2131296331;

            // aapt resource value: 0x7f08004e
            public const int roboto_thin = 2131296334;

            // aapt resource value: 0x7f08001a
            public const int s1 = 2131296282;

            // aapt resource value: 0x7f08001b
            public const int s2 = 2131296283;

            // aapt resource value: 0x7f08001c
            public const int s3 = 2131296284;

            // aapt resource value: 0x7f08001d
            public const int s4 = 2131296285;

            // aapt resource value: 0x7f08001e
            public const int s5 = 2131296286;

            // aapt resource value: 0x7f08001f
            public const int s6 = 2131296287;

            // aapt resource value: 0x7f080020
            public const int s7 = 2131296288;

            // aapt resource value: 0x7f080032
            public const int search_menu_title = 2131296306;

            // aapt resource value: 0x7f080047
            public const int status_bar_notification_info_overflow = 2131296327;

            // aapt resource value: 0x7f080055
            public const int test_banner_ad_unit_id = 2131296341;

            // aapt resource value: 0x7f080054
            public const int test_google_app_id = 2131296340;

            // aapt resource value: 0x7f080056
            public const int test_interstitial_ad_unit_id = 2131296342;

            // aapt resource value: 0x7f080057
            public const int test_video_ad_unit_id = 2131296343;

            // aapt resource value: 0x7f0800b3
            public const int txtAlert = 2131296435;

            // aapt resource value: 0x7f0800be
            public const int txtAlreadyOwned = 2131296446;

            // aapt resource value: 0x7f08004f
            public const int txtAppName = 2131296335;

            // aapt resource value: 0x7f080050
            public const int txtAppName_Short = 2131296336;

            // aapt resource value: 0x7f080051
            public const int txtAppName_Short2 = 2131296337;

            // aapt resource value: 0x7f080052
            public const int txtAppName_luncher = 2131296338;

            // aapt resource value: 0x7f080053
            public const int txtAppName_welcome_title = 2131296339;

            // aapt resource value: 0x7f0800b9
            public const int txtAppStoreUnavailable = 2131296441;

            // aapt resource value: 0x7f0800ba
            public const int txtBillingUnavailable = 2131296442;

            // aapt resource value: 0x7f080094
            public const int txtCancel = 2131296404;

            // aapt resource value: 0x7f0800a3
            public const int txtClearClip = 2131296419;

            // aapt resource value: 0x7f0800a4
            public const int txtClearClip_desc = 2131296420;

            // aapt resource value: 0x7f080089
            public const int txtCongContent1 = 2131296393;

            // aapt resource value: 0x7f08008a
            public const int txtCongContent2 = 2131296394;

            // aapt resource value: 0x7f080088
            public const int txtCongratulations = 2131296392;

            // aapt resource value: 0x7f0800b7
            public const int txtConnecting = 2131296439;

            // aapt resource value: 0x7f080081
            public const int txtConnectionError = 2131296385;

            // aapt resource value: 0x7f08009f
            public const int txtDelAfterImport = 2131296415;

            // aapt resource value: 0x7f0800a0
            public const int txtDelAfterImport_desc = 2131296416;

            // aapt resource value: 0x7f0800c5
            public const int txtDownloadProgress = 2131296453;

            // aapt resource value: 0x7f0800b8
            public const int txtErrorConnectToPlayStore = 2131296440;

            // aapt resource value: 0x7f08007a
            public const int txtExhaustedSubTitle = 2131296378;

            // aapt resource value: 0x7f080079
            public const int txtExhaustedTitle = 2131296377;

            // aapt resource value: 0x7f0800a9
            public const int txtExistingUser = 2131296425;

            // aapt resource value: 0x7f0800a1
            public const int txtExportData = 2131296417;

            // aapt resource value: 0x7f0800a2
            public const int txtExportData_desc = 2131296418;

            // aapt resource value: 0x7f08009a
            public const int txtGeneratingZipData = 2131296410;

            // aapt resource value: 0x7f0800c6
            public const int txtHelp_longpressPhoto = 2131296454;

            // aapt resource value: 0x7f0800c7
            public const int txtHelp_longpressVideo = 2131296455;

            // aapt resource value: 0x7f0800c8
            public const int txtHelp_swipe = 2131296456;

            // aapt resource value: 0x7f080095
            public const int txtImporting = 2131296405;

            // aapt resource value: 0x7f080096
            public const int txtInstall = 2131296406;

            // aapt resource value: 0x7f0800bd
            public const int txtInvalidProduct = 2131296445;

            // aapt resource value: 0x7f080085
            public const int txtLoading = 2131296389;

            // aapt resource value: 0x7f080086
            public const int txtLoading2 = 2131296390;

            // aapt resource value: 0x7f0800a8
            public const int txtMoreApps = 2131296424;

            // aapt resource value: 0x7f080098
            public const int txtNativeAdContent = 2131296408;

            // aapt resource value: 0x7f080097
            public const int txtNativeAdTitle_FA = 2131296407;

            // aapt resource value: 0x7f0800aa
            public const int txtNewuser = 2131296426;

            // aapt resource value: 0x7f080090
            public const int txtNote = 2131296400;

            // aapt resource value: 0x7f08008d
            public const int txtNotes = 2131296397;

            // aapt resource value: 0x7f080091
            public const int txtOk = 2131296401;

            // aapt resource value: 0x7f0800bb
            public const int txtPaymentInvalid = 2131296443;

            // aapt resource value: 0x7f0800bc
            public const int txtPaymentNotAllowed = 2131296444;

            // aapt resource value: 0x7f08008e
            public const int txtPhoto = 2131296398;

            // aapt resource value: 0x7f08008b
            public const int txtPhotos = 2131296395;

            // aapt resource value: 0x7f080099
            public const int txtPleaseWait = 2131296409;

            // aapt resource value: 0x7f0800a6
            public const int txtRateus = 2131296422;

            // aapt resource value: 0x7f080084
            public const int txtRemoveAds = 2131296388;

            // aapt resource value: 0x7f0800a5
            public const int txtRestoreInApp = 2131296421;

            // aapt resource value: 0x7f0800bf
            public const int txtRestoreSuccessful = 2131296447;

            // aapt resource value: 0x7f08009d
            public const int txtSecurity = 2131296413;

            // aapt resource value: 0x7f0800c1
            public const int txtSettings = 2131296449;

            // aapt resource value: 0x7f0800a7
            public const int txtShare = 2131296423;

            // aapt resource value: 0x7f0800c4
            public const int txtShareMessage = 2131296452;

            // aapt resource value: 0x7f0800c3
            public const int txtSharevia = 2131296451;

            // aapt resource value: 0x7f08009e
            public const int txtSlideshow = 2131296414;

            // aapt resource value: 0x7f08009b
            public const int txtUnZipingData = 2131296411;

            // aapt resource value: 0x7f080082
            public const int txtUnlockPro_RemoveAds = 2131296386;

            // aapt resource value: 0x7f080083
            public const int txtUpgradeToPro = 2131296387;

            // aapt resource value: 0x7f0800c2
            public const int txtVersion = 2131296450;

            // aapt resource value: 0x7f08008f
            public const int txtVideo = 2131296399;

            // aapt resource value: 0x7f08008c
            public const int txtVideos = 2131296396;

            // aapt resource value: 0x7f08007b
            public const int txtWatch_video_title = 2131296379;

            // aapt resource value: 0x7f0800b5
            public const int txtZipAccessWarning = 2131296437;

            // aapt resource value: 0x7f08009c
            public const int txtZipDownload = 2131296412;

            // aapt resource value: 0x7f080093
            public const int txtZipPasswordHint = 2131296403;

            // aapt resource value: 0x7f080092
            public const int txtZipPasswordTitle = 2131296402;

            // aapt resource value: 0x7f080076
            public const int txt_NoThanks = 2131296374;

            // aapt resource value: 0x7f08007d
            public const int video1 = 2131296381;

            // aapt resource value: 0x7f08007e
            public const int video2 = 2131296382;

            // aapt resource value: 0x7f08007f
            public const int video3 = 2131296383;

            // aapt resource value: 0x7f08007c
            public const int watch_video_content = 2131296380;

            // aapt resource value: 0x7f0900c9
            public const int AlreadyOwned = 2131296457;

            // aapt resource value: 0x7f0900ca
            public const int AppStoreUnavailable = 2131296458;

            // aapt resource value: 0x7f0900cb
            public const int BackupFailed = 2131296459;

            // aapt resource value: 0x7f0900cc
            public const int BillingUnavailable = 2131296460;

            // aapt resource value: 0x7f0900cd
            public const int GeneralError = 2131296461;

            // aapt resource value: 0x7f0900ce
            public const int IntInsufficientStorage = 2131296462;

            // aapt resource value: 0x7f0900cf
            public const int IntInvalidPassword = 2131296463;

            // aapt resource value: 0x7f0900d0
            public const int IntRestoreFail = 2131296464;

            // aapt resource value: 0x7f0900d1
            public const int IntRestoreInvalidFile = 2131296465;

            // aapt resource value: 0x7f0900d2
            public const int IntRestoreSuccessfull = 2131296466;

            // aapt resource value: 0x7f0900d3
            public const int InvalidPaymentMethod = 2131296467;

            // aapt resource value: 0x7f0900d4
            public const int InvalidProduct = 2131296468;

            // aapt resource value: 0x7f0900d5
            public const int ItemUnavailable = 2131296469;

            // aapt resource value: 0x7f0900d6
            public const int RemoveAdsProductPurchased = 2131296470;

            // aapt resource value: 0x7f0900d7
            public const int RestoreAlertAlreadyRestored = 2131296471;

            // aapt resource value: 0x7f0900d8
            public const int RestoreAlertNotRestored = 2131296472;

            // aapt resource value: 0x7f0900d9
            public const int RestoreSuceessfulMsg = 2131296473;

            // aapt resource value: 0x7f0900da
            public const int ShareMsgContent = 2131296474;

            // aapt resource value: 0x7f0900db
            public const int albumname = 2131296475;

            // aapt resource value: 0x7f0900dc
            public const int app_id = 2131296476;

            // aapt resource value: 0x7f0900dd
            public const int app_id_test = 2131296477;

            // aapt resource value: 0x7f0900de
            public const int banner_ad_unit_id = 2131296478;

            // aapt resource value: 0x7f0900df
            public const int diaPleaseWait = 2131296479;

            // aapt resource value: 0x7f0900e0
            public const int field_text = 2131296480;

            // aapt resource value: 0x7f0900e1
            public const int field_text2 = 2131296481;

            // aapt resource value: 0x7f0900e2
            public const int foldererrormessageonnull = 2131296482;

            // aapt resource value: 0x7f0900e3
            public const int intCreatingBackup = 2131296483;

            // aapt resource value: 0x7f0900e4
            public const int intCreatingExtraction = 2131296484;

            // aapt resource value: 0x7f0900e5
            public const int internetProblem = 2131296485;

            // aapt resource value: 0x7f0900e6
            public const int interstitial_ad_unit_id = 2131296486;

            // aapt resource value: 0x7f0900e7
            public const int lowstorage = 2131296487;

            // aapt resource value: 0x7f0900e8
            public const int lowstoragemessage = 2131296488;

            // aapt resource value: 0x7f0900e9
            public const int lowstoragespacetoast = 2131296489;

            // aapt resource value: 0x7f0900ea
            public const int msgFreeUpSpace = 2131296490;

            // aapt resource value: 0x7f0900eb
            public const int noSpaceToPerform = 2131296491;

            // aapt resource value: 0x7f0900ec
            public const int no_internet_connection = 2131296492;

            // aapt resource value: 0x7f0900ed
            public const int nocnctn = 2131296493;

            // aapt resource value: 0x7f0900ee
            public const int notspacetocreatefolder = 2131296494;

            // aapt resource value: 0x7f0900ef
            public const int permission_camera = 2131296495;

            // aapt resource value: 0x7f0900f0
            public const int photo_vault_gallery = 2131296496;

            // aapt resource value: 0x7f0900f1
            public const int send_mail = 2131296497;

            // aapt resource value: 0x7f0900f2
            public const int strAppName = 2131296498;

            // aapt resource value: 0x7f0900f3
            public const int strNoFileForExport = 2131296499;

            // aapt resource value: 0x7f0900f4
            public const int strNoInternet = 2131296500;

            // aapt resource value: 0x7f0900f5
            public const int strProductPurchased = 2131296501;

            // aapt resource value: 0x7f0900f6
            public const int strRemoveAds = 2131296502;

            // aapt resource value: 0x7f0900f7
            public const int strSettings = 2131296503;

            // aapt resource value: 0x7f0900f8
            public const int strShareVia = 2131296504;

            // aapt resource value: 0x7f0900f9
            public const int strVersion = 2131296505;

            // aapt resource value: 0x7f0900fa
            public const int strWaitPlaceInQueue = 2131296506;

            // aapt resource value: 0x7f0900fb
            public const int txtHelpLongpress = 2131296507;

            // aapt resource value: 0x7f0900fc
            public const int txtHelpLongpress_video = 2131296508;

            // aapt resource value: 0x7f0900fd
            public const int txtImage = 2131296509;

            // aapt resource value: 0x7f0900fe
            public const int txtImages = 2131296510;

            // aapt resource value: 0x7f0900ff
            public const int txt_checkInternetConnection = 2131296511;

            // aapt resource value: 0x7f090100
            public const int txt_fileSizeLimitalretMessage = 2131296512;

            // aapt resource value: 0x7f090101
            public const int txt_fileSizeLimitalretMessage1 = 2131296513;

            // aapt resource value: 0x7f090102
            public const int txt_not_enough_storage = 2131296514;

            // aapt resource value: 0x7f090103
            public const int txt_upgrade_to_pro_message = 2131296515;

            // aapt resource value: 0x7f090104
            public const int txt_upgrade_to_pro_message_2 = 2131296516;

            // aapt resource value: 0x7f090105
            public const int upgrade_pro_pop_up_content_message_upgrade = 2131296517;

            // aapt resource value: 0x7f090106
            public const int upgrade_pro_pop_up_content_message_upgrade_ads_alert = 2131296518;

            // aapt resource value: 0x7f090107
            public const int video_ad_unit_id = 2131296519;

            // aapt resource value: 0x7f090108
            public const int app_name = 2131296520;

            static String()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private String()
            {
            }
        }
    }
}
