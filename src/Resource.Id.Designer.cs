#pragma warning disable 1591

namespace SecureCalcAndroid
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		public partial class Id
		{
			
			// aapt resource value: 0x7f0e003a
			public const int ALT = 2131623994;
			
			// aapt resource value: 0x7f0e010e
			public const int AlbumBottomBar = 2131624206;
			
			// aapt resource value: 0x7f0e0111
			public const int AlbumBottomBarEdit = 2131624209;
			
			// aapt resource value: 0x7f0e00eb
			public const int AlbumBottomBarOuter = 2131624171;
			
			// aapt resource value: 0x7f0e012f
			public const int BottomBar = 2131624239;
			
			// aapt resource value: 0x7f0e013c
			public const int BottomBarAddFolder = 2131624252;
			
			// aapt resource value: 0x7f0e0132
			public const int BottomBarEdit = 2131624242;
			
			// aapt resource value: 0x7f0e003b
			public const int CTRL = 2131623995;
			
			// aapt resource value: 0x7f0e003c
			public const int FUNCTION = 2131623996;
			
			// aapt resource value: 0x7f0e00ed
			public const int GalleryBottomBar = 2131624173;
			
			// aapt resource value: 0x7f0e0123
			public const int ImageView2 = 2131624227;
			
			// aapt resource value: 0x7f0e026f
			public const int ImageViewpager = 2131624559;
			
			// aapt resource value: 0x7f0e00c9
			public const int ImgCongratsInAppCenter = 2131624137;
			
			// aapt resource value: 0x7f0e0159
			public const int LayoutBottom = 2131624281;
			
			// aapt resource value: 0x7f0e01a0
			public const int Linear1 = 2131624352;
			
			// aapt resource value: 0x7f0e0187
			public const int Ln1 = 2131624327;
			
			// aapt resource value: 0x7f0e013e
			public const int LnDeleteFromGallery = 2131624254;
			
			// aapt resource value: 0x7f0e0189
			public const int LnDuration = 2131624329;
			
			// aapt resource value: 0x7f0e01dd
			public const int LnExternalStorage = 2131624413;
			
			// aapt resource value: 0x7f0e0200
			public const int LnFirst = 2131624448;
			
			// aapt resource value: 0x7f0e0105
			public const int LnGroup = 2131624197;
			
			// aapt resource value: 0x7f0e014b
			public const int LnInApp = 2131624267;
			
			// aapt resource value: 0x7f0e01df
			public const int LnInternalStorage = 2131624415;
			
			// aapt resource value: 0x7f0e0146
			public const int LnListOuter = 2131624262;
			
			// aapt resource value: 0x7f0e0225
			public const int LnLstSeconds = 2131624485;
			
			// aapt resource value: 0x7f0e018e
			public const int LnMusic = 2131624334;
			
			// aapt resource value: 0x7f0e0122
			public const int LnNoImages = 2131624226;
			
			// aapt resource value: 0x7f0e00f8
			public const int LnNoImagesInGallery = 2131624184;
			
			// aapt resource value: 0x7f0e020b
			public const int LnNoLog = 2131624459;
			
			// aapt resource value: 0x7f0e0173
			public const int LnPermissionOuter = 2131624307;
			
			// aapt resource value: 0x7f0e016f
			public const int LnPermissionTitle = 2131624303;
			
			// aapt resource value: 0x7f0e0198
			public const int LnPickMusic = 2131624344;
			
			// aapt resource value: 0x7f0e019f
			public const int LnPlay = 2131624351;
			
			// aapt resource value: 0x7f0e0210
			public const int LnSSSettings = 2131624464;
			
			// aapt resource value: 0x7f0e0227
			public const int LnSettings = 2131624487;
			
			// aapt resource value: 0x7f0e0192
			public const int LnShowSeconds = 2131624338;
			
			// aapt resource value: 0x7f0e0127
			public const int LnTapAddAlbum = 2131624231;
			
			// aapt resource value: 0x7f0e003d
			public const int META = 2131623997;
			
			// aapt resource value: 0x7f0e00e1
			public const int MainOuterLayout = 2131624161;
			
			// aapt resource value: 0x7f0e015a
			public const int NotesPartition = 2131624282;
			
			// aapt resource value: 0x7f0e009f
			public const int OuterLinear1 = 2131624095;
			
			// aapt resource value: 0x7f0e00a4
			public const int OuterLinear2 = 2131624100;
			
			// aapt resource value: 0x7f0e00a9
			public const int OuterLinear3 = 2131624105;
			
			// aapt resource value: 0x7f0e00ae
			public const int OuterLinear4 = 2131624110;
			
			// aapt resource value: 0x7f0e00b3
			public const int OuterLinear5 = 2131624115;
			
			// aapt resource value: 0x7f0e0118
			public const int RVImageAlbums = 2131624216;
			
			// aapt resource value: 0x7f0e012a
			public const int RVImagesGridview = 2131624234;
			
			// aapt resource value: 0x7f0e0142
			public const int RVImagesListview = 2131624258;
			
			// aapt resource value: 0x7f0e015b
			public const int RVNotesGridView = 2131624283;
			
			// aapt resource value: 0x7f0e027b
			public const int RVVideoAlbums = 2131624571;
			
			// aapt resource value: 0x7f0e027c
			public const int RVVideosGridview = 2131624572;
			
			// aapt resource value: 0x7f0e00bb
			public const int RelAddFolderOuter = 2131624123;
			
			// aapt resource value: 0x7f0e0175
			public const int RelCamera = 2131624309;
			
			// aapt resource value: 0x7f0e0212
			public const int RelChangePasscode = 2131624466;
			
			// aapt resource value: 0x7f0e0258
			public const int RelChangeStorage = 2131624536;
			
			// aapt resource value: 0x7f0e0246
			public const int RelClipBoard = 2131624518;
			
			// aapt resource value: 0x7f0e0139
			public const int RelCopy = 2131624249;
			
			// aapt resource value: 0x7f0e0115
			public const int RelDelete = 2131624213;
			
			// aapt resource value: 0x7f0e0239
			public const int RelDeleteAfter = 2131624505;
			
			// aapt resource value: 0x7f0e0188
			public const int RelDuration = 2131624328;
			
			// aapt resource value: 0x7f0e023f
			public const int RelExportForZip = 2131624511;
			
			// aapt resource value: 0x7f0e017f
			public const int RelLocation = 2131624319;
			
			// aapt resource value: 0x7f0e0185
			public const int RelMainOuter = 2131624325;
			
			// aapt resource value: 0x7f0e0136
			public const int RelMove = 2131624246;
			
			// aapt resource value: 0x7f0e018d
			public const int RelMusic = 2131624333;
			
			// aapt resource value: 0x7f0e01a6
			public const int RelOk = 2131624358;
			
			// aapt resource value: 0x7f0e0151
			public const int RelOuter = 2131624273;
			
			// aapt resource value: 0x7f0e019e
			public const int RelPlay = 2131624350;
			
			// aapt resource value: 0x7f0e01f4
			public const int RelPopUpPermission = 2131624436;
			
			// aapt resource value: 0x7f0e01d5
			public const int RelPopupInner = 2131624405;
			
			// aapt resource value: 0x7f0e01d4
			public const int RelPopupOuter = 2131624404;
			
			// aapt resource value: 0x7f0e021a
			public const int RelProLabel = 2131624474;
			
			// aapt resource value: 0x7f0e025f
			public const int RelRateUs = 2131624543;
			
			// aapt resource value: 0x7f0e017a
			public const int RelReadWriteStorage = 2131624314;
			
			// aapt resource value: 0x7f0e0251
			public const int RelRemoveAds = 2131624529;
			
			// aapt resource value: 0x7f0e0112
			public const int RelRename = 2131624210;
			
			// aapt resource value: 0x7f0e024c
			public const int RelRestoreInApp = 2131624524;
			
			// aapt resource value: 0x7f0e0270
			public const int RelSS = 2131624560;
			
			// aapt resource value: 0x7f0e01fe
			public const int RelSSTitle = 2131624446;
			
			// aapt resource value: 0x7f0e022d
			public const int RelSecurity = 2131624493;
			
			// aapt resource value: 0x7f0e0218
			public const int RelSecurityLog = 2131624472;
			
			// aapt resource value: 0x7f0e0273
			public const int RelSetting = 2131624563;
			
			// aapt resource value: 0x7f0e0133
			public const int RelShare = 2131624243;
			
			// aapt resource value: 0x7f0e0191
			public const int RelShowSeconds = 2131624337;
			
			// aapt resource value: 0x7f0e0234
			public const int RelSlideshow = 2131624500;
			
			// aapt resource value: 0x7f0e0150
			public const int RelStorageLimitPopupOuter = 2131624272;
			
			// aapt resource value: 0x7f0e01db
			public const int RelTitleBar = 2131624411;
			
			// aapt resource value: 0x7f0e026e
			public const int RelViewPager = 2131624558;
			
			// aapt resource value: 0x7f0e0125
			public const int RelWelcomeLayout = 2131624229;
			
			// aapt resource value: 0x7f0e01c7
			public const int RelZipPasswordOuter = 2131624391;
			
			// aapt resource value: 0x7f0e0100
			public const int RelativeLayoutInner = 2131624192;
			
			// aapt resource value: 0x7f0e003e
			public const int SHIFT = 2131623998;
			
			// aapt resource value: 0x7f0e003f
			public const int SYM = 2131623999;
			
			// aapt resource value: 0x7f0e0179
			public const int ViewBelowCamera = 2131624313;
			
			// aapt resource value: 0x7f0e0182
			public const int ViewBelowLocation = 2131624322;
			
			// aapt resource value: 0x7f0e017e
			public const int ViewBelowStorage = 2131624318;
			
			// aapt resource value: 0x7f0e015f
			public const int action0 = 2131624287;
			
			// aapt resource value: 0x7f0e008f
			public const int action_bar = 2131624079;
			
			// aapt resource value: 0x7f0e0001
			public const int action_bar_activity_content = 2131623937;
			
			// aapt resource value: 0x7f0e008e
			public const int action_bar_container = 2131624078;
			
			// aapt resource value: 0x7f0e008a
			public const int action_bar_root = 2131624074;
			
			// aapt resource value: 0x7f0e0002
			public const int action_bar_spinner = 2131623938;
			
			// aapt resource value: 0x7f0e006e
			public const int action_bar_subtitle = 2131624046;
			
			// aapt resource value: 0x7f0e006d
			public const int action_bar_title = 2131624045;
			
			// aapt resource value: 0x7f0e015c
			public const int action_container = 2131624284;
			
			// aapt resource value: 0x7f0e0090
			public const int action_context_bar = 2131624080;
			
			// aapt resource value: 0x7f0e0163
			public const int action_divider = 2131624291;
			
			// aapt resource value: 0x7f0e028d
			public const int action_edit = 2131624589;
			
			// aapt resource value: 0x7f0e015d
			public const int action_image = 2131624285;
			
			// aapt resource value: 0x7f0e0003
			public const int action_menu_divider = 2131623939;
			
			// aapt resource value: 0x7f0e0004
			public const int action_menu_presenter = 2131623940;
			
			// aapt resource value: 0x7f0e008c
			public const int action_mode_bar = 2131624076;
			
			// aapt resource value: 0x7f0e008b
			public const int action_mode_bar_stub = 2131624075;
			
			// aapt resource value: 0x7f0e006f
			public const int action_mode_close_button = 2131624047;
			
			// aapt resource value: 0x7f0e028c
			public const int action_search = 2131624588;
			
			// aapt resource value: 0x7f0e015e
			public const int action_text = 2131624286;
			
			// aapt resource value: 0x7f0e016c
			public const int actions = 2131624300;
			
			// aapt resource value: 0x7f0e0070
			public const int activity_chooser_view_content = 2131624048;
			
			// aapt resource value: 0x7f0e002f
			public const int add = 2131623983;
			
			// aapt resource value: 0x7f0e001d
			public const int adjust_height = 2131623965;
			
			// aapt resource value: 0x7f0e001e
			public const int adjust_width = 2131623966;
			
			// aapt resource value: 0x7f0e0083
			public const int alertTitle = 2131624067;
			
			// aapt resource value: 0x7f0e0059
			public const int all = 2131624025;
			
			// aapt resource value: 0x7f0e0040
			public const int always = 2131624000;
			
			// aapt resource value: 0x7f0e0069
			public const int async = 2131624041;
			
			// aapt resource value: 0x7f0e0023
			public const int auto = 2131623971;
			
			// aapt resource value: 0x7f0e0170
			public const int back_button = 2131624304;
			
			// aapt resource value: 0x7f0e0065
			public const int barrier = 2131624037;
			
			// aapt resource value: 0x7f0e0037
			public const int beginning = 2131623991;
			
			// aapt resource value: 0x7f0e006a
			public const int blocking = 2131624042;
			
			// aapt resource value: 0x7f0e0045
			public const int bottom = 2131624005;
			
			// aapt resource value: 0x7f0e00b4
			public const int btn0 = 2131624116;
			
			// aapt resource value: 0x7f0e00af
			public const int btn1 = 2131624111;
			
			// aapt resource value: 0x7f0e00b0
			public const int btn2 = 2131624112;
			
			// aapt resource value: 0x7f0e00b1
			public const int btn3 = 2131624113;
			
			// aapt resource value: 0x7f0e00aa
			public const int btn4 = 2131624106;
			
			// aapt resource value: 0x7f0e00ab
			public const int btn5 = 2131624107;
			
			// aapt resource value: 0x7f0e00ac
			public const int btn6 = 2131624108;
			
			// aapt resource value: 0x7f0e00a5
			public const int btn7 = 2131624101;
			
			// aapt resource value: 0x7f0e00a6
			public const int btn8 = 2131624102;
			
			// aapt resource value: 0x7f0e00a7
			public const int btn9 = 2131624103;
			
			// aapt resource value: 0x7f0e01cf
			public const int btnAddFolder = 2131624399;
			
			// aapt resource value: 0x7f0e0183
			public const int btnAllowAccess = 2131624323;
			
			// aapt resource value: 0x7f0e01c6
			public const int btnCancel = 2131624390;
			
			// aapt resource value: 0x7f0e01f3
			public const int btnCancelImport = 2131624435;
			
			// aapt resource value: 0x7f0e01ca
			public const int btnCancelPopUp = 2131624394;
			
			// aapt resource value: 0x7f0e00a0
			public const int btnClear = 2131624096;
			
			// aapt resource value: 0x7f0e00c7
			public const int btnCongOk = 2131624135;
			
			// aapt resource value: 0x7f0e01e3
			public const int btnContinue = 2131624419;
			
			// aapt resource value: 0x7f0e00a3
			public const int btnDivide = 2131624099;
			
			// aapt resource value: 0x7f0e00a2
			public const int btnDone = 2131624098;
			
			// aapt resource value: 0x7f0e00b5
			public const int btnDot = 2131624117;
			
			// aapt resource value: 0x7f0e01e5
			public const int btnEmail = 2131624421;
			
			// aapt resource value: 0x7f0e00b6
			public const int btnEquals = 2131624118;
			
			// aapt resource value: 0x7f0e00b8
			public const int btnExistingUser = 2131624120;
			
			// aapt resource value: 0x7f0e00cd
			public const int btnInAppOk = 2131624141;
			
			// aapt resource value: 0x7f0e01ec
			public const int btnInstructionOk = 2131624428;
			
			// aapt resource value: 0x7f0e00ad
			public const int btnMinus = 2131624109;
			
			// aapt resource value: 0x7f0e00a8
			public const int btnMultiply = 2131624104;
			
			// aapt resource value: 0x7f0e01f0
			public const int btnNativeAdInstall = 2131624432;
			
			// aapt resource value: 0x7f0e00a1
			public const int btnNegate = 2131624097;
			
			// aapt resource value: 0x7f0e00b9
			public const int btnNewUser = 2131624121;
			
			// aapt resource value: 0x7f0e01f6
			public const int btnNotNow = 2131624438;
			
			// aapt resource value: 0x7f0e01c9
			public const int btnOk = 2131624393;
			
			// aapt resource value: 0x7f0e0288
			public const int btnOnBoardingGetStarted = 2131624584;
			
			// aapt resource value: 0x7f0e00b2
			public const int btnPlus = 2131624114;
			
			// aapt resource value: 0x7f0e0278
			public const int btnStartFromBiginning = 2131624568;
			
			// aapt resource value: 0x7f0e0204
			public const int btnStorageLimitOk = 2131624452;
			
			// aapt resource value: 0x7f0e01d2
			public const int btnStorageOk = 2131624402;
			
			// aapt resource value: 0x7f0e01e8
			public const int btnSubmitFeedback = 2131624424;
			
			// aapt resource value: 0x7f0e01f7
			public const int btnSubmitRateUs = 2131624439;
			
			// aapt resource value: 0x7f0e0076
			public const int buttonPanel = 2131624054;
			
			// aapt resource value: 0x7f0e0160
			public const int cancel_action = 2131624288;
			
			// aapt resource value: 0x7f0e01d7
			public const int capturePhotoVideo = 2131624407;
			
			// aapt resource value: 0x7f0e0119
			public const int card_view_inner = 2131624217;
			
			// aapt resource value: 0x7f0e004c
			public const int center = 2131624012;
			
			// aapt resource value: 0x7f0e004d
			public const int center_horizontal = 2131624013;
			
			// aapt resource value: 0x7f0e004e
			public const int center_vertical = 2131624014;
			
			// aapt resource value: 0x7f0e0066
			public const int chains = 2131624038;
			
			// aapt resource value: 0x7f0e0086
			public const int checkbox = 2131624070;
			
			// aapt resource value: 0x7f0e01b5
			public const int checkmark = 2131624373;
			
			// aapt resource value: 0x7f0e01ba
			public const int checkmark2 = 2131624378;
			
			// aapt resource value: 0x7f0e01c0
			public const int checkmark3 = 2131624384;
			
			// aapt resource value: 0x7f0e0168
			public const int chronometer = 2131624296;
			
			// aapt resource value: 0x7f0e0055
			public const int clip_horizontal = 2131624021;
			
			// aapt resource value: 0x7f0e0056
			public const int clip_vertical = 2131624022;
			
			// aapt resource value: 0x7f0e01da
			public const int closePopUp = 2131624410;
			
			// aapt resource value: 0x7f0e0041
			public const int collapseActionView = 2131624001;
			
			// aapt resource value: 0x7f0e00d5
			public const int container = 2131624149;
			
			// aapt resource value: 0x7f0e0079
			public const int contentPanel = 2131624057;
			
			// aapt resource value: 0x7f0e00d6
			public const int coordinator = 2131624150;
			
			// aapt resource value: 0x7f0e0080
			public const int custom = 2131624064;
			
			// aapt resource value: 0x7f0e007f
			public const int customPanel = 2131624063;
			
			// aapt resource value: 0x7f0e0024
			public const int dark = 2131623972;
			
			// aapt resource value: 0x7f0e008d
			public const int decor_content_parent = 2131624077;
			
			// aapt resource value: 0x7f0e0073
			public const int default_activity_button = 2131624051;
			
			// aapt resource value: 0x7f0e00d8
			public const int design_bottom_sheet = 2131624152;
			
			// aapt resource value: 0x7f0e00df
			public const int design_menu_item_action_area = 2131624159;
			
			// aapt resource value: 0x7f0e00de
			public const int design_menu_item_action_area_stub = 2131624158;
			
			// aapt resource value: 0x7f0e00dd
			public const int design_menu_item_text = 2131624157;
			
			// aapt resource value: 0x7f0e00dc
			public const int design_navigation_view = 2131624156;
			
			// aapt resource value: 0x7f0e0067
			public const int dimensions = 2131624039;
			
			// aapt resource value: 0x7f0e0068
			public const int direct = 2131624040;
			
			// aapt resource value: 0x7f0e0029
			public const int disableHome = 2131623977;
			
			// aapt resource value: 0x7f0e028e
			public const int doneSelection = 2131624590;
			
			// aapt resource value: 0x7f0e0108
			public const int drawer_layout = 2131624200;
			
			// aapt resource value: 0x7f0e0091
			public const int edit_query = 2131624081;
			
			// aapt resource value: 0x7f0e0206
			public const int edtSearch = 2131624454;
			
			// aapt resource value: 0x7f0e0038
			public const int end = 2131623992;
			
			// aapt resource value: 0x7f0e016e
			public const int end_padder = 2131624302;
			
			// aapt resource value: 0x7f0e0047
			public const int enterAlways = 2131624007;
			
			// aapt resource value: 0x7f0e0048
			public const int enterAlwaysCollapsed = 2131624008;
			
			// aapt resource value: 0x7f0e010a
			public const int exhaustedLayout = 2131624202;
			
			// aapt resource value: 0x7f0e0049
			public const int exitUntilCollapsed = 2131624009;
			
			// aapt resource value: 0x7f0e0071
			public const int expand_activities_button = 2131624049;
			
			// aapt resource value: 0x7f0e0085
			public const int expanded_menu = 2131624069;
			
			// aapt resource value: 0x7f0e0057
			public const int fill = 2131624023;
			
			// aapt resource value: 0x7f0e0058
			public const int fill_horizontal = 2131624024;
			
			// aapt resource value: 0x7f0e004f
			public const int fill_vertical = 2131624015;
			
			// aapt resource value: 0x7f0e005b
			public const int @fixed = 2131624027;
			
			// aapt resource value: 0x7f0e006b
			public const int forever = 2131624043;
			
			// aapt resource value: 0x7f0e00ba
			public const int frameContainer = 2131624122;
			
			// aapt resource value: 0x7f0e0276
			public const int frameShowVideo = 2131624566;
			
			// aapt resource value: 0x7f0e000a
			public const int ghost_view = 2131623946;
			
			// aapt resource value: 0x7f0e005d
			public const int gone = 2131624029;
			
			// aapt resource value: 0x7f0e00ea
			public const int gridGallery = 2131624170;
			
			// aapt resource value: 0x7f0e00f7
			public const int gridGalleryAlbum = 2131624183;
			
			// aapt resource value: 0x7f0e027a
			public const int gridVideoAlbum = 2131624570;
			
			// aapt resource value: 0x7f0e010d
			public const int gvImageAlbum = 2131624205;
			
			// aapt resource value: 0x7f0e0153
			public const int gvNoteAlbum = 2131624275;
			
			// aapt resource value: 0x7f0e0005
			public const int home = 2131623941;
			
			// aapt resource value: 0x7f0e002a
			public const int homeAsUp = 2131623978;
			
			// aapt resource value: 0x7f0e0075
			public const int icon = 2131624053;
			
			// aapt resource value: 0x7f0e016d
			public const int icon_group = 2131624301;
			
			// aapt resource value: 0x7f0e0020
			public const int icon_only = 2131623968;
			
			// aapt resource value: 0x7f0e0042
			public const int ifRoom = 2131624002;
			
			// aapt resource value: 0x7f0e0072
			public const int image = 2131624050;
			
			// aapt resource value: 0x7f0e00fc
			public const int imageviewAlbum = 2131624188;
			
			// aapt resource value: 0x7f0e010f
			public const int imgAddFolder = 2131624207;
			
			// aapt resource value: 0x7f0e013d
			public const int imgAddFolderForMove = 2131624253;
			
			// aapt resource value: 0x7f0e0110
			public const int imgAlbumListOrGrid = 2131624208;
			
			// aapt resource value: 0x7f0e0178
			public const int imgAlertCamera = 2131624312;
			
			// aapt resource value: 0x7f0e0181
			public const int imgAlertLocation = 2131624321;
			
			// aapt resource value: 0x7f0e021d
			public const int imgAlertPermission = 2131624477;
			
			// aapt resource value: 0x7f0e017d
			public const int imgAlertStorage = 2131624317;
			
			// aapt resource value: 0x7f0e025b
			public const int imgArrow_ChangeStorage = 2131624539;
			
			// aapt resource value: 0x7f0e026a
			public const int imgArrow_Moreapps = 2131624554;
			
			// aapt resource value: 0x7f0e0262
			public const int imgArrow_Rateus = 2131624546;
			
			// aapt resource value: 0x7f0e0254
			public const int imgArrow_RemoveAds = 2131624532;
			
			// aapt resource value: 0x7f0e024f
			public const int imgArrow_RestoreInapp = 2131624527;
			
			// aapt resource value: 0x7f0e0265
			public const int imgArrow_Share = 2131624549;
			
			// aapt resource value: 0x7f0e0242
			public const int imgArrow_exportdata = 2131624514;
			
			// aapt resource value: 0x7f0e0230
			public const int imgArrow_security = 2131624496;
			
			// aapt resource value: 0x7f0e0237
			public const int imgArrow_slideshow = 2131624503;
			
			// aapt resource value: 0x7f0e010c
			public const int imgBannerAds = 2131624204;
			
			// aapt resource value: 0x7f0e0176
			public const int imgCameraIcon = 2131624310;
			
			// aapt resource value: 0x7f0e01e9
			public const int imgCancelIcon = 2131624425;
			
			// aapt resource value: 0x7f0e0130
			public const int imgCapturePhoto = 2131624240;
			
			// aapt resource value: 0x7f0e014e
			public const int imgCenterImg = 2131624270;
			
			// aapt resource value: 0x7f0e0259
			public const int imgChangeStorage = 2131624537;
			
			// aapt resource value: 0x7f0e0209
			public const int imgCheckMark = 2131624457;
			
			// aapt resource value: 0x7f0e013f
			public const int imgClose = 2131624255;
			
			// aapt resource value: 0x7f0e01a8
			public const int imgCloseAds = 2131624360;
			
			// aapt resource value: 0x7f0e0247
			public const int imgClrClipboard = 2131624519;
			
			// aapt resource value: 0x7f0e00be
			public const int imgCongCenter = 2131624126;
			
			// aapt resource value: 0x7f0e013a
			public const int imgCopy = 2131624250;
			
			// aapt resource value: 0x7f0e0116
			public const int imgDelete = 2131624214;
			
			// aapt resource value: 0x7f0e0141
			public const int imgDeleteIcon = 2131624257;
			
			// aapt resource value: 0x7f0e023a
			public const int imgDeleteImport = 2131624506;
			
			// aapt resource value: 0x7f0e0172
			public const int imgDeviceWithHands = 2131624306;
			
			// aapt resource value: 0x7f0e00f9
			public const int imgEmptyGallery = 2131624185;
			
			// aapt resource value: 0x7f0e0240
			public const int imgExportForZip = 2131624512;
			
			// aapt resource value: 0x7f0e01de
			public const int imgExternalStorageIcon = 2131624414;
			
			// aapt resource value: 0x7f0e0260
			public const int imgFeedback = 2131624544;
			
			// aapt resource value: 0x7f0e01cb
			public const int imgIcon = 2131624395;
			
			// aapt resource value: 0x7f0e01d3
			public const int imgImportIcon = 2131624403;
			
			// aapt resource value: 0x7f0e014a
			public const int imgInAppBG = 2131624266;
			
			// aapt resource value: 0x7f0e022a
			public const int imgInAppProBadge = 2131624490;
			
			// aapt resource value: 0x7f0e01a7
			public const int imgInterAds = 2131624359;
			
			// aapt resource value: 0x7f0e01e0
			public const int imgInternalStorageIcon = 2131624416;
			
			// aapt resource value: 0x7f0e020f
			public const int imgIntruderPhoto = 2131624463;
			
			// aapt resource value: 0x7f0e0131
			public const int imgListOrGrid = 2131624241;
			
			// aapt resource value: 0x7f0e0180
			public const int imgLocationIcon = 2131624320;
			
			// aapt resource value: 0x7f0e0268
			public const int imgMoreApps = 2131624552;
			
			// aapt resource value: 0x7f0e0137
			public const int imgMove = 2131624247;
			
			// aapt resource value: 0x7f0e018f
			public const int imgMusic = 2131624335;
			
			// aapt resource value: 0x7f0e019a
			public const int imgMusicIcon = 2131624346;
			
			// aapt resource value: 0x7f0e019d
			public const int imgMusicSound = 2131624349;
			
			// aapt resource value: 0x7f0e0199
			public const int imgMusicTriangle = 2131624345;
			
			// aapt resource value: 0x7f0e01ef
			public const int imgNativeAdBanner = 2131624431;
			
			// aapt resource value: 0x7f0e00d1
			public const int imgNavIcon = 2131624145;
			
			// aapt resource value: 0x7f0e012d
			public const int imgNoAlbum = 2131624237;
			
			// aapt resource value: 0x7f0e00e7
			public const int imgPlush = 2131624167;
			
			// aapt resource value: 0x7f0e00e6
			public const int imgProBadge = 2131624166;
			
			// aapt resource value: 0x7f0e0101
			public const int imgQueue = 2131624193;
			
			// aapt resource value: 0x7f0e0104
			public const int imgQueueMultiSelected = 2131624196;
			
			// aapt resource value: 0x7f0e0252
			public const int imgRemoveAds = 2131624530;
			
			// aapt resource value: 0x7f0e0113
			public const int imgRename = 2131624211;
			
			// aapt resource value: 0x7f0e024d
			public const int imgRestoreInApp = 2131624525;
			
			// aapt resource value: 0x7f0e0271
			public const int imgSS = 2131624561;
			
			// aapt resource value: 0x7f0e0224
			public const int imgSeconds = 2131624484;
			
			// aapt resource value: 0x7f0e022e
			public const int imgSecurity = 2131624494;
			
			// aapt resource value: 0x7f0e0145
			public const int imgSelected = 2131624261;
			
			// aapt resource value: 0x7f0e0274
			public const int imgSetting = 2131624564;
			
			// aapt resource value: 0x7f0e0134
			public const int imgShare = 2131624244;
			
			// aapt resource value: 0x7f0e020c
			public const int imgShowIntruderPhoto = 2131624460;
			
			// aapt resource value: 0x7f0e0235
			public const int imgSlideShow = 2131624501;
			
			// aapt resource value: 0x7f0e01f9
			public const int imgStep1 = 2131624441;
			
			// aapt resource value: 0x7f0e01fa
			public const int imgStep2 = 2131624442;
			
			// aapt resource value: 0x7f0e01fb
			public const int imgStep3 = 2131624443;
			
			// aapt resource value: 0x7f0e0201
			public const int imgStorageAlert = 2131624449;
			
			// aapt resource value: 0x7f0e017b
			public const int imgStorageIcon = 2131624315;
			
			// aapt resource value: 0x7f0e00f5
			public const int imgSwipe = 2131624181;
			
			// aapt resource value: 0x7f0e0214
			public const int imgThumb = 2131624468;
			
			// aapt resource value: 0x7f0e021b
			public const int imgThumb2 = 2131624475;
			
			// aapt resource value: 0x7f0e0129
			public const int imgTriangle = 2131624233;
			
			// aapt resource value: 0x7f0e0102
			public const int imgVidBackground = 2131624194;
			
			// aapt resource value: 0x7f0e0126
			public const int imgWelcomeCenterImg = 2131624230;
			
			// aapt resource value: 0x7f0e0286
			public const int imgWelcomeNotes = 2131624582;
			
			// aapt resource value: 0x7f0e0280
			public const int imgWelcomePhotos = 2131624576;
			
			// aapt resource value: 0x7f0e0283
			public const int imgWelcomeVideos = 2131624579;
			
			// aapt resource value: 0x7f0e01ac
			public const int img_Close = 2131624364;
			
			// aapt resource value: 0x7f0e00f2
			public const int imglog_press_hand = 2131624178;
			
			// aapt resource value: 0x7f0e0169
			public const int info = 2131624297;
			
			// aapt resource value: 0x7f0e005e
			public const int invisible = 2131624030;
			
			// aapt resource value: 0x7f0e006c
			public const int italic = 2131624044;
			
			// aapt resource value: 0x7f0e0000
			public const int item_touch_helper_previous_elevation = 2131623936;
			
			// aapt resource value: 0x7f0e00d4
			public const int largeLabel = 2131624148;
			
			// aapt resource value: 0x7f0e00ce
			public const int layoutBottom = 2131624142;
			
			// aapt resource value: 0x7f0e01d6
			public const int layoutCapturePhoto = 2131624406;
			
			// aapt resource value: 0x7f0e01d9
			public const int layoutClosePopup = 2131624409;
			
			// aapt resource value: 0x7f0e0154
			public const int layoutContainer = 2131624276;
			
			// aapt resource value: 0x7f0e0155
			public const int layoutTop = 2131624277;
			
			// aapt resource value: 0x7f0e01e4
			public const int lblEmailContent = 2131624420;
			
			// aapt resource value: 0x7f0e00d0
			public const int lblTitle = 2131624144;
			
			// aapt resource value: 0x7f0e0050
			public const int left = 2131624016;
			
			// aapt resource value: 0x7f0e0109
			public const int left_drawer = 2131624201;
			
			// aapt resource value: 0x7f0e0025
			public const int light = 2131623973;
			
			// aapt resource value: 0x7f0e0017
			public const int line1 = 2131623959;
			
			// aapt resource value: 0x7f0e0018
			public const int line3 = 2131623960;
			
			// aapt resource value: 0x7f0e025c
			public const int line_bot_changeStorage = 2131624540;
			
			// aapt resource value: 0x7f0e024a
			public const int line_bot_clipboard = 2131624522;
			
			// aapt resource value: 0x7f0e023d
			public const int line_bot_deleteafter = 2131624509;
			
			// aapt resource value: 0x7f0e026b
			public const int line_bot_more = 2131624555;
			
			// aapt resource value: 0x7f0e0263
			public const int line_bot_rateus = 2131624547;
			
			// aapt resource value: 0x7f0e0255
			public const int line_bot_removeads = 2131624533;
			
			// aapt resource value: 0x7f0e0250
			public const int line_bot_restoreInapp = 2131624528;
			
			// aapt resource value: 0x7f0e0231
			public const int line_bot_security = 2131624497;
			
			// aapt resource value: 0x7f0e0266
			public const int line_bot_share = 2131624550;
			
			// aapt resource value: 0x7f0e0238
			public const int line_bot_slideshow = 2131624504;
			
			// aapt resource value: 0x7f0e0243
			public const int line_bottom_RelExport = 2131624515;
			
			// aapt resource value: 0x7f0e0257
			public const int line_top_changeStorage = 2131624535;
			
			// aapt resource value: 0x7f0e0245
			public const int line_top_clipboard = 2131624517;
			
			// aapt resource value: 0x7f0e023e
			public const int line_top_exportData = 2131624510;
			
			// aapt resource value: 0x7f0e025e
			public const int line_top_rateus = 2131624542;
			
			// aapt resource value: 0x7f0e024b
			public const int line_top_restoreInapp = 2131624523;
			
			// aapt resource value: 0x7f0e022c
			public const int line_top_security = 2131624492;
			
			// aapt resource value: 0x7f0e0233
			public const int line_top_slideshow = 2131624499;
			
			// aapt resource value: 0x7f0e0120
			public const int listAlbumImageCount = 2131624224;
			
			// aapt resource value: 0x7f0e011d
			public const int listAlbumItemImageView = 2131624221;
			
			// aapt resource value: 0x7f0e011f
			public const int listImageAlbumDate = 2131624223;
			
			// aapt resource value: 0x7f0e012b
			public const int listImageAlbumForMove = 2131624235;
			
			// aapt resource value: 0x7f0e0143
			public const int listImageAlbumForMoveListview = 2131624259;
			
			// aapt resource value: 0x7f0e011e
			public const int listImageAlbumName = 2131624222;
			
			// aapt resource value: 0x7f0e0149
			public const int listImageDate = 2131624265;
			
			// aapt resource value: 0x7f0e0147
			public const int listImageName = 2131624263;
			
			// aapt resource value: 0x7f0e0148
			public const int listItemArrow = 2131624264;
			
			// aapt resource value: 0x7f0e011c
			public const int listItemChecked = 2131624220;
			
			// aapt resource value: 0x7f0e0121
			public const int listItemImageView = 2131624225;
			
			// aapt resource value: 0x7f0e0026
			public const int listMode = 2131623974;
			
			// aapt resource value: 0x7f0e0226
			public const int listSeconds = 2131624486;
			
			// aapt resource value: 0x7f0e020a
			public const int listSecurityLog = 2131624458;
			
			// aapt resource value: 0x7f0e0074
			public const int list_item = 2131624052;
			
			// aapt resource value: 0x7f0e00f0
			public const int llHelpMain = 2131624176;
			
			// aapt resource value: 0x7f0e00cb
			public const int llNoAds = 2131624139;
			
			// aapt resource value: 0x7f0e00c5
			public const int llNotes = 2131624133;
			
			// aapt resource value: 0x7f0e00c1
			public const int llPhotos = 2131624129;
			
			// aapt resource value: 0x7f0e00c3
			public const int llVideos = 2131624131;
			
			// aapt resource value: 0x7f0e028b
			public const int masked = 2131624587;
			
			// aapt resource value: 0x7f0e0162
			public const int media_actions = 2131624290;
			
			// aapt resource value: 0x7f0e0279
			public const int message = 2131624569;
			
			// aapt resource value: 0x7f0e0039
			public const int middle = 2131623993;
			
			// aapt resource value: 0x7f0e005a
			public const int mini = 2131624026;
			
			// aapt resource value: 0x7f0e0030
			public const int multiply = 2131623984;
			
			// aapt resource value: 0x7f0e00db
			public const int navigation_header_container = 2131624155;
			
			// aapt resource value: 0x7f0e0043
			public const int never = 2131624003;
			
			// aapt resource value: 0x7f0e001f
			public const int none = 2131623967;
			
			// aapt resource value: 0x7f0e0027
			public const int normal = 2131623975;
			
			// aapt resource value: 0x7f0e016b
			public const int notification_background = 2131624299;
			
			// aapt resource value: 0x7f0e0165
			public const int notification_main_column = 2131624293;
			
			// aapt resource value: 0x7f0e0164
			public const int notification_main_column_container = 2131624292;
			
			// aapt resource value: 0x7f0e01fc
			public const int okbutton = 2131624444;
			
			// aapt resource value: 0x7f0e01c3
			public const int or_txt = 2131624387;
			
			// aapt resource value: 0x7f0e0063
			public const int packed = 2131624035;
			
			// aapt resource value: 0x7f0e0053
			public const int parallax = 2131624019;
			
			// aapt resource value: 0x7f0e005f
			public const int parent = 2131624031;
			
			// aapt resource value: 0x7f0e0078
			public const int parentPanel = 2131624056;
			
			// aapt resource value: 0x7f0e000b
			public const int parent_matrix = 2131623947;
			
			// aapt resource value: 0x7f0e00cf
			public const int pbWait = 2131624143;
			
			// aapt resource value: 0x7f0e0060
			public const int percent = 2131624032;
			
			// aapt resource value: 0x7f0e0054
			public const int pin = 2131624020;
			
			// aapt resource value: 0x7f0e01c5
			public const int progressCompleted = 2131624389;
			
			// aapt resource value: 0x7f0e0006
			public const int progress_circular = 2131623942;
			
			// aapt resource value: 0x7f0e0007
			public const int progress_horizontal = 2131623943;
			
			// aapt resource value: 0x7f0e0088
			public const int radio = 2131624072;
			
			// aapt resource value: 0x7f0e00e5
			public const int relExhaustedMain = 2131624165;
			
			// aapt resource value: 0x7f0e00f6
			public const int relGalleryAlbum = 2131624182;
			
			// aapt resource value: 0x7f0e011b
			public const int relImageAlbumContainer = 2131624219;
			
			// aapt resource value: 0x7f0e0229
			public const int relInappBackground = 2131624489;
			
			// aapt resource value: 0x7f0e0228
			public const int relInappBackgroundOuter = 2131624488;
			
			// aapt resource value: 0x7f0e0267
			public const int relMoreApps = 2131624551;
			
			// aapt resource value: 0x7f0e012c
			public const int relNoAlbumFound = 2131624236;
			
			// aapt resource value: 0x7f0e0186
			public const int relTop = 2131624326;
			
			// aapt resource value: 0x7f0e01a9
			public const int rel_main_removed = 2131624361;
			
			// aapt resource value: 0x7f0e01b3
			public const int rel_v1 = 2131624371;
			
			// aapt resource value: 0x7f0e01b8
			public const int rel_v2 = 2131624376;
			
			// aapt resource value: 0x7f0e01be
			public const int rel_v3 = 2131624382;
			
			// aapt resource value: 0x7f0e0152
			public const int relative_circle = 2131624274;
			
			// aapt resource value: 0x7f0e0051
			public const int right = 2131624017;
			
			// aapt resource value: 0x7f0e016a
			public const int right_icon = 2131624298;
			
			// aapt resource value: 0x7f0e0166
			public const int right_side = 2131624294;
			
			// aapt resource value: 0x7f0e010b
			public const int rlAdsView = 2131624203;
			
			// aapt resource value: 0x7f0e00ef
			public const int rlHelpRoot = 2131624175;
			
			// aapt resource value: 0x7f0e00c0
			public const int rlUnlockCount = 2131624128;
			
			// aapt resource value: 0x7f0e01ae
			public const int rl_main_remove_ads = 2131624366;
			
			// aapt resource value: 0x7f0e01b1
			public const int rl_main_video1 = 2131624369;
			
			// aapt resource value: 0x7f0e01b2
			public const int rl_main_video2 = 2131624370;
			
			// aapt resource value: 0x7f0e01bd
			public const int rl_main_video3 = 2131624381;
			
			// aapt resource value: 0x7f0e01b0
			public const int rl_video_btn_linear = 2131624368;
			
			// aapt resource value: 0x7f0e000c
			public const int save_image_matrix = 2131623948;
			
			// aapt resource value: 0x7f0e000d
			public const int save_non_transition_alpha = 2131623949;
			
			// aapt resource value: 0x7f0e000e
			public const int save_scale_type = 2131623950;
			
			// aapt resource value: 0x7f0e0031
			public const int screen = 2131623985;
			
			// aapt resource value: 0x7f0e004a
			public const int scroll = 2131624010;
			
			// aapt resource value: 0x7f0e007e
			public const int scrollIndicatorDown = 2131624062;
			
			// aapt resource value: 0x7f0e007a
			public const int scrollIndicatorUp = 2131624058;
			
			// aapt resource value: 0x7f0e007b
			public const int scrollView = 2131624059;
			
			// aapt resource value: 0x7f0e005c
			public const int scrollable = 2131624028;
			
			// aapt resource value: 0x7f0e0093
			public const int search_badge = 2131624083;
			
			// aapt resource value: 0x7f0e0092
			public const int search_bar = 2131624082;
			
			// aapt resource value: 0x7f0e0094
			public const int search_button = 2131624084;
			
			// aapt resource value: 0x7f0e0099
			public const int search_close_btn = 2131624089;
			
			// aapt resource value: 0x7f0e0095
			public const int search_edit_frame = 2131624085;
			
			// aapt resource value: 0x7f0e009b
			public const int search_go_btn = 2131624091;
			
			// aapt resource value: 0x7f0e0096
			public const int search_mag_icon = 2131624086;
			
			// aapt resource value: 0x7f0e0097
			public const int search_plate = 2131624087;
			
			// aapt resource value: 0x7f0e0098
			public const int search_src_text = 2131624088;
			
			// aapt resource value: 0x7f0e009c
			public const int search_voice_btn = 2131624092;
			
			// aapt resource value: 0x7f0e009d
			public const int select_dialog_listview = 2131624093;
			
			// aapt resource value: 0x7f0e0087
			public const int shortcut = 2131624071;
			
			// aapt resource value: 0x7f0e002b
			public const int showCustom = 2131623979;
			
			// aapt resource value: 0x7f0e002c
			public const int showHome = 2131623980;
			
			// aapt resource value: 0x7f0e002d
			public const int showTitle = 2131623981;
			
			// aapt resource value: 0x7f0e00d3
			public const int smallLabel = 2131624147;
			
			// aapt resource value: 0x7f0e00da
			public const int snackbar_action = 2131624154;
			
			// aapt resource value: 0x7f0e00d9
			public const int snackbar_text = 2131624153;
			
			// aapt resource value: 0x7f0e004b
			public const int snap = 2131624011;
			
			// aapt resource value: 0x7f0e0256
			public const int space_top_changeStorage = 2131624534;
			
			// aapt resource value: 0x7f0e025d
			public const int space_top_rateus = 2131624541;
			
			// aapt resource value: 0x7f0e0232
			public const int space_top_slideshow = 2131624498;
			
			// aapt resource value: 0x7f0e0077
			public const int spacer = 2131624055;
			
			// aapt resource value: 0x7f0e0008
			public const int split_action_bar = 2131623944;
			
			// aapt resource value: 0x7f0e0061
			public const int spread = 2131624033;
			
			// aapt resource value: 0x7f0e0064
			public const int spread_inside = 2131624036;
			
			// aapt resource value: 0x7f0e0032
			public const int src_atop = 2131623986;
			
			// aapt resource value: 0x7f0e0033
			public const int src_in = 2131623987;
			
			// aapt resource value: 0x7f0e0034
			public const int src_over = 2131623988;
			
			// aapt resource value: 0x7f0e0021
			public const int standard = 2131623969;
			
			// aapt resource value: 0x7f0e0052
			public const int start = 2131624018;
			
			// aapt resource value: 0x7f0e0161
			public const int status_bar_latest_event_content = 2131624289;
			
			// aapt resource value: 0x7f0e0089
			public const int submenuarrow = 2131624073;
			
			// aapt resource value: 0x7f0e009a
			public const int submit_area = 2131624090;
			
			// aapt resource value: 0x7f0e01a1
			public const int subtextView2 = 2131624353;
			
			// aapt resource value: 0x7f0e00b7
			public const int surface_view = 2131624119;
			
			// aapt resource value: 0x7f0e0249
			public const int switchClrClipboard = 2131624521;
			
			// aapt resource value: 0x7f0e023c
			public const int switchDelImport = 2131624508;
			
			// aapt resource value: 0x7f0e0221
			public const int switchRepeat = 2131624481;
			
			// aapt resource value: 0x7f0e0028
			public const int tabMode = 2131623976;
			
			// aapt resource value: 0x7f0e0019
			public const int tag_transition_group = 2131623961;
			
			// aapt resource value: 0x7f0e001a
			public const int text = 2131623962;
			
			// aapt resource value: 0x7f0e001b
			public const int text2 = 2131623963;
			
			// aapt resource value: 0x7f0e0144
			public const int textCreationDate = 2131624260;
			
			// aapt resource value: 0x7f0e007d
			public const int textSpacerNoButtons = 2131624061;
			
			// aapt resource value: 0x7f0e007c
			public const int textSpacerNoTitle = 2131624060;
			
			// aapt resource value: 0x7f0e0103
			public const int textVideoDuration = 2131624195;
			
			// aapt resource value: 0x7f0e0124
			public const int textView2 = 2131624228;
			
			// aapt resource value: 0x7f0e00ff
			public const int textViewTitle = 2131624191;
			
			// aapt resource value: 0x7f0e00e0
			public const int text_input_password_toggle = 2131624160;
			
			// aapt resource value: 0x7f0e0014
			public const int textinput_counter = 2131623956;
			
			// aapt resource value: 0x7f0e0015
			public const int textinput_error = 2131623957;
			
			// aapt resource value: 0x7f0e0167
			public const int time = 2131624295;
			
			// aapt resource value: 0x7f0e001c
			public const int title = 2131623964;
			
			// aapt resource value: 0x7f0e0084
			public const int titleDividerNoCustom = 2131624068;
			
			// aapt resource value: 0x7f0e0082
			public const int title_template = 2131624066;
			
			// aapt resource value: 0x7f0e00e3
			public const int toolbar = 2131624163;
			
			// aapt resource value: 0x7f0e00e4
			public const int toolbar_title = 2131624164;
			
			// aapt resource value: 0x7f0e0046
			public const int top = 2131624006;
			
			// aapt resource value: 0x7f0e0081
			public const int topPanel = 2131624065;
			
			// aapt resource value: 0x7f0e00d7
			public const int touch_outside = 2131624151;
			
			// aapt resource value: 0x7f0e000f
			public const int transition_current_scene = 2131623951;
			
			// aapt resource value: 0x7f0e0010
			public const int transition_layout_save = 2131623952;
			
			// aapt resource value: 0x7f0e0011
			public const int transition_position = 2131623953;
			
			// aapt resource value: 0x7f0e0012
			public const int transition_scene_layoutid_cache = 2131623954;
			
			// aapt resource value: 0x7f0e0013
			public const int transition_transform = 2131623955;
			
			// aapt resource value: 0x7f0e0195
			public const int txt10Seconds = 2131624341;
			
			// aapt resource value: 0x7f0e0196
			public const int txt15Seconds = 2131624342;
			
			// aapt resource value: 0x7f0e0193
			public const int txt2Seconds = 2131624339;
			
			// aapt resource value: 0x7f0e0197
			public const int txt30Seconds = 2131624343;
			
			// aapt resource value: 0x7f0e0194
			public const int txt5Seconds = 2131624340;
			
			// aapt resource value: 0x7f0e01a5
			public const int txtAccessWarning = 2131624357;
			
			// aapt resource value: 0x7f0e01cd
			public const int txtAddFolder = 2131624397;
			
			// aapt resource value: 0x7f0e00fe
			public const int txtAlbumImageCount = 2131624190;
			
			// aapt resource value: 0x7f0e00fd
			public const int txtAlbumName = 2131624189;
			
			// aapt resource value: 0x7f0e0171
			public const int txtAllowAccessMsg = 2131624305;
			
			// aapt resource value: 0x7f0e01dc
			public const int txtBack = 2131624412;
			
			// aapt resource value: 0x7f0e013b
			public const int txtBottomCopy = 2131624251;
			
			// aapt resource value: 0x7f0e0117
			public const int txtBottomDelete = 2131624215;
			
			// aapt resource value: 0x7f0e0138
			public const int txtBottomMove = 2131624248;
			
			// aapt resource value: 0x7f0e0114
			public const int txtBottomRename = 2131624212;
			
			// aapt resource value: 0x7f0e0272
			public const int txtBottomSS = 2131624562;
			
			// aapt resource value: 0x7f0e0275
			public const int txtBottomSetting = 2131624565;
			
			// aapt resource value: 0x7f0e0135
			public const int txtBottomShare = 2131624245;
			
			// aapt resource value: 0x7f0e00f1
			public const int txtBullet1 = 2131624177;
			
			// aapt resource value: 0x7f0e00f4
			public const int txtBullet2 = 2131624180;
			
			// aapt resource value: 0x7f0e0177
			public const int txtCameraPermission = 2131624311;
			
			// aapt resource value: 0x7f0e01fd
			public const int txtCancel = 2131624445;
			
			// aapt resource value: 0x7f0e0213
			public const int txtChangePasscode = 2131624467;
			
			// aapt resource value: 0x7f0e025a
			public const int txtChangeStorage = 2131624538;
			
			// aapt resource value: 0x7f0e0248
			public const int txtClrClipboard = 2131624520;
			
			// aapt resource value: 0x7f0e00bd
			public const int txtCongContent1 = 2131624125;
			
			// aapt resource value: 0x7f0e00bf
			public const int txtCongContent2 = 2131624127;
			
			// aapt resource value: 0x7f0e00c6
			public const int txtCongNotes = 2131624134;
			
			// aapt resource value: 0x7f0e00c2
			public const int txtCongPhotos = 2131624130;
			
			// aapt resource value: 0x7f0e00bc
			public const int txtCongTitle = 2131624124;
			
			// aapt resource value: 0x7f0e00c4
			public const int txtCongVideos = 2131624132;
			
			// aapt resource value: 0x7f0e00ca
			public const int txtCongratsInAppDetail = 2131624138;
			
			// aapt resource value: 0x7f0e00cc
			public const int txtCongratsInAppDetail4 = 2131624140;
			
			// aapt resource value: 0x7f0e00c8
			public const int txtCongratsInAppTitle = 2131624136;
			
			// aapt resource value: 0x7f0e01af
			public const int txtContent = 2131624367;
			
			// aapt resource value: 0x7f0e0244
			public const int txtContent_ExportData = 2131624516;
			
			// aapt resource value: 0x7f0e01a2
			public const int txtCreatedAt = 2131624354;
			
			// aapt resource value: 0x7f0e020d
			public const int txtDate = 2131624461;
			
			// aapt resource value: 0x7f0e0140
			public const int txtDelFromGallery = 2131624256;
			
			// aapt resource value: 0x7f0e023b
			public const int txtDeleteImport = 2131624507;
			
			// aapt resource value: 0x7f0e01d1
			public const int txtDetail = 2131624401;
			
			// aapt resource value: 0x7f0e01e2
			public const int txtDidYou_Content1 = 2131624418;
			
			// aapt resource value: 0x7f0e018c
			public const int txtDuration = 2131624332;
			
			// aapt resource value: 0x7f0e00e2
			public const int txtEditNotes = 2131624162;
			
			// aapt resource value: 0x7f0e00e8
			public const int txtExhaustedMain = 2131624168;
			
			// aapt resource value: 0x7f0e00e9
			public const int txtExhaustedSub = 2131624169;
			
			// aapt resource value: 0x7f0e0241
			public const int txtExportForZip = 2131624513;
			
			// aapt resource value: 0x7f0e0261
			public const int txtFeedback = 2131624545;
			
			// aapt resource value: 0x7f0e01e7
			public const int txtFeedbackContent = 2131624423;
			
			// aapt resource value: 0x7f0e01e6
			public const int txtFeedbackMsg = 2131624422;
			
			// aapt resource value: 0x7f0e01a3
			public const int txtFilePath = 2131624355;
			
			// aapt resource value: 0x7f0e01ce
			public const int txtFolderName = 2131624398;
			
			// aapt resource value: 0x7f0e0107
			public const int txtGroupCount = 2131624199;
			
			// aapt resource value: 0x7f0e0106
			public const int txtGroupDate = 2131624198;
			
			// aapt resource value: 0x7f0e01e1
			public const int txtHeader = 2131624417;
			
			// aapt resource value: 0x7f0e01f8
			public const int txtHeaderDetail = 2131624440;
			
			// aapt resource value: 0x7f0e00f3
			public const int txtHelpLongpress = 2131624179;
			
			// aapt resource value: 0x7f0e011a
			public const int txtImgCount = 2131624218;
			
			// aapt resource value: 0x7f0e01f1
			public const int txtImport = 2131624433;
			
			// aapt resource value: 0x7f0e01f2
			public const int txtImportProcess = 2131624434;
			
			// aapt resource value: 0x7f0e014d
			public const int txtInAppDetail = 2131624269;
			
			// aapt resource value: 0x7f0e014f
			public const int txtInAppNotNow = 2131624271;
			
			// aapt resource value: 0x7f0e01eb
			public const int txtInstructionDetail = 2131624427;
			
			// aapt resource value: 0x7f0e01ea
			public const int txtInstructionTitle = 2131624426;
			
			// aapt resource value: 0x7f0e00fb
			public const int txtLoading = 2131624187;
			
			// aapt resource value: 0x7f0e020e
			public const int txtLogType = 2131624462;
			
			// aapt resource value: 0x7f0e01d0
			public const int txtMessage = 2131624400;
			
			// aapt resource value: 0x7f0e0269
			public const int txtMoreApps = 2131624553;
			
			// aapt resource value: 0x7f0e01f5
			public const int txtMsg = 2131624437;
			
			// aapt resource value: 0x7f0e0190
			public const int txtMusicText = 2131624336;
			
			// aapt resource value: 0x7f0e019c
			public const int txtMusicTrackName = 2131624348;
			
			// aapt resource value: 0x7f0e01ee
			public const int txtNativeAdContent = 2131624430;
			
			// aapt resource value: 0x7f0e01ed
			public const int txtNativeAdTitle = 2131624429;
			
			// aapt resource value: 0x7f0e00d2
			public const int txtNavText = 2131624146;
			
			// aapt resource value: 0x7f0e00fa
			public const int txtNoFiles = 2131624186;
			
			// aapt resource value: 0x7f0e012e
			public const int txtNoFolders = 2131624238;
			
			// aapt resource value: 0x7f0e018a
			public const int txtNoOfSec = 2131624330;
			
			// aapt resource value: 0x7f0e00ee
			public const int txtNoOfSelectedImages = 2131624174;
			
			// aapt resource value: 0x7f0e0184
			public const int txtNotNow = 2131624324;
			
			// aapt resource value: 0x7f0e01a4
			public const int txtNote = 2131624356;
			
			// aapt resource value: 0x7f0e0158
			public const int txtNotesContent = 2131624280;
			
			// aapt resource value: 0x7f0e0287
			public const int txtNotesText = 2131624583;
			
			// aapt resource value: 0x7f0e0157
			public const int txtNotesTitle = 2131624279;
			
			// aapt resource value: 0x7f0e027d
			public const int txtOnBoardTitle1 = 2131624573;
			
			// aapt resource value: 0x7f0e027e
			public const int txtOnBoardTitle2 = 2131624574;
			
			// aapt resource value: 0x7f0e027f
			public const int txtOnBoardTitle3 = 2131624575;
			
			// aapt resource value: 0x7f0e0282
			public const int txtPhotoText = 2131624578;
			
			// aapt resource value: 0x7f0e0281
			public const int txtPhotoTitle = 2131624577;
			
			// aapt resource value: 0x7f0e019b
			public const int txtPickMusic = 2131624347;
			
			// aapt resource value: 0x7f0e0289
			public const int txtPrivacyPolicy = 2131624585;
			
			// aapt resource value: 0x7f0e021c
			public const int txtPro = 2131624476;
			
			// aapt resource value: 0x7f0e0253
			public const int txtRemoveAds = 2131624531;
			
			// aapt resource value: 0x7f0e0220
			public const int txtRepeatation = 2131624480;
			
			// aapt resource value: 0x7f0e024e
			public const int txtRestoreInApp = 2131624526;
			
			// aapt resource value: 0x7f0e009e
			public const int txtResult = 2131624094;
			
			// aapt resource value: 0x7f0e018b
			public const int txtSeconds = 2131624331;
			
			// aapt resource value: 0x7f0e0208
			public const int txtSecondsName = 2131624456;
			
			// aapt resource value: 0x7f0e022f
			public const int txtSecurity = 2131624495;
			
			// aapt resource value: 0x7f0e0219
			public const int txtSecurityLog = 2131624473;
			
			// aapt resource value: 0x7f0e0264
			public const int txtShare = 2131624548;
			
			// aapt resource value: 0x7f0e0223
			public const int txtShowSeconds = 2131624483;
			
			// aapt resource value: 0x7f0e0236
			public const int txtSlideShow = 2131624502;
			
			// aapt resource value: 0x7f0e0202
			public const int txtStorageAlert = 2131624450;
			
			// aapt resource value: 0x7f0e0205
			public const int txtStorageLimitNotNow = 2131624453;
			
			// aapt resource value: 0x7f0e017c
			public const int txtStoragePermission = 2131624316;
			
			// aapt resource value: 0x7f0e0203
			public const int txtStoragelimitDetails = 2131624451;
			
			// aapt resource value: 0x7f0e0128
			public const int txtTapAddAlbum = 2131624232;
			
			// aapt resource value: 0x7f0e026d
			public const int txtThanksForDownloading = 2131624557;
			
			// aapt resource value: 0x7f0e01aa
			public const int txtTitle = 2131624362;
			
			// aapt resource value: 0x7f0e014c
			public const int txtUpgradeToPro = 2131624268;
			
			// aapt resource value: 0x7f0e026c
			public const int txtVerionName = 2131624556;
			
			// aapt resource value: 0x7f0e0285
			public const int txtVideoText = 2131624581;
			
			// aapt resource value: 0x7f0e0284
			public const int txtVideoTitle = 2131624580;
			
			// aapt resource value: 0x7f0e01cc
			public const int txtWait = 2131624396;
			
			// aapt resource value: 0x7f0e01c8
			public const int txtZipPassword = 2131624392;
			
			// aapt resource value: 0x7f0e01c4
			public const int txt_remove_ads = 2131624388;
			
			// aapt resource value: 0x7f0e01ff
			public const int txtdone = 2131624447;
			
			// aapt resource value: 0x7f0e0035
			public const int uniform = 2131623989;
			
			// aapt resource value: 0x7f0e0009
			public const int up = 2131623945;
			
			// aapt resource value: 0x7f0e01d8
			public const int uploadPhotoVideo = 2131624408;
			
			// aapt resource value: 0x7f0e002e
			public const int useLogo = 2131623982;
			
			// aapt resource value: 0x7f0e01b6
			public const int video1_state = 2131624374;
			
			// aapt resource value: 0x7f0e01b4
			public const int video1_state_bg = 2131624372;
			
			// aapt resource value: 0x7f0e01b7
			public const int video1_txt = 2131624375;
			
			// aapt resource value: 0x7f0e01bb
			public const int video2_state = 2131624379;
			
			// aapt resource value: 0x7f0e01b9
			public const int video2_state_bg = 2131624377;
			
			// aapt resource value: 0x7f0e01bc
			public const int video2_txt = 2131624380;
			
			// aapt resource value: 0x7f0e01c1
			public const int video3_state = 2131624385;
			
			// aapt resource value: 0x7f0e01bf
			public const int video3_state_bg = 2131624383;
			
			// aapt resource value: 0x7f0e01c2
			public const int video3_txt = 2131624386;
			
			// aapt resource value: 0x7f0e0277
			public const int videoView = 2131624567;
			
			// aapt resource value: 0x7f0e0211
			public const int viewLine1 = 2131624465;
			
			// aapt resource value: 0x7f0e0215
			public const int viewLine2 = 2131624469;
			
			// aapt resource value: 0x7f0e0217
			public const int viewLine3 = 2131624471;
			
			// aapt resource value: 0x7f0e021e
			public const int viewLine4 = 2131624478;
			
			// aapt resource value: 0x7f0e00ec
			public const int viewPartition = 2131624172;
			
			// aapt resource value: 0x7f0e021f
			public const int viewPartition1 = 2131624479;
			
			// aapt resource value: 0x7f0e0222
			public const int viewPartition2 = 2131624482;
			
			// aapt resource value: 0x7f0e0174
			public const int viewPartition4 = 2131624308;
			
			// aapt resource value: 0x7f0e0156
			public const int viewPurpleDot = 2131624278;
			
			// aapt resource value: 0x7f0e0216
			public const int viewSpace = 2131624470;
			
			// aapt resource value: 0x7f0e0207
			public const int viewSpace1 = 2131624455;
			
			// aapt resource value: 0x7f0e022b
			public const int viewSpaceInApp = 2131624491;
			
			// aapt resource value: 0x7f0e01ab
			public const int view_close_btn = 2131624363;
			
			// aapt resource value: 0x7f0e0016
			public const int view_offset_helper = 2131623958;
			
			// aapt resource value: 0x7f0e01ad
			public const int view_seperator_line = 2131624365;
			
			// aapt resource value: 0x7f0e028a
			public const int visible = 2131624586;
			
			// aapt resource value: 0x7f0e0022
			public const int wide = 2131623970;
			
			// aapt resource value: 0x7f0e0044
			public const int withText = 2131624004;
			
			// aapt resource value: 0x7f0e0062
			public const int wrap = 2131624034;
			
			// aapt resource value: 0x7f0e0036
			public const int wrap_content = 2131623990;
			
			// aapt resource value: 0x7f0e028f
			public const int BottomAdViewLl = 2131624591;
			
			// aapt resource value: 0x7f0e0290
			public const int Build_BackUp_Restore = 2131624592;
			
			// aapt resource value: 0x7f0e0291
			public const int Build_ClipBoard = 2131624593;
			
			// aapt resource value: 0x7f0e0292
			public const int Build_DuressPin = 2131624594;
			
			// aapt resource value: 0x7f0e0293
			public const int Build_FaceVerification = 2131624595;
			
			// aapt resource value: 0x7f0e0294
			public const int Build_HiddenFile = 2131624596;
			
			// aapt resource value: 0x7f0e0295
			public const int Build_InvalidPin = 2131624597;
			
			// aapt resource value: 0x7f0e0296
			public const int Build_MicAccess = 2131624598;
			
			// aapt resource value: 0x7f0e0297
			public const int Build_PickUpCount = 2131624599;
			
			// aapt resource value: 0x7f0e0298
			public const int Build_PremierApps = 2131624600;
			
			// aapt resource value: 0x7f0e0299
			public const int Build_RateUs = 2131624601;
			
			// aapt resource value: 0x7f0e029a
			public const int Build_TimingPermission = 2131624602;
			
			// aapt resource value: 0x7f0e029b
			public const int Button_Cancel = 2131624603;
			
			// aapt resource value: 0x7f0e029c
			public const int Button_Confirm = 2131624604;
			
			// aapt resource value: 0x7f0e029d
			public const int CellImage = 2131624605;
			
			// aapt resource value: 0x7f0e029e
			public const int ImageDate = 2131624606;
			
			// aapt resource value: 0x7f0e029f
			public const int ImgAddFolder = 2131624607;
			
			// aapt resource value: 0x7f0e02a0
			public const int ImgAlbumNote = 2131624608;
			
			// aapt resource value: 0x7f0e02a1
			public const int ImgAlbumSelectNote = 2131624609;
			
			// aapt resource value: 0x7f0e02a2
			public const int ImgBackground = 2131624610;
			
			// aapt resource value: 0x7f0e02a3
			public const int ImgItemArrow = 2131624611;
			
			// aapt resource value: 0x7f0e02a4
			public const int ImgQueue = 2131624612;
			
			// aapt resource value: 0x7f0e02a5
			public const int ImgSelected = 2131624613;
			
			// aapt resource value: 0x7f0e02a6
			public const int ImgThread = 2131624614;
			
			// aapt resource value: 0x7f0e02a7
			public const int ImgVidBackground = 2131624615;
			
			// aapt resource value: 0x7f0e02a8
			public const int Layout1 = 2131624616;
			
			// aapt resource value: 0x7f0e02a9
			public const int Layout2 = 2131624617;
			
			// aapt resource value: 0x7f0e02aa
			public const int Layout3 = 2131624618;
			
			// aapt resource value: 0x7f0e02ab
			public const int Layout4 = 2131624619;
			
			// aapt resource value: 0x7f0e02ac
			public const int Layout5 = 2131624620;
			
			// aapt resource value: 0x7f0e02ad
			public const int ListItemImageView = 2131624621;
			
			// aapt resource value: 0x7f0e02ae
			public const int Rel_ChangeStorage = 2131624622;
			
			// aapt resource value: 0x7f0e02af
			public const int Rel_InAppBackground = 2131624623;
			
			// aapt resource value: 0x7f0e02b0
			public const int Rel_PremierApps = 2131624624;
			
			// aapt resource value: 0x7f0e02b1
			public const int Rel_RateUs = 2131624625;
			
			// aapt resource value: 0x7f0e02b2
			public const int Rel_RemoveAds = 2131624626;
			
			// aapt resource value: 0x7f0e02b3
			public const int Rel_RemovePin = 2131624627;
			
			// aapt resource value: 0x7f0e02b4
			public const int Rel_RestoreInApp = 2131624628;
			
			// aapt resource value: 0x7f0e02b5
			public const int Rel_Security = 2131624629;
			
			// aapt resource value: 0x7f0e02b6
			public const int Rel_Share = 2131624630;
			
			// aapt resource value: 0x7f0e02b7
			public const int Rel_Slideshow = 2131624631;
			
			// aapt resource value: 0x7f0e02b8
			public const int RunningProcess = 2131624632;
			
			// aapt resource value: 0x7f0e02b9
			public const int TxtAlbumImageCountNote = 2131624633;
			
			// aapt resource value: 0x7f0e02ba
			public const int TxtAlbumImageDateNote = 2131624634;
			
			// aapt resource value: 0x7f0e02bb
			public const int TxtGroupCount = 2131624635;
			
			// aapt resource value: 0x7f0e02bc
			public const int TxtGroupName = 2131624636;
			
			// aapt resource value: 0x7f0e02bd
			public const int TxtTitleAlbumNote = 2131624637;
			
			// aapt resource value: 0x7f0e02be
			public const int VidBackground = 2131624638;
			
			// aapt resource value: 0x7f0e02bf
			public const int VidDuration = 2131624639;
			
			// aapt resource value: 0x7f0e02c0
			public const int VideoDuration = 2131624640;
			
			// aapt resource value: 0x7f0e02c1
			public const int action_done = 2131624641;
			
			// aapt resource value: 0x7f0e02c2
			public const int albumImage = 2131624642;
			
			// aapt resource value: 0x7f0e02c3
			public const int alert_Cancel = 2131624643;
			
			// aapt resource value: 0x7f0e02c4
			public const int alert_Done = 2131624644;
			
			// aapt resource value: 0x7f0e02c5
			public const int alert_createFolder = 2131624645;
			
			// aapt resource value: 0x7f0e02c6
			public const int alert_edit_folder_name = 2131624646;
			
			// aapt resource value: 0x7f0e02c7
			public const int alert_pen = 2131624647;
			
			// aapt resource value: 0x7f0e02c8
			public const int bottom_bar = 2131624648;
			
			// aapt resource value: 0x7f0e02c9
			public const int bottom_barAddFolder = 2131624649;
			
			// aapt resource value: 0x7f0e02ca
			public const int bottom_barEdit = 2131624650;
			
			// aapt resource value: 0x7f0e02cb
			public const int bottom_barEditVideos = 2131624651;
			
			// aapt resource value: 0x7f0e02cc
			public const int bottombar = 2131624652;
			
			// aapt resource value: 0x7f0e02cd
			public const int bottombar_outer = 2131624653;
			
			// aapt resource value: 0x7f0e02ce
			public const int brandImageHome = 2131624654;
			
			// aapt resource value: 0x7f0e02cf
			public const int btnAllow = 2131624655;
			
			// aapt resource value: 0x7f0e02d0
			public const int btnCancelChild = 2131624656;
			
			// aapt resource value: 0x7f0e02d1
			public const int btnClose = 2131624657;
			
			// aapt resource value: 0x7f0e02d2
			public const int btnConfirm = 2131624658;
			
			// aapt resource value: 0x7f0e02d3
			public const int btnFeedback = 2131624659;
			
			// aapt resource value: 0x7f0e02d4
			public const int btnNotnow = 2131624660;
			
			// aapt resource value: 0x7f0e02d5
			public const int btnOK = 2131624661;
			
			// aapt resource value: 0x7f0e02d6
			public const int btnOkChild = 2131624662;
			
			// aapt resource value: 0x7f0e02d7
			public const int btnProceed = 2131624663;
			
			// aapt resource value: 0x7f0e02d8
			public const int btnRateUs = 2131624664;
			
			// aapt resource value: 0x7f0e02d9
			public const int btnUpgradeNow = 2131624665;
			
			// aapt resource value: 0x7f0e02da
			public const int btnUpgradePro = 2131624666;
			
			// aapt resource value: 0x7f0e02db
			public const int btn_Cancel = 2131624667;
			
			// aapt resource value: 0x7f0e02dc
			public const int btn_CancelPopUp = 2131624668;
			
			// aapt resource value: 0x7f0e02dd
			public const int btn_ZipPasswordOk = 2131624669;
			
			// aapt resource value: 0x7f0e02de
			public const int btn_cancel = 2131624670;
			
			// aapt resource value: 0x7f0e02df
			public const int btn_imCancelImporting = 2131624671;
			
			// aapt resource value: 0x7f0e02e0
			public const int btn_ok = 2131624672;
			
			// aapt resource value: 0x7f0e02e1
			public const int btn_saBuyNow = 2131624673;
			
			// aapt resource value: 0x7f0e02e2
			public const int btn_saCancel = 2131624674;
			
			// aapt resource value: 0x7f0e02e3
			public const int btn_saYesDelete = 2131624675;
			
			// aapt resource value: 0x7f0e02e4
			public const int btngrantpermission = 2131624676;
			
			// aapt resource value: 0x7f0e02e5
			public const int btnok = 2131624677;
			
			// aapt resource value: 0x7f0e02e6
			public const int btnstopImporting = 2131624678;
			
			// aapt resource value: 0x7f0e02e7
			public const int button1 = 2131624679;
			
			// aapt resource value: 0x7f0e02e8
			public const int buttonUpgradeNow = 2131624680;
			
			// aapt resource value: 0x7f0e02e9
			public const int cancel = 2131624681;
			
			// aapt resource value: 0x7f0e02ea
			public const int changestorage_space_top = 2131624682;
			
			// aapt resource value: 0x7f0e02eb
			public const int colorSelected = 2131624683;
			
			// aapt resource value: 0x7f0e02ec
			public const int containerLayout = 2131624684;
			
			// aapt resource value: 0x7f0e02ed
			public const int container_frame = 2131624685;
			
			// aapt resource value: 0x7f0e02ee
			public const int content_frame = 2131624686;
			
			// aapt resource value: 0x7f0e02ef
			public const int copyOpt = 2131624687;
			
			// aapt resource value: 0x7f0e02f0
			public const int copyText = 2131624688;
			
			// aapt resource value: 0x7f0e02f1
			public const int copyicon = 2131624689;
			
			// aapt resource value: 0x7f0e02f2
			public const int copytext = 2131624690;
			
			// aapt resource value: 0x7f0e02f3
			public const int deleteOpts = 2131624691;
			
			// aapt resource value: 0x7f0e02f4
			public const int deleteText = 2131624692;
			
			// aapt resource value: 0x7f0e02f5
			public const int delete_img = 2131624693;
			
			// aapt resource value: 0x7f0e02f6
			public const int delete_txt = 2131624694;
			
			// aapt resource value: 0x7f0e02f7
			public const int deleteicon = 2131624695;
			
			// aapt resource value: 0x7f0e02f8
			public const int deletetext = 2131624696;
			
			// aapt resource value: 0x7f0e02f9
			public const int drawerList = 2131624697;
			
			// aapt resource value: 0x7f0e02fa
			public const int durationtriangle = 2131624698;
			
			// aapt resource value: 0x7f0e02fb
			public const int edit_search = 2131624699;
			
			// aapt resource value: 0x7f0e02fc
			public const int edtFileName = 2131624700;
			
			// aapt resource value: 0x7f0e02fd
			public const int edtFolderName = 2131624701;
			
			// aapt resource value: 0x7f0e02fe
			public const int edtSeach = 2131624702;
			
			// aapt resource value: 0x7f0e02ff
			public const int empty_indicatorIcon = 2131624703;
			
			// aapt resource value: 0x7f0e0300
			public const int etFolderName = 2131624704;
			
			// aapt resource value: 0x7f0e0301
			public const int etInputNo = 2131624705;
			
			// aapt resource value: 0x7f0e0302
			public const int et_DelPass = 2131624706;
			
			// aapt resource value: 0x7f0e0303
			public const int exportOpt = 2131624707;
			
			// aapt resource value: 0x7f0e0304
			public const int exportText = 2131624708;
			
			// aapt resource value: 0x7f0e0305
			public const int exporticon = 2131624709;
			
			// aapt resource value: 0x7f0e0306
			public const int exporttext = 2131624710;
			
			// aapt resource value: 0x7f0e0307
			public const int feedback_popup_close = 2131624711;
			
			// aapt resource value: 0x7f0e0308
			public const int fl_commanLayoutContainer = 2131624712;
			
			// aapt resource value: 0x7f0e0309
			public const int fragmentTwo = 2131624713;
			
			// aapt resource value: 0x7f0e030a
			public const int fragment_container = 2131624714;
			
			// aapt resource value: 0x7f0e030b
			public const int fragment_place = 2131624715;
			
			// aapt resource value: 0x7f0e030c
			public const int frame_container = 2131624716;
			
			// aapt resource value: 0x7f0e030d
			public const int gridNotesAlbum = 2131624717;
			
			// aapt resource value: 0x7f0e030e
			public const int grid_VideoAlbum = 2131624718;
			
			// aapt resource value: 0x7f0e030f
			public const int gvGallery = 2131624719;
			
			// aapt resource value: 0x7f0e0310
			public const int homecontainer = 2131624720;
			
			// aapt resource value: 0x7f0e0311
			public const int image1 = 2131624721;
			
			// aapt resource value: 0x7f0e0312
			public const int image2 = 2131624722;
			
			// aapt resource value: 0x7f0e0313
			public const int image3 = 2131624723;
			
			// aapt resource value: 0x7f0e0314
			public const int imageAdd = 2131624724;
			
			// aapt resource value: 0x7f0e0315
			public const int imageAlbum = 2131624725;
			
			// aapt resource value: 0x7f0e0316
			public const int imageAlbumStyle = 2131624726;
			
			// aapt resource value: 0x7f0e0317
			public const int imageAlbumgal = 2131624727;
			
			// aapt resource value: 0x7f0e0318
			public const int image_add_folder = 2131624728;
			
			// aapt resource value: 0x7f0e0319
			public const int image_add_photo = 2131624729;
			
			// aapt resource value: 0x7f0e031a
			public const int image_copy = 2131624730;
			
			// aapt resource value: 0x7f0e031b
			public const int image_delete = 2131624731;
			
			// aapt resource value: 0x7f0e031c
			public const int image_export = 2131624732;
			
			// aapt resource value: 0x7f0e031d
			public const int image_move = 2131624733;
			
			// aapt resource value: 0x7f0e031e
			public const int image_style = 2131624734;
			
			// aapt resource value: 0x7f0e031f
			public const int imgAddVideosInEmpty = 2131624735;
			
			// aapt resource value: 0x7f0e0320
			public const int imgAlbum = 2131624736;
			
			// aapt resource value: 0x7f0e0321
			public const int imgAlbumSelect = 2131624737;
			
			// aapt resource value: 0x7f0e0322
			public const int imgAlbumSelected = 2131624738;
			
			// aapt resource value: 0x7f0e0323
			public const int imgBack = 2131624739;
			
			// aapt resource value: 0x7f0e0324
			public const int imgBackAddFolder = 2131624740;
			
			// aapt resource value: 0x7f0e0325
			public const int imgBackNote = 2131624741;
			
			// aapt resource value: 0x7f0e0326
			public const int imgChangeStyle = 2131624742;
			
			// aapt resource value: 0x7f0e0327
			public const int imgDialog = 2131624743;
			
			// aapt resource value: 0x7f0e0328
			public const int imgDlgMessage = 2131624744;
			
			// aapt resource value: 0x7f0e0329
			public const int imgEdit = 2131624745;
			
			// aapt resource value: 0x7f0e032a
			public const int imgEmpty = 2131624746;
			
			// aapt resource value: 0x7f0e032b
			public const int imgExternal = 2131624747;
			
			// aapt resource value: 0x7f0e032c
			public const int imgHouse = 2131624748;
			
			// aapt resource value: 0x7f0e032d
			public const int imgInternal = 2131624749;
			
			// aapt resource value: 0x7f0e032e
			public const int imgIntruderLog = 2131624750;
			
			// aapt resource value: 0x7f0e032f
			public const int imgListViewItemImage = 2131624751;
			
			// aapt resource value: 0x7f0e0330
			public const int imgMenuIcon = 2131624752;
			
			// aapt resource value: 0x7f0e0331
			public const int imgOptionsIcon = 2131624753;
			
			// aapt resource value: 0x7f0e0332
			public const int imgPickMusic = 2131624754;
			
			// aapt resource value: 0x7f0e0333
			public const int imgQue = 2131624755;
			
			// aapt resource value: 0x7f0e0334
			public const int imgSelectImageAlbum = 2131624756;
			
			// aapt resource value: 0x7f0e0335
			public const int imgSound = 2131624757;
			
			// aapt resource value: 0x7f0e0336
			public const int imgSuccess = 2131624758;
			
			// aapt resource value: 0x7f0e0337
			public const int imgView_VideoAlbum = 2131624759;
			
			// aapt resource value: 0x7f0e0338
			public const int img_closeDel = 2131624760;
			
			// aapt resource value: 0x7f0e0339
			public const int img_del = 2131624761;
			
			// aapt resource value: 0x7f0e033a
			public const int img_setting = 2131624762;
			
			// aapt resource value: 0x7f0e033b
			public const int imgalertcamera = 2131624763;
			
			// aapt resource value: 0x7f0e033c
			public const int imgalertstorage = 2131624764;
			
			// aapt resource value: 0x7f0e033d
			public const int imgbackpermission = 2131624765;
			
			// aapt resource value: 0x7f0e033e
			public const int imgclose = 2131624766;
			
			// aapt resource value: 0x7f0e033f
			public const int imgde = 2131624767;
			
			// aapt resource value: 0x7f0e0340
			public const int imgdetext = 2131624768;
			
			// aapt resource value: 0x7f0e0341
			public const int imgmedia = 2131624769;
			
			// aapt resource value: 0x7f0e0342
			public const int imgre = 2131624770;
			
			// aapt resource value: 0x7f0e0343
			public const int imgretext = 2131624771;
			
			// aapt resource value: 0x7f0e0344
			public const int imgstorage = 2131624772;
			
			// aapt resource value: 0x7f0e0345
			public const int import_complete = 2131624773;
			
			// aapt resource value: 0x7f0e0346
			public const int include_bottom_bar_Outer = 2131624774;
			
			// aapt resource value: 0x7f0e0347
			public const int include_main_note_bottom_bar = 2131624775;
			
			// aapt resource value: 0x7f0e0348
			public const int include_note_bottom_bar_edit = 2131624776;
			
			// aapt resource value: 0x7f0e0349
			public const int itemImageView = 2131624777;
			
			// aapt resource value: 0x7f0e034a
			public const int ivAddFolder = 2131624778;
			
			// aapt resource value: 0x7f0e034b
			public const int ivAddPhotosVideos = 2131624779;
			
			// aapt resource value: 0x7f0e034c
			public const int ivCopy = 2131624780;
			
			// aapt resource value: 0x7f0e034d
			public const int ivDelAfterImport = 2131624781;
			
			// aapt resource value: 0x7f0e034e
			public const int ivDelAfterImportDelNow = 2131624782;
			
			// aapt resource value: 0x7f0e034f
			public const int ivDelete = 2131624783;
			
			// aapt resource value: 0x7f0e0350
			public const int ivExport = 2131624784;
			
			// aapt resource value: 0x7f0e0351
			public const int ivImportcomplete = 2131624785;
			
			// aapt resource value: 0x7f0e0352
			public const int ivMoveCategories = 2131624786;
			
			// aapt resource value: 0x7f0e0353
			public const int ivPhotoVideoStyle = 2131624787;
			
			// aapt resource value: 0x7f0e0354
			public const int ivVideoMode = 2131624788;
			
			// aapt resource value: 0x7f0e0355
			public const int iv_coseDeleteDialog = 2131624789;
			
			// aapt resource value: 0x7f0e0356
			public const int iv_music = 2131624790;
			
			// aapt resource value: 0x7f0e0357
			public const int ivcreatealbum = 2131624791;
			
			// aapt resource value: 0x7f0e0358
			public const int lefticonssettings = 2131624792;
			
			// aapt resource value: 0x7f0e0359
			public const int line_bot_changestorage = 2131624793;
			
			// aapt resource value: 0x7f0e035a
			public const int line_top_changestorage = 2131624794;
			
			// aapt resource value: 0x7f0e035b
			public const int linearLayout = 2131624795;
			
			// aapt resource value: 0x7f0e035c
			public const int listImageAlbumForMoveForListview = 2131624796;
			
			// aapt resource value: 0x7f0e035d
			public const int listImagesAlbumForMoveForListView = 2131624797;
			
			// aapt resource value: 0x7f0e035e
			public const int listImagesAlbumForMoveForListview_list = 2131624798;
			
			// aapt resource value: 0x7f0e035f
			public const int list_icon = 2131624799;
			
			// aapt resource value: 0x7f0e0360
			public const int llExternalLayout = 2131624800;
			
			// aapt resource value: 0x7f0e0361
			public const int llImage = 2131624801;
			
			// aapt resource value: 0x7f0e0362
			public const int llImportPhoto = 2131624802;
			
			// aapt resource value: 0x7f0e0363
			public const int llInternalLayout = 2131624803;
			
			// aapt resource value: 0x7f0e0364
			public const int llpermissionOptions = 2131624804;
			
			// aapt resource value: 0x7f0e0365
			public const int lnDuration = 2131624805;
			
			// aapt resource value: 0x7f0e0366
			public const int lnFoldersNoPhotos = 2131624806;
			
			// aapt resource value: 0x7f0e0367
			public const int lnGroup = 2131624807;
			
			// aapt resource value: 0x7f0e0368
			public const int lnMainLayout = 2131624808;
			
			// aapt resource value: 0x7f0e0369
			public const int lnMusic = 2131624809;
			
			// aapt resource value: 0x7f0e036a
			public const int lnNoImages = 2131624810;
			
			// aapt resource value: 0x7f0e036b
			public const int lnPickMusic = 2131624811;
			
			// aapt resource value: 0x7f0e036c
			public const int lnPlay = 2131624812;
			
			// aapt resource value: 0x7f0e036d
			public const int lnSSsettings = 2131624813;
			
			// aapt resource value: 0x7f0e036e
			public const int lnShowSeconds = 2131624814;
			
			// aapt resource value: 0x7f0e036f
			public const int lnTimePicker = 2131624815;
			
			// aapt resource value: 0x7f0e0370
			public const int ln_Duration = 2131624816;
			
			// aapt resource value: 0x7f0e0371
			public const int ln_music = 2131624817;
			
			// aapt resource value: 0x7f0e0372
			public const int ln_pickMusic = 2131624818;
			
			// aapt resource value: 0x7f0e0373
			public const int ln_play = 2131624819;
			
			// aapt resource value: 0x7f0e0374
			public const int ln_showSeconds = 2131624820;
			
			// aapt resource value: 0x7f0e0375
			public const int lnchangepasscode = 2131624821;
			
			// aapt resource value: 0x7f0e0376
			public const int lnlstseconds = 2131624822;
			
			// aapt resource value: 0x7f0e0377
			public const int lnsecuritylog = 2131624823;
			
			// aapt resource value: 0x7f0e0378
			public const int lstseconds = 2131624824;
			
			// aapt resource value: 0x7f0e0379
			public const int lyHeader = 2131624825;
			
			// aapt resource value: 0x7f0e037a
			public const int menu_edit = 2131624826;
			
			// aapt resource value: 0x7f0e037b
			public const int menu_search = 2131624827;
			
			// aapt resource value: 0x7f0e037c
			public const int moveOpts = 2131624828;
			
			// aapt resource value: 0x7f0e037d
			public const int moveText = 2131624829;
			
			// aapt resource value: 0x7f0e037e
			public const int moveicon = 2131624830;
			
			// aapt resource value: 0x7f0e037f
			public const int movetext = 2131624831;
			
			// aapt resource value: 0x7f0e0380
			public const int music_trianlge = 2131624832;
			
			// aapt resource value: 0x7f0e0381
			public const int musictriangle = 2131624833;
			
			// aapt resource value: 0x7f0e0382
			public const int my_toolbarVideo = 2131624834;
			
			// aapt resource value: 0x7f0e0383
			public const int noImagesText = 2131624835;
			
			// aapt resource value: 0x7f0e0384
			public const int noteStyle = 2131624836;
			
			// aapt resource value: 0x7f0e0385
			public const int notesAlbumRecyclerView = 2131624837;
			
			// aapt resource value: 0x7f0e0386
			public const int notesStyle = 2131624838;
			
			// aapt resource value: 0x7f0e0387
			public const int ok = 2131624839;
			
			// aapt resource value: 0x7f0e0388
			public const int output = 2131624840;
			
			// aapt resource value: 0x7f0e0389
			public const int ovalaudio = 2131624841;
			
			// aapt resource value: 0x7f0e038a
			public const int ovalcamera = 2131624842;
			
			// aapt resource value: 0x7f0e038b
			public const int ovalstorage = 2131624843;
			
			// aapt resource value: 0x7f0e038c
			public const int rate_us_popup_close = 2131624844;
			
			// aapt resource value: 0x7f0e038d
			public const int recyclerview_fragment_images = 2131624845;
			
			// aapt resource value: 0x7f0e038e
			public const int recyclerview_fragment_images_albumsList = 2131624846;
			
			// aapt resource value: 0x7f0e038f
			public const int recyclerview_list_fragment_images = 2131624847;
			
			// aapt resource value: 0x7f0e0390
			public const int recyclerview_listview_fragment_images_albumsList = 2131624848;
			
			// aapt resource value: 0x7f0e0391
			public const int relCancel = 2131624849;
			
			// aapt resource value: 0x7f0e0392
			public const int relContainer = 2131624850;
			
			// aapt resource value: 0x7f0e0393
			public const int rel_Copy = 2131624851;
			
			// aapt resource value: 0x7f0e0394
			public const int rel_Delete = 2131624852;
			
			// aapt resource value: 0x7f0e0395
			public const int rel_DelteAfterImport = 2131624853;
			
			// aapt resource value: 0x7f0e0396
			public const int rel_Export = 2131624854;
			
			// aapt resource value: 0x7f0e0397
			public const int rel_Move = 2131624855;
			
			// aapt resource value: 0x7f0e0398
			public const int rel_Rename = 2131624856;
			
			// aapt resource value: 0x7f0e0399
			public const int rel_close = 2131624857;
			
			// aapt resource value: 0x7f0e039a
			public const int rel_copy = 2131624858;
			
			// aapt resource value: 0x7f0e039b
			public const int rel_delete = 2131624859;
			
			// aapt resource value: 0x7f0e039c
			public const int rel_duration = 2131624860;
			
			// aapt resource value: 0x7f0e039d
			public const int rel_export = 2131624861;
			
			// aapt resource value: 0x7f0e039e
			public const int rel_move = 2131624862;
			
			// aapt resource value: 0x7f0e039f
			public const int rel_music = 2131624863;
			
			// aapt resource value: 0x7f0e03a0
			public const int rel_noAlbumFound = 2131624864;
			
			// aapt resource value: 0x7f0e03a1
			public const int rel_noImage = 2131624865;
			
			// aapt resource value: 0x7f0e03a2
			public const int rel_rename = 2131624866;
			
			// aapt resource value: 0x7f0e03a3
			public const int rel_setting = 2131624867;
			
			// aapt resource value: 0x7f0e03a4
			public const int rel_ss = 2131624868;
			
			// aapt resource value: 0x7f0e03a5
			public const int rel_viewpager = 2131624869;
			
			// aapt resource value: 0x7f0e03a6
			public const int rel_welcomeLayout = 2131624870;
			
			// aapt resource value: 0x7f0e03a7
			public const int rename_imap = 2131624871;
			
			// aapt resource value: 0x7f0e03a8
			public const int rename_txt = 2131624872;
			
			// aapt resource value: 0x7f0e03a9
			public const int rlDelete = 2131624873;
			
			// aapt resource value: 0x7f0e03aa
			public const int rlEdit = 2131624874;
			
			// aapt resource value: 0x7f0e03ab
			public const int rlEditMain = 2131624875;
			
			// aapt resource value: 0x7f0e03ac
			public const int rlRename = 2131624876;
			
			// aapt resource value: 0x7f0e03ad
			public const int rlaudio = 2131624877;
			
			// aapt resource value: 0x7f0e03ae
			public const int rlcamera = 2131624878;
			
			// aapt resource value: 0x7f0e03af
			public const int rlstorage = 2131624879;
			
			// aapt resource value: 0x7f0e03b0
			public const int rlvFolders = 2131624880;
			
			// aapt resource value: 0x7f0e03b1
			public const int rlvFoldersList = 2131624881;
			
			// aapt resource value: 0x7f0e03b2
			public const int rvNotes = 2131624882;
			
			// aapt resource value: 0x7f0e03b3
			public const int rvNotesWithList = 2131624883;
			
			// aapt resource value: 0x7f0e03b4
			public const int rv_VideoAlbum = 2131624884;
			
			// aapt resource value: 0x7f0e03b5
			public const int save = 2131624885;
			
			// aapt resource value: 0x7f0e03b6
			public const int shareBack = 2131624886;
			
			// aapt resource value: 0x7f0e03b7
			public const int shareData = 2131624887;
			
			// aapt resource value: 0x7f0e03b8
			public const int showvideo1 = 2131624888;
			
			// aapt resource value: 0x7f0e03b9
			public const int switchClearClipboard = 2131624889;
			
			// aapt resource value: 0x7f0e03ba
			public const int switchDelAfterImport = 2131624890;
			
			// aapt resource value: 0x7f0e03bb
			public const int tabBar = 2131624891;
			
			// aapt resource value: 0x7f0e03bc
			public const int tabNotes = 2131624892;
			
			// aapt resource value: 0x7f0e03bd
			public const int tabPhotos = 2131624893;
			
			// aapt resource value: 0x7f0e03be
			public const int tabVideos = 2131624894;
			
			// aapt resource value: 0x7f0e03bf
			public const int textCancel = 2131624895;
			
			// aapt resource value: 0x7f0e03c0
			public const int textMessage = 2131624896;
			
			// aapt resource value: 0x7f0e03c1
			public const int textProcess = 2131624897;
			
			// aapt resource value: 0x7f0e03c2
			public const int textSelectFromLibrary = 2131624898;
			
			// aapt resource value: 0x7f0e03c3
			public const int textTakeAPhoto = 2131624899;
			
			// aapt resource value: 0x7f0e03c4
			public const int textViewDelete = 2131624900;
			
			// aapt resource value: 0x7f0e03c5
			public const int textViewRename = 2131624901;
			
			// aapt resource value: 0x7f0e03c6
			public const int textView_VideoAlbum = 2131624902;
			
			// aapt resource value: 0x7f0e03c7
			public const int textView_VideoAlbum_three = 2131624903;
			
			// aapt resource value: 0x7f0e03c8
			public const int textimport = 2131624904;
			
			// aapt resource value: 0x7f0e03c9
			public const int toolbar_maintitlevideo = 2131624905;
			
			// aapt resource value: 0x7f0e03ca
			public const int transfercompletedpopup_close = 2131624906;
			
			// aapt resource value: 0x7f0e03cb
			public const int trianlge = 2131624907;
			
			// aapt resource value: 0x7f0e03cc
			public const int tvBack = 2131624908;
			
			// aapt resource value: 0x7f0e03cd
			public const int tvCancel = 2131624909;
			
			// aapt resource value: 0x7f0e03ce
			public const int tvCaptureFromCamera = 2131624910;
			
			// aapt resource value: 0x7f0e03cf
			public const int tvMaybeLater = 2131624911;
			
			// aapt resource value: 0x7f0e03d0
			public const int tvMessage = 2131624912;
			
			// aapt resource value: 0x7f0e03d1
			public const int tvNoImgesHere = 2131624913;
			
			// aapt resource value: 0x7f0e03d2
			public const int tvPhotoGallery = 2131624914;
			
			// aapt resource value: 0x7f0e03d3
			public const int tvSearchCriteria = 2131624915;
			
			// aapt resource value: 0x7f0e03d4
			public const int tvTitle = 2131624916;
			
			// aapt resource value: 0x7f0e03d5
			public const int tv_message = 2131624917;
			
			// aapt resource value: 0x7f0e03d6
			public const int tvovalStorage = 2131624918;
			
			// aapt resource value: 0x7f0e03d7
			public const int tvpermissionrationale = 2131624919;
			
			// aapt resource value: 0x7f0e03d8
			public const int txt1 = 2131624920;
			
			// aapt resource value: 0x7f0e03d9
			public const int txt2 = 2131624921;
			
			// aapt resource value: 0x7f0e03da
			public const int txtAlbum = 2131624922;
			
			// aapt resource value: 0x7f0e03db
			public const int txtAlbumImageDate = 2131624923;
			
			// aapt resource value: 0x7f0e03dc
			public const int txtAlbumImagesCount = 2131624924;
			
			// aapt resource value: 0x7f0e03dd
			public const int txtAppGuideText1 = 2131624925;
			
			// aapt resource value: 0x7f0e03de
			public const int txtCalcMessage = 2131624926;
			
			// aapt resource value: 0x7f0e03df
			public const int txtCopy = 2131624927;
			
			// aapt resource value: 0x7f0e03e0
			public const int txtCreationDate = 2131624928;
			
			// aapt resource value: 0x7f0e03e1
			public const int txtDelAfterImport = 2131624929;
			
			// aapt resource value: 0x7f0e03e2
			public const int txtDelete = 2131624930;
			
			// aapt resource value: 0x7f0e03e3
			public const int txtEmptyNoteType = 2131624931;
			
			// aapt resource value: 0x7f0e03e4
			public const int txtExport = 2131624932;
			
			// aapt resource value: 0x7f0e03e5
			public const int txtImageCount = 2131624933;
			
			// aapt resource value: 0x7f0e03e6
			public const int txtImageName = 2131624934;
			
			// aapt resource value: 0x7f0e03e7
			public const int txtImages = 2131624935;
			
			// aapt resource value: 0x7f0e03e8
			public const int txtIntruderLogDate = 2131624936;
			
			// aapt resource value: 0x7f0e03e9
			public const int txtIntruderLogType = 2131624937;
			
			// aapt resource value: 0x7f0e03ea
			public const int txtMaybeLater = 2131624938;
			
			// aapt resource value: 0x7f0e03eb
			public const int txtMenuTitle = 2131624939;
			
			// aapt resource value: 0x7f0e03ec
			public const int txtMoveCategories = 2131624940;
			
			// aapt resource value: 0x7f0e03ed
			public const int txtMusicName = 2131624941;
			
			// aapt resource value: 0x7f0e03ee
			public const int txtNofImagesSelected = 2131624942;
			
			// aapt resource value: 0x7f0e03ef
			public const int txtNotes = 2131624943;
			
			// aapt resource value: 0x7f0e03f0
			public const int txtNotesAlbumContent = 2131624944;
			
			// aapt resource value: 0x7f0e03f1
			public const int txtNotesAlbumTitle = 2131624945;
			
			// aapt resource value: 0x7f0e03f2
			public const int txtNotesInitials = 2131624946;
			
			// aapt resource value: 0x7f0e03f3
			public const int txtOptionsMenu = 2131624947;
			
			// aapt resource value: 0x7f0e03f4
			public const int txtProgress = 2131624948;
			
			// aapt resource value: 0x7f0e03f5
			public const int txtQueueName = 2131624949;
			
			// aapt resource value: 0x7f0e03f6
			public const int txtSearch = 2131624950;
			
			// aapt resource value: 0x7f0e03f7
			public const int txtSec = 2131624951;
			
			// aapt resource value: 0x7f0e03f8
			public const int txtTitleAlbum = 2131624952;
			
			// aapt resource value: 0x7f0e03f9
			public const int txtUpgradeText = 2131624953;
			
			// aapt resource value: 0x7f0e03fa
			public const int txtUpgradeinApp = 2131624954;
			
			// aapt resource value: 0x7f0e03fb
			public const int txtVersion = 2131624955;
			
			// aapt resource value: 0x7f0e03fc
			public const int txtVideos = 2131624956;
			
			// aapt resource value: 0x7f0e03fd
			public const int txt_10sec = 2131624957;
			
			// aapt resource value: 0x7f0e03fe
			public const int txt_15sec = 2131624958;
			
			// aapt resource value: 0x7f0e03ff
			public const int txt_2sec = 2131624959;
			
			// aapt resource value: 0x7f0e0400
			public const int txt_30sec = 2131624960;
			
			// aapt resource value: 0x7f0e0401
			public const int txt_5sec = 2131624961;
			
			// aapt resource value: 0x7f0e0402
			public const int txt_MsgTitle = 2131624962;
			
			// aapt resource value: 0x7f0e0403
			public const int txt_ZipPassword = 2131624963;
			
			// aapt resource value: 0x7f0e0404
			public const int txt_del_after_import = 2131624964;
			
			// aapt resource value: 0x7f0e0405
			public const int txt_done = 2131624965;
			
			// aapt resource value: 0x7f0e0406
			public const int txt_filename = 2131624966;
			
			// aapt resource value: 0x7f0e0407
			public const int txt_filepath = 2131624967;
			
			// aapt resource value: 0x7f0e0408
			public const int txt_imData = 2131624968;
			
			// aapt resource value: 0x7f0e0409
			public const int txt_imRunningProcess = 2131624969;
			
			// aapt resource value: 0x7f0e040a
			public const int txt_noOfSec = 2131624970;
			
			// aapt resource value: 0x7f0e040b
			public const int txt_saCancel = 2131624971;
			
			// aapt resource value: 0x7f0e040c
			public const int txt_sec = 2131624972;
			
			// aapt resource value: 0x7f0e040d
			public const int txt_stAlertMessage = 2131624973;
			
			// aapt resource value: 0x7f0e040e
			public const int txt_title = 2131624974;
			
			// aapt resource value: 0x7f0e040f
			public const int txtback = 2131624975;
			
			// aapt resource value: 0x7f0e0410
			public const int txtfldName = 2131624976;
			
			// aapt resource value: 0x7f0e0411
			public const int txtheader = 2131624977;
			
			// aapt resource value: 0x7f0e0412
			public const int txtnoathftthanks = 2131624978;
			
			// aapt resource value: 0x7f0e0413
			public const int txtrunning = 2131624979;
			
			// aapt resource value: 0x7f0e0414
			public const int txtseconds = 2131624980;
			
			// aapt resource value: 0x7f0e0415
			public const int videoView1 = 2131624981;
			
			// aapt resource value: 0x7f0e0416
			public const int view_pager = 2131624982;
			
			// aapt resource value: 0x7f0e0417
			public const int yesnoText = 2131624983;
			
			// aapt resource value: 0x7f0e0418
			public const int zipProgressBar = 2131624984;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Integer
		{
			
			// aapt resource value: 0x7f0a0001
			public const int abc_config_activityDefaultDur = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int abc_config_activityShortDur = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int cancel_button_image_alpha = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int config_tooltipAnimTime = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int design_snackbar_text_max_lines = 2131361797;
			
			// aapt resource value: 0x7f0a0000
			public const int google_play_services_version = 2131361792;
			
			// aapt resource value: 0x7f0a0006
			public const int app_bar_elevation_anim_duration = 2131361798;
			
			// aapt resource value: 0x7f0a0007
			public const int bottom_sheet_slide_duration = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int hide_password_duration = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int show_password_duration = 2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int status_bar_notification_info_maxnum = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int column_count = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int photo_grid_records = 2131361804;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
	}
}
#pragma warning restore 1591
