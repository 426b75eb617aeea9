using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace SecureCalcAndroid
{
    public partial class Resource
    {
        
        public partial class Dimension
        {
            
            public const int AlbumCornerRadius = 2131558572;
            
            public const int AlbumElevation = 2131558573;
            
            public const int BottomBarFontSize = 2131558569;
            
            public const int BottomNavigationCenterIconSize = 2131558565;
            
            public const int BottomNavigationIconSize = 2131558566;
            
            public const int ChooseOptionFontSize = 2131558576;
            
            public const int CustomImgSize = 2131558559;
            
            public const int FirstInstructionFontSize = 2131558568;
            
            public const int InstructionFontSize = 2131558563;
            
            public const int InstructionLayoutSize = 2131558564;
            
            public const int InstructionTitleFontSize = 2131558567;
            
            public const int ListAlbumIconSize = 2131558575;
            
            public const int ListIconSize = 2131558574;
            
            public const int ListViewImageDateFont = 2131558571;
            
            public const int ListViewImageNameFont = 2131558570;
            
            public const int NotesAlbumHeight = 2131558577;
            
            public const int _100sdp = 2131559181;
            
            public const int _101sdp = 2131559182;
            
            public const int _102sdp = 2131559183;
            
            public const int _103sdp = 2131559184;
            
            public const int _104sdp = 2131559185;
            
            public const int _105sdp = 2131559186;
            
            public const int _106sdp = 2131559187;
            
            public const int _107sdp = 2131559188;
            
            public const int _108sdp = 2131559189;
            
            public const int _109sdp = 2131559190;
            
            public const int _10sdp = 2131559091;
            
            public const int _110sdp = 2131559191;
            
            public const int _111sdp = 2131559192;
            
            public const int _112sdp = 2131559193;
            
            public const int _113sdp = 2131559194;
            
            public const int _114sdp = 2131559195;
            
            public const int _115sdp = 2131559196;
            
            public const int _116sdp = 2131559197;
            
            public const int _117sdp = 2131559198;
            
            public const int _118sdp = 2131559199;
            
            public const int _119sdp = 2131559200;
            
            public const int _11sdp = 2131559092;
            
            public const int _120sdp = 2131559201;
            
            public const int _121sdp = 2131559202;
            
            public const int _122sdp = 2131559203;
            
            public const int _123sdp = 2131559204;
            
            public const int _124sdp = 2131559205;
            
            public const int _125sdp = 2131559206;
            
            public const int _126sdp = 2131559207;
            
            public const int _127sdp = 2131559208;
            
            public const int _128sdp = 2131559209;
            
            public const int _129sdp = 2131559210;
            
            public const int _12sdp = 2131559093;
            
            public const int _130sdp = 2131559211;
            
            public const int _131sdp = 2131559212;
            
            public const int _132sdp = 2131559213;
            
            public const int _133sdp = 2131559214;
            
            public const int _134sdp = 2131559215;
            
            public const int _135sdp = 2131559216;
            
            public const int _136sdp = 2131559217;
            
            public const int _137sdp = 2131559218;
            
            public const int _138sdp = 2131559219;
            
            public const int _139sdp = 2131559220;
            
            public const int _13sdp = 2131559094;
            
            public const int _140sdp = 2131559221;
            
            public const int _141sdp = 2131559222;
            
            public const int _142sdp = 2131559223;
            
            public const int _143sdp = 2131559224;
            
            public const int _144sdp = 2131559225;
            
            public const int _145sdp = 2131559226;
            
            public const int _146sdp = 2131559227;
            
            public const int _147sdp = 2131559228;
            
            public const int _148sdp = 2131559229;
            
            public const int _149sdp = 2131559230;
            
            public const int _14sdp = 2131559095;
            
            public const int _150sdp = 2131559231;
            
            public const int _151sdp = 2131559232;
            
            public const int _152sdp = 2131559233;
            
            public const int _153sdp = 2131559234;
            
            public const int _154sdp = 2131559235;
            
            public const int _155sdp = 2131559236;
            
            public const int _156sdp = 2131559237;
            
            public const int _157sdp = 2131559238;
            
            public const int _158sdp = 2131559239;
            
            public const int _159sdp = 2131559240;
            
            public const int _15sdp = 2131559096;
            
            public const int _160sdp = 2131559241;
            
            public const int _161sdp = 2131559242;
            
            public const int _162sdp = 2131559243;
            
            public const int _163sdp = 2131559244;
            
            public const int _164sdp = 2131559245;
            
            public const int _165sdp = 2131559246;
            
            public const int _166sdp = 2131559247;
            
            public const int _167sdp = 2131559248;
            
            public const int _168sdp = 2131559249;
            
            public const int _169sdp = 2131559250;
            
            public const int _16sdp = 2131559097;
            
            public const int _170sdp = 2131559251;
            
            public const int _171sdp = 2131559252;
            
            public const int _172sdp = 2131559253;
            
            public const int _173sdp = 2131559254;
            
            public const int _174sdp = 2131559255;
            
            public const int _175sdp = 2131559256;
            
            public const int _176sdp = 2131559257;
            
            public const int _177sdp = 2131559258;
            
            public const int _178sdp = 2131559259;
            
            public const int _179sdp = 2131559260;
            
            public const int _17sdp = 2131559098;
            
            public const int _180sdp = 2131559261;
            
            public const int _181sdp = 2131559262;
            
            public const int _182sdp = 2131559263;
            
            public const int _183sdp = 2131559264;
            
            public const int _184sdp = 2131559265;
            
            public const int _185sdp = 2131559266;
            
            public const int _186sdp = 2131559267;
            
            public const int _187sdp = 2131559268;
            
            public const int _188sdp = 2131559269;
            
            public const int _189sdp = 2131559270;
            
            public const int _18sdp = 2131559099;
            
            public const int _190sdp = 2131559271;
            
            public const int _191sdp = 2131559272;
            
            public const int _192sdp = 2131559273;
            
            public const int _193sdp = 2131559274;
            
            public const int _194sdp = 2131559275;
            
            public const int _195sdp = 2131559276;
            
            public const int _196sdp = 2131559277;
            
            public const int _197sdp = 2131559278;
            
            public const int _198sdp = 2131559279;
            
            public const int _199sdp = 2131559280;
            
            public const int _19sdp = 2131559100;
            
            public const int _1sdp = 2131559082;
            
            public const int _200sdp = 2131559281;
            
            public const int _201sdp = 2131559282;
            
            public const int _202sdp = 2131559283;
            
            public const int _203sdp = 2131559284;
            
            public const int _204sdp = 2131559285;
            
            public const int _205sdp = 2131559286;
            
            public const int _206sdp = 2131559287;
            
            public const int _207sdp = 2131559288;
            
            public const int _208sdp = 2131559289;
            
            public const int _209sdp = 2131559290;
            
            public const int _20sdp = 2131559101;
            
            public const int _210sdp = 2131559291;
            
            public const int _211sdp = 2131559292;
            
            public const int _212sdp = 2131559293;
            
            public const int _213sdp = 2131559294;
            
            public const int _214sdp = 2131559295;
            
            public const int _215sdp = 2131559296;
            
            public const int _216sdp = 2131559297;
            
            public const int _217sdp = 2131559298;
            
            public const int _218sdp = 2131559299;
            
            public const int _219sdp = 2131559300;
            
            public const int _21sdp = 2131559102;
            
            public const int _220sdp = 2131559301;
            
            public const int _221sdp = 2131559302;
            
            public const int _222sdp = 2131559303;
            
            public const int _223sdp = 2131559304;
            
            public const int _224sdp = 2131559305;
            
            public const int _225sdp = 2131559306;
            
            public const int _226sdp = 2131559307;
            
            public const int _227sdp = 2131559308;
            
            public const int _228sdp = 2131559309;
            
            public const int _229sdp = 2131559310;
            
            public const int _22sdp = 2131559103;
            
            public const int _230sdp = 2131559311;
            
            public const int _231sdp = 2131559312;
            
            public const int _232sdp = 2131559313;
            
            public const int _233sdp = 2131559314;
            
            public const int _234sdp = 2131559315;
            
            public const int _235sdp = 2131559316;
            
            public const int _236sdp = 2131559317;
            
            public const int _237sdp = 2131559318;
            
            public const int _238sdp = 2131559319;
            
            public const int _239sdp = 2131559320;
            
            public const int _23sdp = 2131559104;
            
            public const int _240sdp = 2131559321;
            
            public const int _241sdp = 2131559322;
            
            public const int _242sdp = 2131559323;
            
            public const int _243sdp = 2131559324;
            
            public const int _244sdp = 2131559325;
            
            public const int _245sdp = 2131559326;
            
            public const int _246sdp = 2131559327;
            
            public const int _247sdp = 2131559328;
            
            public const int _248sdp = 2131559329;
            
            public const int _249sdp = 2131559330;
            
            public const int _24sdp = 2131559105;
            
            public const int _250sdp = 2131559331;
            
            public const int _251sdp = 2131559332;
            
            public const int _252sdp = 2131559333;
            
            public const int _253sdp = 2131559334;
            
            public const int _254sdp = 2131559335;
            
            public const int _255sdp = 2131559336;
            
            public const int _256sdp = 2131559337;
            
            public const int _257sdp = 2131559338;
            
            public const int _258sdp = 2131559339;
            
            public const int _259sdp = 2131559340;
            
            public const int _25sdp = 2131559106;
            
            public const int _260sdp = 2131559341;
            
            public const int _261sdp = 2131559342;
            
            public const int _262sdp = 2131559343;
            
            public const int _263sdp = 2131559344;
            
            public const int _264sdp = 2131559345;
            
            public const int _265sdp = 2131559346;
            
            public const int _266sdp = 2131559347;
            
            public const int _267sdp = 2131559348;
            
            public const int _268sdp = 2131559349;
            
            public const int _269sdp = 2131559350;
            
            public const int _26sdp = 2131559107;
            
            public const int _270sdp = 2131559351;
            
            public const int _271sdp = 2131559352;
            
            public const int _272sdp = 2131559353;
            
            public const int _273sdp = 2131559354;
            
            public const int _274sdp = 2131559355;
            
            public const int _275sdp = 2131559356;
            
            public const int _276sdp = 2131559357;
            
            public const int _277sdp = 2131559358;
            
            public const int _278sdp = 2131559359;
            
            public const int _279sdp = 2131559360;
            
            public const int _27sdp = 2131559108;
            
            public const int _280sdp = 2131559361;
            
            public const int _281sdp = 2131559362;
            
            public const int _282sdp = 2131559363;
            
            public const int _283sdp = 2131559364;
            
            public const int _284sdp = 2131559365;
            
            public const int _285sdp = 2131559366;
            
            public const int _286sdp = 2131559367;
            
            public const int _287sdp = 2131559368;
            
            public const int _288sdp = 2131559369;
            
            public const int _289sdp = 2131559370;
            
            public const int _28sdp = 2131559109;
            
            public const int _290sdp = 2131559371;
            
            public const int _291sdp = 2131559372;
            
            public const int _292sdp = 2131559373;
            
            public const int _293sdp = 2131559374;
            
            public const int _294sdp = 2131559375;
            
            public const int _295sdp = 2131559376;
            
            public const int _296sdp = 2131559377;
            
            public const int _297sdp = 2131559378;
            
            public const int _298sdp = 2131559379;
            
            public const int _299sdp = 2131559380;
            
            public const int _29sdp = 2131559110;
            
            public const int _2sdp = 2131559083;
            
            public const int _300sdp = 2131559381;
            
            public const int _301sdp = 2131559848;
            
            public const int _302sdp = 2131559849;
            
            public const int _303sdp = 2131559850;
            
            public const int _304sdp = 2131559851;
            
            public const int _305sdp = 2131559852;
            
            public const int _306sdp = 2131559853;
            
            public const int _307sdp = 2131559854;
            
            public const int _308sdp = 2131559855;
            
            public const int _309sdp = 2131559856;
            
            public const int _30sdp = 2131559111;
            
            public const int _310sdp = 2131559857;
            
            public const int _311sdp = 2131559858;
            
            public const int _312sdp = 2131559859;
            
            public const int _313sdp = 2131559860;
            
            public const int _314sdp = 2131559861;
            
            public const int _315sdp = 2131559862;
            
            public const int _316sdp = 2131559863;
            
            public const int _317sdp = 2131559864;
            
            public const int _318sdp = 2131559865;
            
            public const int _319sdp = 2131559866;
            
            public const int _31sdp = 2131559112;
            
            public const int _320sdp = 2131559867;
            
            public const int _321sdp = 2131559868;
            
            public const int _322sdp = 2131559869;
            
            public const int _323sdp = 2131559870;
            
            public const int _324sdp = 2131559871;
            
            public const int _325sdp = 2131559872;
            
            public const int _326sdp = 2131559873;
            
            public const int _327sdp = 2131559874;
            
            public const int _328sdp = 2131559875;
            
            public const int _329sdp = 2131559876;
            
            public const int _32sdp = 2131559113;
            
            public const int _330sdp = 2131559877;
            
            public const int _331sdp = 2131559878;
            
            public const int _332sdp = 2131559879;
            
            public const int _333sdp = 2131559880;
            
            public const int _334sdp = 2131559881;
            
            public const int _335sdp = 2131559882;
            
            public const int _336sdp = 2131559883;
            
            public const int _337sdp = 2131559884;
            
            public const int _338sdp = 2131559885;
            
            public const int _339sdp = 2131559886;
            
            public const int _33sdp = 2131559114;
            
            public const int _340sdp = 2131559887;
            
            public const int _341sdp = 2131559888;
            
            public const int _342sdp = 2131559889;
            
            public const int _343sdp = 2131559890;
            
            public const int _344sdp = 2131559891;
            
            public const int _345sdp = 2131559892;
            
            public const int _346sdp = 2131559893;
            
            public const int _347sdp = 2131559894;
            
            public const int _348sdp = 2131559895;
            
            public const int _349sdp = 2131559896;
            
            public const int _34sdp = 2131559115;
            
            public const int _350sdp = 2131559897;
            
            public const int _351sdp = 2131559898;
            
            public const int _352sdp = 2131559899;
            
            public const int _353sdp = 2131559900;
            
            public const int _354sdp = 2131559901;
            
            public const int _355sdp = 2131559902;
            
            public const int _356sdp = 2131559903;
            
            public const int _357sdp = 2131559904;
            
            public const int _358sdp = 2131559905;
            
            public const int _359sdp = 2131559906;
            
            public const int _35sdp = 2131559116;
            
            public const int _360sdp = 2131559907;
            
            public const int _361sdp = 2131559908;
            
            public const int _362sdp = 2131559909;
            
            public const int _363sdp = 2131559910;
            
            public const int _364sdp = 2131559911;
            
            public const int _365sdp = 2131559912;
            
            public const int _366sdp = 2131559913;
            
            public const int _367sdp = 2131559914;
            
            public const int _368sdp = 2131559915;
            
            public const int _369sdp = 2131559916;
            
            public const int _36sdp = 2131559117;
            
            public const int _370sdp = 2131559917;
            
            public const int _371sdp = 2131559918;
            
            public const int _372sdp = 2131559919;
            
            public const int _373sdp = 2131559920;
            
            public const int _374sdp = 2131559921;
            
            public const int _375sdp = 2131559922;
            
            public const int _376sdp = 2131559923;
            
            public const int _377sdp = 2131559924;
            
            public const int _378sdp = 2131559925;
            
            public const int _379sdp = 2131559926;
            
            public const int _37sdp = 2131559118;
            
            public const int _380sdp = 2131559927;
            
            public const int _381sdp = 2131559928;
            
            public const int _382sdp = 2131559929;
            
            public const int _383sdp = 2131559930;
            
            public const int _384sdp = 2131559931;
            
            public const int _385sdp = 2131559932;
            
            public const int _386sdp = 2131559933;
            
            public const int _387sdp = 2131559934;
            
            public const int _388sdp = 2131559935;
            
            public const int _389sdp = 2131559936;
            
            public const int _38sdp = 2131559119;
            
            public const int _390sdp = 2131559937;
            
            public const int _391sdp = 2131559938;
            
            public const int _392sdp = 2131559939;
            
            public const int _393sdp = 2131559940;
            
            public const int _394sdp = 2131559941;
            
            public const int _395sdp = 2131559942;
            
            public const int _396sdp = 2131559943;
            
            public const int _397sdp = 2131559944;
            
            public const int _398sdp = 2131559945;
            
            public const int _399sdp = 2131559946;
            
            public const int _39sdp = 2131559120;
            
            public const int _3sdp = 2131559084;
            
            public const int _400sdp = 2131559947;
            
            public const int _401sdp = 2131559948;
            
            public const int _402sdp = 2131559949;
            
            public const int _403sdp = 2131559950;
            
            public const int _404sdp = 2131559951;
            
            public const int _405sdp = 2131559952;
            
            public const int _406sdp = 2131559953;
            
            public const int _407sdp = 2131559954;
            
            public const int _408sdp = 2131559955;
            
            public const int _409sdp = 2131559956;
            
            public const int _40sdp = 2131559121;
            
            public const int _410sdp = 2131559957;
            
            public const int _411sdp = 2131559958;
            
            public const int _412sdp = 2131559959;
            
            public const int _413sdp = 2131559960;
            
            public const int _414sdp = 2131559961;
            
            public const int _415sdp = 2131559962;
            
            public const int _416sdp = 2131559963;
            
            public const int _417sdp = 2131559964;
            
            public const int _418sdp = 2131559965;
            
            public const int _419sdp = 2131559966;
            
            public const int _41sdp = 2131559122;
            
            public const int _420sdp = 2131559967;
            
            public const int _421sdp = 2131559968;
            
            public const int _422sdp = 2131559969;
            
            public const int _423sdp = 2131559970;
            
            public const int _424sdp = 2131559971;
            
            public const int _425sdp = 2131559972;
            
            public const int _426sdp = 2131559973;
            
            public const int _427sdp = 2131559974;
            
            public const int _428sdp = 2131559975;
            
            public const int _429sdp = 2131559976;
            
            public const int _42sdp = 2131559123;
            
            public const int _430sdp = 2131559977;
            
            public const int _431sdp = 2131559978;
            
            public const int _432sdp = 2131559979;
            
            public const int _433sdp = 2131559980;
            
            public const int _434sdp = 2131559981;
            
            public const int _435sdp = 2131559982;
            
            public const int _436sdp = 2131559983;
            
            public const int _437sdp = 2131559984;
            
            public const int _438sdp = 2131559985;
            
            public const int _439sdp = 2131559986;
            
            public const int _43sdp = 2131559124;
            
            public const int _440sdp = 2131559987;
            
            public const int _441sdp = 2131559988;
            
            public const int _442sdp = 2131559989;
            
            public const int _443sdp = 2131559990;
            
            public const int _444sdp = 2131559991;
            
            public const int _445sdp = 2131559992;
            
            public const int _446sdp = 2131559993;
            
            public const int _447sdp = 2131559994;
            
            public const int _448sdp = 2131559995;
            
            public const int _449sdp = 2131559996;
            
            public const int _44sdp = 2131559125;
            
            public const int _450sdp = 2131559997;
            
            public const int _451sdp = 2131559998;
            
            public const int _452sdp = 2131559999;
            
            public const int _453sdp = 2131560000;
            
            public const int _454sdp = 2131560001;
            
            public const int _455sdp = 2131560002;
            
            public const int _456sdp = 2131560003;
            
            public const int _457sdp = 2131560004;
            
            public const int _458sdp = 2131560005;
            
            public const int _459sdp = 2131560006;
            
            public const int _45sdp = 2131559126;
            
            public const int _460sdp = 2131560007;
            
            public const int _461sdp = 2131560008;
            
            public const int _462sdp = 2131560009;
            
            public const int _463sdp = 2131560010;
            
            public const int _464sdp = 2131560011;
            
            public const int _465sdp = 2131560012;
            
            public const int _466sdp = 2131560013;
            
            public const int _467sdp = 2131560014;
            
            public const int _468sdp = 2131560015;
            
            public const int _469sdp = 2131560016;
            
            public const int _46sdp = 2131559127;
            
            public const int _470sdp = 2131560017;
            
            public const int _471sdp = 2131560018;
            
            public const int _472sdp = 2131560019;
            
            public const int _473sdp = 2131560020;
            
            public const int _474sdp = 2131560021;
            
            public const int _475sdp = 2131560022;
            
            public const int _476sdp = 2131560023;
            
            public const int _477sdp = 2131560024;
            
            public const int _478sdp = 2131560025;
            
            public const int _479sdp = 2131560026;
            
            public const int _47sdp = 2131559128;
            
            public const int _480sdp = 2131560027;
            
            public const int _481sdp = 2131560028;
            
            public const int _482sdp = 2131560029;
            
            public const int _483sdp = 2131560030;
            
            public const int _484sdp = 2131560031;
            
            public const int _485sdp = 2131560032;
            
            public const int _486sdp = 2131560033;
            
            public const int _487sdp = 2131560034;
            
            public const int _488sdp = 2131560035;
            
            public const int _489sdp = 2131560036;
            
            public const int _48sdp = 2131559129;
            
            public const int _490sdp = 2131560037;
            
            public const int _491sdp = 2131560038;
            
            public const int _492sdp = 2131560039;
            
            public const int _493sdp = 2131560040;
            
            public const int _494sdp = 2131560041;
            
            public const int _495sdp = 2131560042;
            
            public const int _496sdp = 2131560043;
            
            public const int _497sdp = 2131560044;
            
            public const int _498sdp = 2131560045;
            
            public const int _499sdp = 2131560046;
            
            public const int _49sdp = 2131559130;
            
            public const int _4sdp = 2131559085;
            
            public const int _500sdp = 2131560047;
            
            public const int _501sdp = 2131560048;
            
            public const int _502sdp = 2131560049;
            
            public const int _503sdp = 2131560050;
            
            public const int _504sdp = 2131560051;
            
            public const int _505sdp = 2131560052;
            
            public const int _506sdp = 2131560053;
            
            public const int _507sdp = 2131560054;
            
            public const int _508sdp = 2131560055;
            
            public const int _509sdp = 2131560056;
            
            public const int _50sdp = 2131559131;
            
            public const int _510sdp = 2131560057;
            
            public const int _511sdp = 2131560058;
            
            public const int _512sdp = 2131560059;
            
            public const int _513sdp = 2131560060;
            
            public const int _514sdp = 2131560061;
            
            public const int _515sdp = 2131560062;
            
            public const int _516sdp = 2131560063;
            
            public const int _517sdp = 2131560064;
            
            public const int _518sdp = 2131560065;
            
            public const int _519sdp = 2131560066;
            
            public const int _51sdp = 2131559132;
            
            public const int _520sdp = 2131560067;
            
            public const int _521sdp = 2131560068;
            
            public const int _522sdp = 2131560069;
            
            public const int _523sdp = 2131560070;
            
            public const int _524sdp = 2131560071;
            
            public const int _525sdp = 2131560072;
            
            public const int _526sdp = 2131560073;
            
            public const int _527sdp = 2131560074;
            
            public const int _528sdp = 2131560075;
            
            public const int _529sdp = 2131560076;
            
            public const int _52sdp = 2131559133;
            
            public const int _530sdp = 2131560077;
            
            public const int _531sdp = 2131560078;
            
            public const int _532sdp = 2131560079;
            
            public const int _533sdp = 2131560080;
            
            public const int _534sdp = 2131560081;
            
            public const int _535sdp = 2131560082;
            
            public const int _536sdp = 2131560083;
            
            public const int _537sdp = 2131560084;
            
            public const int _538sdp = 2131560085;
            
            public const int _539sdp = 2131560086;
            
            public const int _53sdp = 2131559134;
            
            public const int _540sdp = 2131560087;
            
            public const int _541sdp = 2131560088;
            
            public const int _542sdp = 2131560089;
            
            public const int _543sdp = 2131560090;
            
            public const int _544sdp = 2131560091;
            
            public const int _545sdp = 2131560092;
            
            public const int _546sdp = 2131560093;
            
            public const int _547sdp = 2131560094;
            
            public const int _548sdp = 2131560095;
            
            public const int _549sdp = 2131560096;
            
            public const int _54sdp = 2131559135;
            
            public const int _550sdp = 2131560097;
            
            public const int _551sdp = 2131560098;
            
            public const int _552sdp = 2131560099;
            
            public const int _553sdp = 2131560100;
            
            public const int _554sdp = 2131560101;
            
            public const int _555sdp = 2131560102;
            
            public const int _556sdp = 2131560103;
            
            public const int _557sdp = 2131560104;
            
            public const int _558sdp = 2131560105;
            
            public const int _559sdp = 2131560106;
            
            public const int _55sdp = 2131559136;
            
            public const int _560sdp = 2131560107;
            
            public const int _561sdp = 2131560108;
            
            public const int _562sdp = 2131560109;
            
            public const int _563sdp = 2131560110;
            
            public const int _564sdp = 2131560111;
            
            public const int _565sdp = 2131560112;
            
            public const int _566sdp = 2131560113;
            
            public const int _567sdp = 2131560114;
            
            public const int _568sdp = 2131560115;
            
            public const int _569sdp = 2131560116;
            
            public const int _56sdp = 2131559137;
            
            public const int _570sdp = 2131560117;
            
            public const int _571sdp = 2131560118;
            
            public const int _572sdp = 2131560119;
            
            public const int _573sdp = 2131560120;
            
            public const int _574sdp = 2131560121;
            
            public const int _575sdp = 2131560122;
            
            public const int _576sdp = 2131560123;
            
            public const int _577sdp = 2131560124;
            
            public const int _578sdp = 2131560125;
            
            public const int _579sdp = 2131560126;
            
            public const int _57sdp = 2131559138;
            
            public const int _580sdp = 2131560127;
            
            public const int _581sdp = 2131560128;
            
            public const int _582sdp = 2131560129;
            
            public const int _583sdp = 2131560130;
            
            public const int _584sdp = 2131560131;
            
            public const int _585sdp = 2131560132;
            
            public const int _586sdp = 2131560133;
            
            public const int _587sdp = 2131560134;
            
            public const int _588sdp = 2131560135;
            
            public const int _589sdp = 2131560136;
            
            public const int _58sdp = 2131559139;
            
            public const int _590sdp = 2131560137;
            
            public const int _591sdp = 2131560138;
            
            public const int _592sdp = 2131560139;
            
            public const int _593sdp = 2131560140;
            
            public const int _594sdp = 2131560141;
            
            public const int _595sdp = 2131560142;
            
            public const int _596sdp = 2131560143;
            
            public const int _597sdp = 2131560144;
            
            public const int _598sdp = 2131560145;
            
            public const int _599sdp = 2131560146;
            
            public const int _59sdp = 2131559140;
            
            public const int _5sdp = 2131559086;
            
            public const int _600sdp = 2131560147;
            
            public const int _60sdp = 2131559141;
            
            public const int _61sdp = 2131559142;
            
            public const int _62sdp = 2131559143;
            
            public const int _63sdp = 2131559144;
            
            public const int _64sdp = 2131559145;
            
            public const int _65sdp = 2131559146;
            
            public const int _66sdp = 2131559147;
            
            public const int _67sdp = 2131559148;
            
            public const int _68sdp = 2131559149;
            
            public const int _69sdp = 2131559150;
            
            public const int _6sdp = 2131559087;
            
            public const int _70sdp = 2131559151;
            
            public const int _71sdp = 2131559152;
            
            public const int _72sdp = 2131559153;
            
            public const int _73sdp = 2131559154;
            
            public const int _74sdp = 2131559155;
            
            public const int _75sdp = 2131559156;
            
            public const int _76sdp = 2131559157;
            
            public const int _77sdp = 2131559158;
            
            public const int _78sdp = 2131559159;
            
            public const int _79sdp = 2131559160;
            
            public const int _7sdp = 2131559088;
            
            public const int _80sdp = 2131559161;
            
            public const int _81sdp = 2131559162;
            
            public const int _82sdp = 2131559163;
            
            public const int _83sdp = 2131559164;
            
            public const int _84sdp = 2131559165;
            
            public const int _85sdp = 2131559166;
            
            public const int _86sdp = 2131559167;
            
            public const int _87sdp = 2131559168;
            
            public const int _88sdp = 2131559169;
            
            public const int _89sdp = 2131559170;
            
            public const int _8sdp = 2131559089;
            
            public const int _90sdp = 2131559171;
            
            public const int _91sdp = 2131559172;
            
            public const int _92sdp = 2131559173;
            
            public const int _93sdp = 2131559174;
            
            public const int _94sdp = 2131559175;
            
            public const int _95sdp = 2131559176;
            
            public const int _96sdp = 2131559177;
            
            public const int _97sdp = 2131559178;
            
            public const int _98sdp = 2131559179;
            
            public const int _99sdp = 2131559180;
            
            public const int _9sdp = 2131559090;
            
            public const int _fourty0sdp = 2131559796;
            
            public const int _fourty10sdp = 2131559806;
            
            public const int _fourty11sdp = 2131559807;
            
            public const int _fourty12sdp = 2131559808;
            
            public const int _fourty13sdp = 2131559809;
            
            public const int _fourty14sdp = 2131559810;
            
            public const int _fourty15sdp = 2131559811;
            
            public const int _fourty16sdp = 2131559812;
            
            public const int _fourty17sdp = 2131559813;
            
            public const int _fourty18sdp = 2131559814;
            
            public const int _fourty19sdp = 2131559815;
            
            public const int _fourty1sdp = 2131559797;
            
            public const int _fourty20sdp = 2131559816;
            
            public const int _fourty21sdp = 2131559817;
            
            public const int _fourty22sdp = 2131559818;
            
            public const int _fourty23sdp = 2131559819;
            
            public const int _fourty24sdp = 2131559820;
            
            public const int _fourty25sdp = 2131559821;
            
            public const int _fourty26sdp = 2131559822;
            
            public const int _fourty27sdp = 2131559823;
            
            public const int _fourty28sdp = 2131559824;
            
            public const int _fourty29sdp = 2131559825;
            
            public const int _fourty2sdp = 2131559798;
            
            public const int _fourty30sdp = 2131559826;
            
            public const int _fourty31sdp = 2131559827;
            
            public const int _fourty32sdp = 2131559828;
            
            public const int _fourty33sdp = 2131559829;
            
            public const int _fourty34sdp = 2131559830;
            
            public const int _fourty35sdp = 2131559831;
            
            public const int _fourty36sdp = 2131559832;
            
            public const int _fourty37sdp = 2131559833;
            
            public const int _fourty38sdp = 2131559834;
            
            public const int _fourty39sdp = 2131559835;
            
            public const int _fourty3sdp = 2131559799;
            
            public const int _fourty4sdp = 2131559800;
            
            public const int _fourty5sdp = 2131559801;
            
            public const int _fourty6sdp = 2131559802;
            
            public const int _fourty7sdp = 2131559803;
            
            public const int _fourty8sdp = 2131559804;
            
            public const int _fourty9sdp = 2131559805;
            
            public const int _minus100sdp = 2131559481;
            
            public const int _minus101sdp = 2131559482;
            
            public const int _minus102sdp = 2131559483;
            
            public const int _minus103sdp = 2131559484;
            
            public const int _minus104sdp = 2131559485;
            
            public const int _minus105sdp = 2131559486;
            
            public const int _minus106sdp = 2131559487;
            
            public const int _minus107sdp = 2131559488;
            
            public const int _minus108sdp = 2131559489;
            
            public const int _minus109sdp = 2131559490;
            
            public const int _minus10sdp = 2131559391;
            
            public const int _minus110sdp = 2131559491;
            
            public const int _minus111sdp = 2131559492;
            
            public const int _minus112sdp = 2131559493;
            
            public const int _minus113sdp = 2131559494;
            
            public const int _minus114sdp = 2131559495;
            
            public const int _minus115sdp = 2131559496;
            
            public const int _minus116sdp = 2131559497;
            
            public const int _minus117sdp = 2131559498;
            
            public const int _minus118sdp = 2131559499;
            
            public const int _minus119sdp = 2131559500;
            
            public const int _minus11sdp = 2131559392;
            
            public const int _minus120sdp = 2131559501;
            
            public const int _minus121sdp = 2131559502;
            
            public const int _minus122sdp = 2131559503;
            
            public const int _minus123sdp = 2131559504;
            
            public const int _minus124sdp = 2131559505;
            
            public const int _minus125sdp = 2131559506;
            
            public const int _minus126sdp = 2131559507;
            
            public const int _minus127sdp = 2131559508;
            
            public const int _minus128sdp = 2131559509;
            
            public const int _minus129sdp = 2131559510;
            
            public const int _minus12sdp = 2131559393;
            
            public const int _minus130sdp = 2131559511;
            
            public const int _minus131sdp = 2131559512;
            
            public const int _minus132sdp = 2131559513;
            
            public const int _minus133sdp = 2131559514;
            
            public const int _minus134sdp = 2131559515;
            
            public const int _minus135sdp = 2131559516;
            
            public const int _minus136sdp = 2131559517;
            
            public const int _minus137sdp = 2131559518;
            
            public const int _minus138sdp = 2131559519;
            
            public const int _minus139sdp = 2131559520;
            
            public const int _minus13sdp = 2131559394;
            
            public const int _minus140sdp = 2131559521;
            
            public const int _minus141sdp = 2131559522;
            
            public const int _minus142sdp = 2131559523;
            
            public const int _minus143sdp = 2131559524;
            
            public const int _minus144sdp = 2131559525;
            
            public const int _minus145sdp = 2131559526;
            
            public const int _minus146sdp = 2131559527;
            
            public const int _minus147sdp = 2131559528;
            
            public const int _minus148sdp = 2131559529;
            
            public const int _minus149sdp = 2131559530;
            
            public const int _minus14sdp = 2131559395;
            
            public const int _minus150sdp = 2131559531;
            
            public const int _minus151sdp = 2131559532;
            
            public const int _minus152sdp = 2131559533;
            
            public const int _minus153sdp = 2131559534;
            
            public const int _minus154sdp = 2131559535;
            
            public const int _minus155sdp = 2131559536;
            
            public const int _minus156sdp = 2131559537;
            
            public const int _minus157sdp = 2131559538;
            
            public const int _minus158sdp = 2131559539;
            
            public const int _minus159sdp = 2131559540;
            
            public const int _minus15sdp = 2131559396;
            
            public const int _minus160sdp = 2131559541;
            
            public const int _minus161sdp = 2131559542;
            
            public const int _minus162sdp = 2131559543;
            
            public const int _minus163sdp = 2131559544;
            
            public const int _minus164sdp = 2131559545;
            
            public const int _minus165sdp = 2131559546;
            
            public const int _minus166sdp = 2131559547;
            
            public const int _minus167sdp = 2131559548;
            
            public const int _minus168sdp = 2131559549;
            
            public const int _minus169sdp = 2131559550;
            
            public const int _minus16sdp = 2131559397;
            
            public const int _minus170sdp = 2131559551;
            
            public const int _minus171sdp = 2131559552;
            
            public const int _minus172sdp = 2131559553;
            
            public const int _minus173sdp = 2131559554;
            
            public const int _minus174sdp = 2131559555;
            
            public const int _minus175sdp = 2131559556;
            
            public const int _minus176sdp = 2131559557;
            
            public const int _minus177sdp = 2131559558;
            
            public const int _minus178sdp = 2131559559;
            
            public const int _minus179sdp = 2131559560;
            
            public const int _minus17sdp = 2131559398;
            
            public const int _minus180sdp = 2131559561;
            
            public const int _minus181sdp = 2131559562;
            
            public const int _minus182sdp = 2131559563;
            
            public const int _minus183sdp = 2131559564;
            
            public const int _minus184sdp = 2131559565;
            
            public const int _minus185sdp = 2131559566;
            
            public const int _minus186sdp = 2131559567;
            
            public const int _minus187sdp = 2131559568;
            
            public const int _minus188sdp = 2131559569;
            
            public const int _minus189sdp = 2131559570;
            
            public const int _minus18sdp = 2131559399;
            
            public const int _minus190sdp = 2131559571;
            
            public const int _minus191sdp = 2131559572;
            
            public const int _minus192sdp = 2131559573;
            
            public const int _minus193sdp = 2131559574;
            
            public const int _minus194sdp = 2131559575;
            
            public const int _minus195sdp = 2131559576;
            
            public const int _minus196sdp = 2131559577;
            
            public const int _minus197sdp = 2131559578;
            
            public const int _minus198sdp = 2131559579;
            
            public const int _minus199sdp = 2131559580;
            
            public const int _minus19sdp = 2131559400;
            
            public const int _minus1sdp = 2131559382;
            
            public const int _minus200sdp = 2131559581;
            
            public const int _minus201sdp = 2131559582;
            
            public const int _minus202sdp = 2131559583;
            
            public const int _minus203sdp = 2131559584;
            
            public const int _minus204sdp = 2131559585;
            
            public const int _minus205sdp = 2131559586;
            
            public const int _minus206sdp = 2131559587;
            
            public const int _minus207sdp = 2131559588;
            
            public const int _minus208sdp = 2131559589;
            
            public const int _minus209sdp = 2131559590;
            
            public const int _minus20sdp = 2131559401;
            
            public const int _minus210sdp = 2131559591;
            
            public const int _minus211sdp = 2131559592;
            
            public const int _minus212sdp = 2131559593;
            
            public const int _minus213sdp = 2131559594;
            
            public const int _minus214sdp = 2131559595;
            
            public const int _minus215sdp = 2131559596;
            
            public const int _minus216sdp = 2131559597;
            
            public const int _minus217sdp = 2131559598;
            
            public const int _minus218sdp = 2131559599;
            
            public const int _minus219sdp = 2131559600;
            
            public const int _minus21sdp = 2131559402;
            
            public const int _minus220sdp = 2131559601;
            
            public const int _minus221sdp = 2131559602;
            
            public const int _minus222sdp = 2131559603;
            
            public const int _minus223sdp = 2131559604;
            
            public const int _minus224sdp = 2131559605;
            
            public const int _minus225sdp = 2131559606;
            
            public const int _minus226sdp = 2131559607;
            
            public const int _minus227sdp = 2131559608;
            
            public const int _minus228sdp = 2131559609;
            
            public const int _minus229sdp = 2131559610;
            
            public const int _minus22sdp = 2131559403;
            
            public const int _minus230sdp = 2131559611;
            
            public const int _minus231sdp = 2131559612;
            
            public const int _minus232sdp = 2131559613;
            
            public const int _minus233sdp = 2131559614;
            
            public const int _minus234sdp = 2131559615;
            
            public const int _minus235sdp = 2131559616;
            
            public const int _minus236sdp = 2131559617;
            
            public const int _minus237sdp = 2131559618;
            
            public const int _minus238sdp = 2131559619;
            
            public const int _minus239sdp = 2131559620;
            
            public const int _minus23sdp = 2131559404;
            
            public const int _minus240sdp = 2131559621;
            
            public const int _minus241sdp = 2131559622;
            
            public const int _minus242sdp = 2131559623;
            
            public const int _minus243sdp = 2131559624;
            
            public const int _minus244sdp = 2131559625;
            
            public const int _minus245sdp = 2131559626;
            
            public const int _minus246sdp = 2131559627;
            
            public const int _minus247sdp = 2131559628;
            
            public const int _minus248sdp = 2131559629;
            
            public const int _minus249sdp = 2131559630;
            
            public const int _minus24sdp = 2131559405;
            
            public const int _minus250sdp = 2131559631;
            
            public const int _minus251sdp = 2131559632;
            
            public const int _minus252sdp = 2131559633;
            
            public const int _minus253sdp = 2131559634;
            
            public const int _minus254sdp = 2131559635;
            
            public const int _minus255sdp = 2131559636;
            
            public const int _minus256sdp = 2131559637;
            
            public const int _minus257sdp = 2131559638;
            
            public const int _minus258sdp = 2131559639;
            
            public const int _minus259sdp = 2131559640;
            
            public const int _minus25sdp = 2131559406;
            
            public const int _minus260sdp = 2131559641;
            
            public const int _minus261sdp = 2131559642;
            
            public const int _minus262sdp = 2131559643;
            
            public const int _minus263sdp = 2131559644;
            
            public const int _minus264sdp = 2131559645;
            
            public const int _minus265sdp = 2131559646;
            
            public const int _minus266sdp = 2131559647;
            
            public const int _minus267sdp = 2131559648;
            
            public const int _minus268sdp = 2131559649;
            
            public const int _minus269sdp = 2131559650;
            
            public const int _minus26sdp = 2131559407;
            
            public const int _minus270sdp = 2131559651;
            
            public const int _minus271sdp = 2131559652;
            
            public const int _minus272sdp = 2131559653;
            
            public const int _minus273sdp = 2131559654;
            
            public const int _minus274sdp = 2131559655;
            
            public const int _minus275sdp = 2131559656;
            
            public const int _minus276sdp = 2131559657;
            
            public const int _minus277sdp = 2131559658;
            
            public const int _minus278sdp = 2131559659;
            
            public const int _minus279sdp = 2131559660;
            
            public const int _minus27sdp = 2131559408;
            
            public const int _minus280sdp = 2131559661;
            
            public const int _minus281sdp = 2131559662;
            
            public const int _minus282sdp = 2131559663;
            
            public const int _minus283sdp = 2131559664;
            
            public const int _minus284sdp = 2131559665;
            
            public const int _minus285sdp = 2131559666;
            
            public const int _minus286sdp = 2131559667;
            
            public const int _minus287sdp = 2131559668;
            
            public const int _minus288sdp = 2131559669;
            
            public const int _minus289sdp = 2131559670;
            
            public const int _minus28sdp = 2131559409;
            
            public const int _minus290sdp = 2131559671;
            
            public const int _minus291sdp = 2131559672;
            
            public const int _minus292sdp = 2131559673;
            
            public const int _minus293sdp = 2131559674;
            
            public const int _minus294sdp = 2131559675;
            
            public const int _minus295sdp = 2131559676;
            
            public const int _minus296sdp = 2131559677;
            
            public const int _minus297sdp = 2131559678;
            
            public const int _minus298sdp = 2131559679;
            
            public const int _minus299sdp = 2131559680;
            
            public const int _minus29sdp = 2131559410;
            
            public const int _minus2sdp = 2131559383;
            
            public const int _minus300sdp = 2131559681;
            
            public const int _minus30sdp = 2131559411;
            
            public const int _minus31sdp = 2131559412;
            
            public const int _minus32sdp = 2131559413;
            
            public const int _minus33sdp = 2131559414;
            
            public const int _minus34sdp = 2131559415;
            
            public const int _minus35sdp = 2131559416;
            
            public const int _minus36sdp = 2131559417;
            
            public const int _minus37sdp = 2131559418;
            
            public const int _minus38sdp = 2131559419;
            
            public const int _minus39sdp = 2131559420;
            
            public const int _minus3sdp = 2131559384;
            
            public const int _minus40sdp = 2131559421;
            
            public const int _minus41sdp = 2131559422;
            
            public const int _minus42sdp = 2131559423;
            
            public const int _minus43sdp = 2131559424;
            
            public const int _minus44sdp = 2131559425;
            
            public const int _minus45sdp = 2131559426;
            
            public const int _minus46sdp = 2131559427;
            
            public const int _minus47sdp = 2131559428;
            
            public const int _minus48sdp = 2131559429;
            
            public const int _minus49sdp = 2131559430;
            
            public const int _minus4sdp = 2131559385;
            
            public const int _minus50sdp = 2131559431;
            
            public const int _minus51sdp = 2131559432;
            
            public const int _minus52sdp = 2131559433;
            
            public const int _minus53sdp = 2131559434;
            
            public const int _minus54sdp = 2131559435;
            
            public const int _minus55sdp = 2131559436;
            
            public const int _minus56sdp = 2131559437;
            
            public const int _minus57sdp = 2131559438;
            
            public const int _minus58sdp = 2131559439;
            
            public const int _minus59sdp = 2131559440;
            
            public const int _minus5sdp = 2131559386;
            
            public const int _minus60sdp = 2131559441;
            
            public const int _minus61sdp = 2131559442;
            
            public const int _minus62sdp = 2131559443;
            
            public const int _minus63sdp = 2131559444;
            
            public const int _minus64sdp = 2131559445;
            
            public const int _minus65sdp = 2131559446;
            
            public const int _minus66sdp = 2131559447;
            
            public const int _minus67sdp = 2131559448;
            
            public const int _minus68sdp = 2131559449;
            
            public const int _minus69sdp = 2131559450;
            
            public const int _minus6sdp = 2131559387;
            
            public const int _minus70sdp = 2131559451;
            
            public const int _minus71sdp = 2131559452;
            
            public const int _minus72sdp = 2131559453;
            
            public const int _minus73sdp = 2131559454;
            
            public const int _minus74sdp = 2131559455;
            
            public const int _minus75sdp = 2131559456;
            
            public const int _minus76sdp = 2131559457;
            
            public const int _minus77sdp = 2131559458;
            
            public const int _minus78sdp = 2131559459;
            
            public const int _minus79sdp = 2131559460;
            
            public const int _minus7sdp = 2131559388;
            
            public const int _minus80sdp = 2131559461;
            
            public const int _minus81sdp = 2131559462;
            
            public const int _minus82sdp = 2131559463;
            
            public const int _minus83sdp = 2131559464;
            
            public const int _minus84sdp = 2131559465;
            
            public const int _minus85sdp = 2131559466;
            
            public const int _minus86sdp = 2131559467;
            
            public const int _minus87sdp = 2131559468;
            
            public const int _minus88sdp = 2131559469;
            
            public const int _minus89sdp = 2131559470;
            
            public const int _minus8sdp = 2131559389;
            
            public const int _minus90sdp = 2131559471;
            
            public const int _minus91sdp = 2131559472;
            
            public const int _minus92sdp = 2131559473;
            
            public const int _minus93sdp = 2131559474;
            
            public const int _minus94sdp = 2131559475;
            
            public const int _minus95sdp = 2131559476;
            
            public const int _minus96sdp = 2131559477;
            
            public const int _minus97sdp = 2131559478;
            
            public const int _minus98sdp = 2131559479;
            
            public const int _minus99sdp = 2131559480;
            
            public const int _minus9sdp = 2131559390;
            
            public const int _minusNever25sdp = 2131559081;
            
            public const int _never100sdp = 2131558681;
            
            public const int _never101sdp = 2131558682;
            
            public const int _never102sdp = 2131558683;
            
            public const int _never103sdp = 2131558684;
            
            public const int _never104sdp = 2131558685;
            
            public const int _never105sdp = 2131558686;
            
            public const int _never106sdp = 2131558687;
            
            public const int _never107sdp = 2131558688;
            
            public const int _never108sdp = 2131558689;
            
            public const int _never109sdp = 2131558690;
            
            public const int _never10sdp = 2131558591;
            
            public const int _never110sdp = 2131558691;
            
            public const int _never111sdp = 2131558692;
            
            public const int _never112sdp = 2131558693;
            
            public const int _never113sdp = 2131558694;
            
            public const int _never114sdp = 2131558695;
            
            public const int _never115sdp = 2131558696;
            
            public const int _never116sdp = 2131558697;
            
            public const int _never117sdp = 2131558698;
            
            public const int _never118sdp = 2131558699;
            
            public const int _never119sdp = 2131558700;
            
            public const int _never11sdp = 2131558592;
            
            public const int _never120sdp = 2131558701;
            
            public const int _never121sdp = 2131558702;
            
            public const int _never122sdp = 2131558703;
            
            public const int _never123sdp = 2131558704;
            
            public const int _never124sdp = 2131558705;
            
            public const int _never125sdp = 2131558706;
            
            public const int _never126sdp = 2131558707;
            
            public const int _never127sdp = 2131558708;
            
            public const int _never128sdp = 2131558709;
            
            public const int _never129sdp = 2131558710;
            
            public const int _never12sdp = 2131558593;
            
            public const int _never130sdp = 2131558711;
            
            public const int _never131sdp = 2131558712;
            
            public const int _never132sdp = 2131558713;
            
            public const int _never133sdp = 2131558714;
            
            public const int _never134sdp = 2131558715;
            
            public const int _never135sdp = 2131558716;
            
            public const int _never136sdp = 2131558717;
            
            public const int _never137sdp = 2131558718;
            
            public const int _never138sdp = 2131558719;
            
            public const int _never139sdp = 2131558720;
            
            public const int _never13sdp = 2131558594;
            
            public const int _never140sdp = 2131558721;
            
            public const int _never141sdp = 2131558722;
            
            public const int _never142sdp = 2131558723;
            
            public const int _never143sdp = 2131558724;
            
            public const int _never144sdp = 2131558725;
            
            public const int _never145sdp = 2131558726;
            
            public const int _never146sdp = 2131558727;
            
            public const int _never147sdp = 2131558728;
            
            public const int _never148sdp = 2131558729;
            
            public const int _never149sdp = 2131558730;
            
            public const int _never14sdp = 2131558595;
            
            public const int _never150sdp = 2131558731;
            
            public const int _never151sdp = 2131558732;
            
            public const int _never152sdp = 2131558733;
            
            public const int _never153sdp = 2131558734;
            
            public const int _never154sdp = 2131558735;
            
            public const int _never155sdp = 2131558736;
            
            public const int _never156sdp = 2131558737;
            
            public const int _never157sdp = 2131558738;
            
            public const int _never158sdp = 2131558739;
            
            public const int _never159sdp = 2131558740;
            
            public const int _never15sdp = 2131558596;
            
            public const int _never160sdp = 2131558741;
            
            public const int _never161sdp = 2131558742;
            
            public const int _never162sdp = 2131558743;
            
            public const int _never163sdp = 2131558744;
            
            public const int _never164sdp = 2131558745;
            
            public const int _never165sdp = 2131558746;
            
            public const int _never166sdp = 2131558747;
            
            public const int _never167sdp = 2131558748;
            
            public const int _never168sdp = 2131558749;
            
            public const int _never169sdp = 2131558750;
            
            public const int _never16sdp = 2131558597;
            
            public const int _never170sdp = 2131558751;
            
            public const int _never171sdp = 2131558752;
            
            public const int _never172sdp = 2131558753;
            
            public const int _never173sdp = 2131558754;
            
            public const int _never174sdp = 2131558755;
            
            public const int _never175sdp = 2131558756;
            
            public const int _never176sdp = 2131558757;
            
            public const int _never177sdp = 2131558758;
            
            public const int _never178sdp = 2131558759;
            
            public const int _never179sdp = 2131558760;
            
            public const int _never17sdp = 2131558598;
            
            public const int _never180sdp = 2131558761;
            
            public const int _never181sdp = 2131558762;
            
            public const int _never182sdp = 2131558763;
            
            public const int _never183sdp = 2131558764;
            
            public const int _never184sdp = 2131558765;
            
            public const int _never185sdp = 2131558766;
            
            public const int _never186sdp = 2131558767;
            
            public const int _never187sdp = 2131558768;
            
            public const int _never188sdp = 2131558769;
            
            public const int _never189sdp = 2131558770;
            
            public const int _never18sdp = 2131558599;
            
            public const int _never190sdp = 2131558771;
            
            public const int _never191sdp = 2131558772;
            
            public const int _never192sdp = 2131558773;
            
            public const int _never193sdp = 2131558774;
            
            public const int _never194sdp = 2131558775;
            
            public const int _never195sdp = 2131558776;
            
            public const int _never196sdp = 2131558777;
            
            public const int _never197sdp = 2131558778;
            
            public const int _never198sdp = 2131558779;
            
            public const int _never199sdp = 2131558780;
            
            public const int _never19sdp = 2131558600;
            
            public const int _never1sdp = 2131558582;
            
            public const int _never200sdp = 2131558781;
            
            public const int _never201sdp = 2131558782;
            
            public const int _never202sdp = 2131558783;
            
            public const int _never203sdp = 2131558784;
            
            public const int _never204sdp = 2131558785;
            
            public const int _never205sdp = 2131558786;
            
            public const int _never206sdp = 2131558787;
            
            public const int _never207sdp = 2131558788;
            
            public const int _never208sdp = 2131558789;
            
            public const int _never209sdp = 2131558790;
            
            public const int _never20sdp = 2131558601;
            
            public const int _never210sdp = 2131558791;
            
            public const int _never211sdp = 2131558792;
            
            public const int _never212sdp = 2131558793;
            
            public const int _never213sdp = 2131558794;
            
            public const int _never214sdp = 2131558795;
            
            public const int _never215sdp = 2131558796;
            
            public const int _never216sdp = 2131558797;
            
            public const int _never217sdp = 2131558798;
            
            public const int _never218sdp = 2131558799;
            
            public const int _never219sdp = 2131558800;
            
            public const int _never21sdp = 2131558602;
            
            public const int _never220sdp = 2131558801;
            
            public const int _never221sdp = 2131558802;
            
            public const int _never222sdp = 2131558803;
            
            public const int _never223sdp = 2131558804;
            
            public const int _never224sdp = 2131558805;
            
            public const int _never225sdp = 2131558806;
            
            public const int _never226sdp = 2131558807;
            
            public const int _never227sdp = 2131558808;
            
            public const int _never228sdp = 2131558809;
            
            public const int _never229sdp = 2131558810;
            
            public const int _never22sdp = 2131558603;
            
            public const int _never230sdp = 2131558811;
            
            public const int _never231sdp = 2131558812;
            
            public const int _never232sdp = 2131558813;
            
            public const int _never233sdp = 2131558814;
            
            public const int _never234sdp = 2131558815;
            
            public const int _never235sdp = 2131558816;
            
            public const int _never236sdp = 2131558817;
            
            public const int _never237sdp = 2131558818;
            
            public const int _never238sdp = 2131558819;
            
            public const int _never239sdp = 2131558820;
            
            public const int _never23sdp = 2131558604;
            
            public const int _never240sdp = 2131558821;
            
            public const int _never241sdp = 2131558822;
            
            public const int _never242sdp = 2131558823;
            
            public const int _never243sdp = 2131558824;
            
            public const int _never244sdp = 2131558825;
            
            public const int _never245sdp = 2131558826;
            
            public const int _never246sdp = 2131558827;
            
            public const int _never247sdp = 2131558828;
            
            public const int _never248sdp = 2131558829;
            
            public const int _never249sdp = 2131558830;
            
            public const int _never24sdp = 2131558605;
            
            public const int _never250sdp = 2131558831;
            
            public const int _never251sdp = 2131558832;
            
            public const int _never252sdp = 2131558833;
            
            public const int _never253sdp = 2131558834;
            
            public const int _never254sdp = 2131558835;
            
            public const int _never255sdp = 2131558836;
            
            public const int _never256sdp = 2131558837;
            
            public const int _never257sdp = 2131558838;
            
            public const int _never258sdp = 2131558839;
            
            public const int _never259sdp = 2131558840;
            
            public const int _never25sdp = 2131558606;
            
            public const int _never260sdp = 2131558841;
            
            public const int _never261sdp = 2131558842;
            
            public const int _never262sdp = 2131558843;
            
            public const int _never263sdp = 2131558844;
            
            public const int _never264sdp = 2131558845;
            
            public const int _never265sdp = 2131558846;
            
            public const int _never266sdp = 2131558847;
            
            public const int _never267sdp = 2131558848;
            
            public const int _never268sdp = 2131558849;
            
            public const int _never269sdp = 2131558850;
            
            public const int _never26sdp = 2131558607;
            
            public const int _never270sdp = 2131558851;
            
            public const int _never271sdp = 2131558852;
            
            public const int _never272sdp = 2131558853;
            
            public const int _never273sdp = 2131558854;
            
            public const int _never274sdp = 2131558855;
            
            public const int _never275sdp = 2131558856;
            
            public const int _never276sdp = 2131558857;
            
            public const int _never277sdp = 2131558858;
            
            public const int _never278sdp = 2131558859;
            
            public const int _never279sdp = 2131558860;
            
            public const int _never27sdp = 2131558608;
            
            public const int _never280sdp = 2131558861;
            
            public const int _never281sdp = 2131558862;
            
            public const int _never282sdp = 2131558863;
            
            public const int _never283sdp = 2131558864;
            
            public const int _never284sdp = 2131558865;
            
            public const int _never285sdp = 2131558866;
            
            public const int _never286sdp = 2131558867;
            
            public const int _never287sdp = 2131558868;
            
            public const int _never288sdp = 2131558869;
            
            public const int _never289sdp = 2131558870;
            
            public const int _never28sdp = 2131558609;
            
            public const int _never290sdp = 2131558871;
            
            public const int _never291sdp = 2131558872;
            
            public const int _never292sdp = 2131558873;
            
            public const int _never293sdp = 2131558874;
            
            public const int _never294sdp = 2131558875;
            
            public const int _never295sdp = 2131558876;
            
            public const int _never296sdp = 2131558877;
            
            public const int _never297sdp = 2131558878;
            
            public const int _never298sdp = 2131558879;
            
            public const int _never299sdp = 2131558880;
            
            public const int _never29sdp = 2131558610;
            
            public const int _never2sdp = 2131558583;
            
            public const int _never300sdp = 2131558881;
            
            public const int _never301sdp = 2131558882;
            
            public const int _never302sdp = 2131558883;
            
            public const int _never303sdp = 2131558884;
            
            public const int _never304sdp = 2131558885;
            
            public const int _never305sdp = 2131558886;
            
            public const int _never306sdp = 2131558887;
            
            public const int _never307sdp = 2131558888;
            
            public const int _never308sdp = 2131558889;
            
            public const int _never309sdp = 2131558890;
            
            public const int _never30sdp = 2131558611;
            
            public const int _never310sdp = 2131558891;
            
            public const int _never311sdp = 2131558892;
            
            public const int _never312sdp = 2131558893;
            
            public const int _never313sdp = 2131558894;
            
            public const int _never314sdp = 2131558895;
            
            public const int _never315sdp = 2131558896;
            
            public const int _never316sdp = 2131558897;
            
            public const int _never317sdp = 2131558898;
            
            public const int _never318sdp = 2131558899;
            
            public const int _never319sdp = 2131558900;
            
            public const int _never31sdp = 2131558612;
            
            public const int _never320sdp = 2131558901;
            
            public const int _never321sdp = 2131558902;
            
            public const int _never322sdp = 2131558903;
            
            public const int _never323sdp = 2131558904;
            
            public const int _never324sdp = 2131558905;
            
            public const int _never325sdp = 2131558906;
            
            public const int _never326sdp = 2131558907;
            
            public const int _never327sdp = 2131558908;
            
            public const int _never328sdp = 2131558909;
            
            public const int _never329sdp = 2131558910;
            
            public const int _never32sdp = 2131558613;
            
            public const int _never330sdp = 2131558911;
            
            public const int _never331sdp = 2131558912;
            
            public const int _never332sdp = 2131558913;
            
            public const int _never333sdp = 2131558914;
            
            public const int _never334sdp = 2131558915;
            
            public const int _never335sdp = 2131558916;
            
            public const int _never336sdp = 2131558917;
            
            public const int _never337sdp = 2131558918;
            
            public const int _never338sdp = 2131558919;
            
            public const int _never339sdp = 2131558920;
            
            public const int _never33sdp = 2131558614;
            
            public const int _never340sdp = 2131558921;
            
            public const int _never341sdp = 2131558922;
            
            public const int _never342sdp = 2131558923;
            
            public const int _never343sdp = 2131558924;
            
            public const int _never344sdp = 2131558925;
            
            public const int _never345sdp = 2131558926;
            
            public const int _never346sdp = 2131558927;
            
            public const int _never347sdp = 2131558928;
            
            public const int _never348sdp = 2131558929;
            
            public const int _never349sdp = 2131558930;
            
            public const int _never34sdp = 2131558615;
            
            public const int _never350sdp = 2131558931;
            
            public const int _never351sdp = 2131558932;
            
            public const int _never352sdp = 2131558933;
            
            public const int _never353sdp = 2131558934;
            
            public const int _never354sdp = 2131558935;
            
            public const int _never355sdp = 2131558936;
            
            public const int _never356sdp = 2131558937;
            
            public const int _never357sdp = 2131558938;
            
            public const int _never358sdp = 2131558939;
            
            public const int _never359sdp = 2131558940;
            
            public const int _never35sdp = 2131558616;
            
            public const int _never360sdp = 2131558941;
            
            public const int _never361sdp = 2131558942;
            
            public const int _never362sdp = 2131558943;
            
            public const int _never363sdp = 2131558944;
            
            public const int _never364sdp = 2131558945;
            
            public const int _never365sdp = 2131558946;
            
            public const int _never366sdp = 2131558947;
            
            public const int _never367sdp = 2131558948;
            
            public const int _never368sdp = 2131558949;
            
            public const int _never369sdp = 2131558950;
            
            public const int _never36sdp = 2131558617;
            
            public const int _never370sdp = 2131558951;
            
            public const int _never371sdp = 2131558952;
            
            public const int _never372sdp = 2131558953;
            
            public const int _never373sdp = 2131558954;
            
            public const int _never374sdp = 2131558955;
            
            public const int _never375sdp = 2131558956;
            
            public const int _never376sdp = 2131558957;
            
            public const int _never377sdp = 2131558958;
            
            public const int _never378sdp = 2131558959;
            
            public const int _never379sdp = 2131558960;
            
            public const int _never37sdp = 2131558618;
            
            public const int _never380sdp = 2131558961;
            
            public const int _never381sdp = 2131558962;
            
            public const int _never382sdp = 2131558963;
            
            public const int _never383sdp = 2131558964;
            
            public const int _never384sdp = 2131558965;
            
            public const int _never385sdp = 2131558966;
            
            public const int _never386sdp = 2131558967;
            
            public const int _never387sdp = 2131558968;
            
            public const int _never388sdp = 2131558969;
            
            public const int _never389sdp = 2131558970;
            
            public const int _never38sdp = 2131558619;
            
            public const int _never390sdp = 2131558971;
            
            public const int _never391sdp = 2131558972;
            
            public const int _never392sdp = 2131558973;
            
            public const int _never393sdp = 2131558974;
            
            public const int _never394sdp = 2131558975;
            
            public const int _never395sdp = 2131558976;
            
            public const int _never396sdp = 2131558977;
            
            public const int _never397sdp = 2131558978;
            
            public const int _never398sdp = 2131558979;
            
            public const int _never399sdp = 2131558980;
            
            public const int _never39sdp = 2131558620;
            
            public const int _never3sdp = 2131558584;
            
            public const int _never400sdp = 2131558981;
            
            public const int _never401sdp = 2131558982;
            
            public const int _never402sdp = 2131558983;
            
            public const int _never403sdp = 2131558984;
            
            public const int _never404sdp = 2131558985;
            
            public const int _never405sdp = 2131558986;
            
            public const int _never406sdp = 2131558987;
            
            public const int _never407sdp = 2131558988;
            
            public const int _never408sdp = 2131558989;
            
            public const int _never409sdp = 2131558990;
            
            public const int _never40sdp = 2131558621;
            
            public const int _never410sdp = 2131558991;
            
            public const int _never411sdp = 2131558992;
            
            public const int _never412sdp = 2131558993;
            
            public const int _never413sdp = 2131558994;
            
            public const int _never414sdp = 2131558995;
            
            public const int _never415sdp = 2131558996;
            
            public const int _never416sdp = 2131558997;
            
            public const int _never417sdp = 2131558998;
            
            public const int _never418sdp = 2131558999;
            
            public const int _never419sdp = 2131559000;
            
            public const int _never41sdp = 2131558622;
            
            public const int _never420sdp = 2131559001;
            
            public const int _never421sdp = 2131559002;
            
            public const int _never422sdp = 2131559003;
            
            public const int _never423sdp = 2131559004;
            
            public const int _never424sdp = 2131559005;
            
            public const int _never425sdp = 2131559006;
            
            public const int _never426sdp = 2131559007;
            
            public const int _never427sdp = 2131559008;
            
            public const int _never428sdp = 2131559009;
            
            public const int _never429sdp = 2131559010;
            
            public const int _never42sdp = 2131558623;
            
            public const int _never430sdp = 2131559011;
            
            public const int _never431sdp = 2131559012;
            
            public const int _never432sdp = 2131559013;
            
            public const int _never433sdp = 2131559014;
            
            public const int _never434sdp = 2131559015;
            
            public const int _never435sdp = 2131559016;
            
            public const int _never436sdp = 2131559017;
            
            public const int _never437sdp = 2131559018;
            
            public const int _never438sdp = 2131559019;
            
            public const int _never439sdp = 2131559020;
            
            public const int _never43sdp = 2131558624;
            
            public const int _never440sdp = 2131559021;
            
            public const int _never441sdp = 2131559022;
            
            public const int _never442sdp = 2131559023;
            
            public const int _never443sdp = 2131559024;
            
            public const int _never444sdp = 2131559025;
            
            public const int _never445sdp = 2131559026;
            
            public const int _never446sdp = 2131559027;
            
            public const int _never447sdp = 2131559028;
            
            public const int _never448sdp = 2131559029;
            
            public const int _never449sdp = 2131559030;
            
            public const int _never44sdp = 2131558625;
            
            public const int _never450sdp = 2131559031;
            
            public const int _never451sdp = 2131559032;
            
            public const int _never452sdp = 2131559033;
            
            public const int _never453sdp = 2131559034;
            
            public const int _never454sdp = 2131559035;
            
            public const int _never455sdp = 2131559036;
            
            public const int _never456sdp = 2131559037;
            
            public const int _never457sdp = 2131559038;
            
            public const int _never458sdp = 2131559039;
            
            public const int _never459sdp = 2131559040;
            
            public const int _never45sdp = 2131558626;
            
            public const int _never460sdp = 2131559041;
            
            public const int _never461sdp = 2131559042;
            
            public const int _never462sdp = 2131559043;
            
            public const int _never463sdp = 2131559044;
            
            public const int _never464sdp = 2131559045;
            
            public const int _never465sdp = 2131559046;
            
            public const int _never466sdp = 2131559047;
            
            public const int _never467sdp = 2131559048;
            
            public const int _never468sdp = 2131559049;
            
            public const int _never469sdp = 2131559050;
            
            public const int _never46sdp = 2131558627;
            
            public const int _never470sdp = 2131559051;
            
            public const int _never471sdp = 2131559052;
            
            public const int _never472sdp = 2131559053;
            
            public const int _never473sdp = 2131559054;
            
            public const int _never474sdp = 2131559055;
            
            public const int _never475sdp = 2131559056;
            
            public const int _never476sdp = 2131559057;
            
            public const int _never477sdp = 2131559058;
            
            public const int _never478sdp = 2131559059;
            
            public const int _never479sdp = 2131559060;
            
            public const int _never47sdp = 2131558628;
            
            public const int _never480sdp = 2131559061;
            
            public const int _never481sdp = 2131559062;
            
            public const int _never482sdp = 2131559063;
            
            public const int _never483sdp = 2131559064;
            
            public const int _never484sdp = 2131559065;
            
            public const int _never485sdp = 2131559066;
            
            public const int _never486sdp = 2131559067;
            
            public const int _never487sdp = 2131559068;
            
            public const int _never488sdp = 2131559069;
            
            public const int _never489sdp = 2131559070;
            
            public const int _never48sdp = 2131558629;
            
            public const int _never490sdp = 2131559071;
            
            public const int _never491sdp = 2131559072;
            
            public const int _never492sdp = 2131559073;
            
            public const int _never493sdp = 2131559074;
            
            public const int _never494sdp = 2131559075;
            
            public const int _never495sdp = 2131559076;
            
            public const int _never496sdp = 2131559077;
            
            public const int _never497sdp = 2131559078;
            
            public const int _never498sdp = 2131559079;
            
            public const int _never499sdp = 2131559080;
            
            public const int _never49sdp = 2131558630;
            
            public const int _never4sdp = 2131558585;
            
            public const int _never50sdp = 2131558631;
            
            public const int _never51sdp = 2131558632;
            
            public const int _never52sdp = 2131558633;
            
            public const int _never53sdp = 2131558634;
            
            public const int _never54sdp = 2131558635;
            
            public const int _never55sdp = 2131558636;
            
            public const int _never56sdp = 2131558637;
            
            public const int _never57sdp = 2131558638;
            
            public const int _never58sdp = 2131558639;
            
            public const int _never59sdp = 2131558640;
            
            public const int _never5sdp = 2131558586;
            
            public const int _never60sdp = 2131558641;
            
            public const int _never61sdp = 2131558642;
            
            public const int _never62sdp = 2131558643;
            
            public const int _never63sdp = 2131558644;
            
            public const int _never64sdp = 2131558645;
            
            public const int _never65sdp = 2131558646;
            
            public const int _never66sdp = 2131558647;
            
            public const int _never67sdp = 2131558648;
            
            public const int _never68sdp = 2131558649;
            
            public const int _never69sdp = 2131558650;
            
            public const int _never6sdp = 2131558587;
            
            public const int _never70sdp = 2131558651;
            
            public const int _never71sdp = 2131558652;
            
            public const int _never72sdp = 2131558653;
            
            public const int _never73sdp = 2131558654;
            
            public const int _never74sdp = 2131558655;
            
            public const int _never75sdp = 2131558656;
            
            public const int _never76sdp = 2131558657;
            
            public const int _never77sdp = 2131558658;
            
            public const int _never78sdp = 2131558659;
            
            public const int _never79sdp = 2131558660;
            
            public const int _never7sdp = 2131558588;
            
            public const int _never80sdp = 2131558661;
            
            public const int _never81sdp = 2131558662;
            
            public const int _never82sdp = 2131558663;
            
            public const int _never83sdp = 2131558664;
            
            public const int _never84sdp = 2131558665;
            
            public const int _never85sdp = 2131558666;
            
            public const int _never86sdp = 2131558667;
            
            public const int _never87sdp = 2131558668;
            
            public const int _never88sdp = 2131558669;
            
            public const int _never89sdp = 2131558670;
            
            public const int _never8sdp = 2131558589;
            
            public const int _never90sdp = 2131558671;
            
            public const int _never91sdp = 2131558672;
            
            public const int _never92sdp = 2131558673;
            
            public const int _never93sdp = 2131558674;
            
            public const int _never94sdp = 2131558675;
            
            public const int _never95sdp = 2131558676;
            
            public const int _never96sdp = 2131558677;
            
            public const int _never97sdp = 2131558678;
            
            public const int _never98sdp = 2131558679;
            
            public const int _never99sdp = 2131558680;
            
            public const int _never9sdp = 2131558590;
            
            public const int _sixty0sdp = 2131559682;
            
            public const int _sixty100sdp = 2131559782;
            
            public const int _sixty101sdp = 2131559783;
            
            public const int _sixty102sdp = 2131559784;
            
            public const int _sixty103sdp = 2131559785;
            
            public const int _sixty104sdp = 2131559786;
            
            public const int _sixty105sdp = 2131559787;
            
            public const int _sixty106sdp = 2131559788;
            
            public const int _sixty107sdp = 2131559789;
            
            public const int _sixty108sdp = 2131559790;
            
            public const int _sixty109sdp = 2131559791;
            
            public const int _sixty10sdp = 2131559692;
            
            public const int _sixty110sdp = 2131559792;
            
            public const int _sixty111sdp = 2131559793;
            
            public const int _sixty112sdp = 2131559794;
            
            public const int _sixty113sdp = 2131559795;
            
            public const int _sixty11sdp = 2131559693;
            
            public const int _sixty12sdp = 2131559694;
            
            public const int _sixty13sdp = 2131559695;
            
            public const int _sixty14sdp = 2131559696;
            
            public const int _sixty15sdp = 2131559697;
            
            public const int _sixty16sdp = 2131559698;
            
            public const int _sixty17sdp = 2131559699;
            
            public const int _sixty18sdp = 2131559700;
            
            public const int _sixty19sdp = 2131559701;
            
            public const int _sixty1sdp = 2131559683;
            
            public const int _sixty20sdp = 2131559702;
            
            public const int _sixty21sdp = 2131559703;
            
            public const int _sixty22sdp = 2131559704;
            
            public const int _sixty23sdp = 2131559705;
            
            public const int _sixty24sdp = 2131559706;
            
            public const int _sixty25sdp = 2131559707;
            
            public const int _sixty26sdp = 2131559708;
            
            public const int _sixty27sdp = 2131559709;
            
            public const int _sixty28sdp = 2131559710;
            
            public const int _sixty29sdp = 2131559711;
            
            public const int _sixty2sdp = 2131559684;
            
            public const int _sixty30sdp = 2131559712;
            
            public const int _sixty31sdp = 2131559713;
            
            public const int _sixty32sdp = 2131559714;
            
            public const int _sixty33sdp = 2131559715;
            
            public const int _sixty34sdp = 2131559716;
            
            public const int _sixty35sdp = 2131559717;
            
            public const int _sixty36sdp = 2131559718;
            
            public const int _sixty37sdp = 2131559719;
            
            public const int _sixty38sdp = 2131559720;
            
            public const int _sixty39sdp = 2131559721;
            
            public const int _sixty3sdp = 2131559685;
            
            public const int _sixty40sdp = 2131559722;
            
            public const int _sixty41sdp = 2131559723;
            
            public const int _sixty42sdp = 2131559724;
            
            public const int _sixty43sdp = 2131559725;
            
            public const int _sixty44sdp = 2131559726;
            
            public const int _sixty45sdp = 2131559727;
            
            public const int _sixty46sdp = 2131559728;
            
            public const int _sixty47sdp = 2131559729;
            
            public const int _sixty48sdp = 2131559730;
            
            public const int _sixty49sdp = 2131559731;
            
            public const int _sixty4sdp = 2131559686;
            
            public const int _sixty50sdp = 2131559732;
            
            public const int _sixty51sdp = 2131559733;
            
            public const int _sixty52sdp = 2131559734;
            
            public const int _sixty53sdp = 2131559735;
            
            public const int _sixty54sdp = 2131559736;
            
            public const int _sixty55sdp = 2131559737;
            
            public const int _sixty56sdp = 2131559738;
            
            public const int _sixty57sdp = 2131559739;
            
            public const int _sixty58sdp = 2131559740;
            
            public const int _sixty59sdp = 2131559741;
            
            public const int _sixty5sdp = 2131559687;
            
            public const int _sixty60sdp = 2131559742;
            
            public const int _sixty61sdp = 2131559743;
            
            public const int _sixty62sdp = 2131559744;
            
            public const int _sixty63sdp = 2131559745;
            
            public const int _sixty64sdp = 2131559746;
            
            public const int _sixty65sdp = 2131559747;
            
            public const int _sixty66sdp = 2131559748;
            
            public const int _sixty67sdp = 2131559749;
            
            public const int _sixty68sdp = 2131559750;
            
            public const int _sixty69sdp = 2131559751;
            
            public const int _sixty6sdp = 2131559688;
            
            public const int _sixty70sdp = 2131559752;
            
            public const int _sixty71sdp = 2131559753;
            
            public const int _sixty72sdp = 2131559754;
            
            public const int _sixty73sdp = 2131559755;
            
            public const int _sixty74sdp = 2131559756;
            
            public const int _sixty75sdp = 2131559757;
            
            public const int _sixty76sdp = 2131559758;
            
            public const int _sixty77sdp = 2131559759;
            
            public const int _sixty78sdp = 2131559760;
            
            public const int _sixty79sdp = 2131559761;
            
            public const int _sixty7sdp = 2131559689;
            
            public const int _sixty80sdp = 2131559762;
            
            public const int _sixty81sdp = 2131559763;
            
            public const int _sixty82sdp = 2131559764;
            
            public const int _sixty83sdp = 2131559765;
            
            public const int _sixty84sdp = 2131559766;
            
            public const int _sixty85sdp = 2131559767;
            
            public const int _sixty86sdp = 2131559768;
            
            public const int _sixty87sdp = 2131559769;
            
            public const int _sixty88sdp = 2131559770;
            
            public const int _sixty89sdp = 2131559771;
            
            public const int _sixty8sdp = 2131559690;
            
            public const int _sixty90sdp = 2131559772;
            
            public const int _sixty91sdp = 2131559773;
            
            public const int _sixty92sdp = 2131559774;
            
            public const int _sixty93sdp = 2131559775;
            
            public const int _sixty94sdp = 2131559776;
            
            public const int _sixty95sdp = 2131559777;
            
            public const int _sixty96sdp = 2131559778;
            
            public const int _sixty97sdp = 2131559779;
            
            public const int _sixty98sdp = 2131559780;
            
            public const int _sixty99sdp = 2131559781;
            
            public const int _sixty9sdp = 2131559691;
            
            public const int _textsize20sdp = 2131559844;
            
            public const int _textsize_text13sdp = 2131559846;
            
            public const int _textsize_text15sdp = 2131559845;
            
            public const int _textsize_text17sdp = 2131559847;
            
            public const int _width15sdp = 2131559842;
            
            public const int _width20sdp = 2131559840;
            
            public const int _width287sdp = 2131559836;
            
            public const int _width296sdp = 2131559841;
            
            public const int _width305sdp = 2131559837;
            
            public const int _width49sdp = 2131559839;
            
            public const int _width60sdp = 2131559838;
            
            public const int _width6sdp = 2131559843;
            
            public const int abc_action_bar_content_inset_material = 2131558421;
            
            public const int abc_action_bar_content_inset_with_nav = 2131558422;
            
            public const int abc_action_bar_default_height_material = 2131558410;
            
            public const int abc_action_bar_default_padding_end_material = 2131558423;
            
            public const int abc_action_bar_default_padding_start_material = 2131558424;
            
            public const int abc_action_bar_elevation_material = 2131558426;
            
            public const int abc_action_bar_icon_vertical_padding_material = 2131558427;
            
            public const int abc_action_bar_overflow_padding_end_material = 2131558428;
            
            public const int abc_action_bar_overflow_padding_start_material = 2131558429;
            
            public const int abc_action_bar_progress_bar_size = 2131558411;
            
            public const int abc_action_bar_stacked_max_height = 2131558430;
            
            public const int abc_action_bar_stacked_tab_max_width = 2131558431;
            
            public const int abc_action_bar_subtitle_bottom_margin_material = 2131558432;
            
            public const int abc_action_bar_subtitle_top_margin_material = 2131558433;
            
            public const int abc_action_button_min_height_material = 2131558434;
            
            public const int abc_action_button_min_width_material = 2131558435;
            
            public const int abc_action_button_min_width_overflow_material = 2131558436;
            
            public const int abc_alert_dialog_button_bar_height = 2131558409;
            
            public const int abc_button_inset_horizontal_material = 2131558437;
            
            public const int abc_button_inset_vertical_material = 2131558438;
            
            public const int abc_button_padding_horizontal_material = 2131558439;
            
            public const int abc_button_padding_vertical_material = 2131558440;
            
            public const int abc_cascading_menus_min_smallest_width = 2131558441;
            
            public const int abc_config_prefDialogWidth = 2131558414;
            
            public const int abc_control_corner_material = 2131558442;
            
            public const int abc_control_inset_material = 2131558443;
            
            public const int abc_control_padding_material = 2131558444;
            
            public const int abc_dialog_fixed_height_major = 2131558415;
            
            public const int abc_dialog_fixed_height_minor = 2131558416;
            
            public const int abc_dialog_fixed_width_major = 2131558417;
            
            public const int abc_dialog_fixed_width_minor = 2131558418;
            
            public const int abc_dialog_list_padding_bottom_no_buttons = 2131558445;
            
            public const int abc_dialog_list_padding_top_no_title = 2131558446;
            
            public const int abc_dialog_min_width_major = 2131558419;
            
            public const int abc_dialog_min_width_minor = 2131558420;
            
            public const int abc_dialog_padding_material = 2131558447;
            
            public const int abc_dialog_padding_top_material = 2131558448;
            
            public const int abc_dialog_title_divider_material = 2131558449;
            
            public const int abc_disabled_alpha_material_dark = 2131558450;
            
            public const int abc_disabled_alpha_material_light = 2131558451;
            
            public const int abc_dropdownitem_icon_width = 2131558452;
            
            public const int abc_dropdownitem_text_padding_left = 2131558453;
            
            public const int abc_dropdownitem_text_padding_right = 2131558454;
            
            public const int abc_edit_text_inset_bottom_material = 2131558455;
            
            public const int abc_edit_text_inset_horizontal_material = 2131558456;
            
            public const int abc_edit_text_inset_top_material = 2131558457;
            
            public const int abc_floating_window_z = 2131558458;
            
            public const int abc_list_item_padding_horizontal_material = 2131558459;
            
            public const int abc_panel_menu_list_width = 2131558460;
            
            public const int abc_progress_bar_height_material = 2131558461;
            
            public const int abc_search_view_preferred_height = 2131558462;
            
            public const int abc_search_view_preferred_width = 2131558463;
            
            public const int abc_seekbar_track_background_height_material = 2131558464;
            
            public const int abc_seekbar_track_progress_height_material = 2131558465;
            
            public const int abc_select_dialog_padding_start_material = 2131558466;
            
            public const int abc_switch_padding = 2131558425;
            
            public const int abc_text_size_body_1_material = 2131558467;
            
            public const int abc_text_size_body_2_material = 2131558468;
            
            public const int abc_text_size_button_material = 2131558469;
            
            public const int abc_text_size_caption_material = 2131558470;
            
            public const int abc_text_size_display_1_material = 2131558471;
            
            public const int abc_text_size_display_2_material = 2131558472;
            
            public const int abc_text_size_display_3_material = 2131558473;
            
            public const int abc_text_size_display_4_material = 2131558474;
            
            public const int abc_text_size_headline_material = 2131558475;
            
            public const int abc_text_size_large_material = 2131558476;
            
            public const int abc_text_size_medium_material = 2131558477;
            
            public const int abc_text_size_menu_header_material = 2131558478;
            
            public const int abc_text_size_menu_material = 2131558479;
            
            public const int abc_text_size_small_material = 2131558480;
            
            public const int abc_text_size_subhead_material = 2131558481;
            
            public const int abc_text_size_subtitle_material_toolbar = 2131558412;
            
            public const int abc_text_size_title_material = 2131558482;
            
            public const int abc_text_size_title_material_toolbar = 2131558413;
            
            public const int activity_horizontal_margin = 2131558579;
            
            public const int adViewHeight = 2131558578;
            
            public const int cardview_compat_inset_shadow = 2131558406;
            
            public const int cardview_default_elevation = 2131558407;
            
            public const int cardview_default_radius = 2131558408;
            
            public const int compat_button_inset_horizontal_material = 2131558542;
            
            public const int compat_button_inset_vertical_material = 2131558543;
            
            public const int compat_button_padding_horizontal_material = 2131558544;
            
            public const int compat_button_padding_vertical_material = 2131558545;
            
            public const int compat_control_corner_material = 2131558546;
            
            public const int customDoneButtonFontSize = 2131558560;
            
            public const int customFontSize = 2131558558;
            
            public const int default_corner_radius = 2131558580;
            
            public const int default_shadow_radius = 2131558581;
            
            public const int design_appbar_elevation = 2131558508;
            
            public const int design_bottom_navigation_active_item_max_width = 2131558509;
            
            public const int design_bottom_navigation_active_text_size = 2131558510;
            
            public const int design_bottom_navigation_elevation = 2131558511;
            
            public const int design_bottom_navigation_height = 2131558512;
            
            public const int design_bottom_navigation_item_max_width = 2131558513;
            
            public const int design_bottom_navigation_item_min_width = 2131558514;
            
            public const int design_bottom_navigation_margin = 2131558515;
            
            public const int design_bottom_navigation_shadow_height = 2131558516;
            
            public const int design_bottom_navigation_text_size = 2131558517;
            
            public const int design_bottom_sheet_modal_elevation = 2131558518;
            
            public const int design_bottom_sheet_peek_height_min = 2131558519;
            
            public const int design_fab_border_width = 2131558520;
            
            public const int design_fab_elevation = 2131558521;
            
            public const int design_fab_image_size = 2131558522;
            
            public const int design_fab_size_mini = 2131558523;
            
            public const int design_fab_size_normal = 2131558524;
            
            public const int design_fab_translation_z_pressed = 2131558525;
            
            public const int design_navigation_elevation = 2131558526;
            
            public const int design_navigation_icon_padding = 2131558527;
            
            public const int design_navigation_icon_size = 2131558528;
            
            public const int design_navigation_max_width = 2131558500;
            
            public const int design_navigation_padding_bottom = 2131558529;
            
            public const int design_navigation_separator_vertical_padding = 2131558530;
            
            public const int design_snackbar_action_inline_max_width = 2131558501;
            
            public const int design_snackbar_background_corner_radius = 2131558502;
            
            public const int design_snackbar_elevation = 2131558531;
            
            public const int design_snackbar_extra_spacing_horizontal = 2131558503;
            
            public const int design_snackbar_max_width = 2131558504;
            
            public const int design_snackbar_min_width = 2131558505;
            
            public const int design_snackbar_padding_horizontal = 2131558532;
            
            public const int design_snackbar_padding_vertical = 2131558533;
            
            public const int design_snackbar_padding_vertical_2lines = 2131558506;
            
            public const int design_snackbar_text_size = 2131558534;
            
            public const int design_tab_max_width = 2131558535;
            
            public const int design_tab_scrollable_min_width = 2131558507;
            
            public const int design_tab_text_size = 2131558536;
            
            public const int design_tab_text_size_2line = 2131558537;
            
            public const int disabled_alpha_material_dark = 2131558483;
            
            public const int disabled_alpha_material_light = 2131558484;
            
            public const int drawerSize = 2131558561;
            
            public const int fastscroll_default_thickness = 2131558400;
            
            public const int fastscroll_margin = 2131558401;
            
            public const int fastscroll_minimum_range = 2131558402;
            
            public const int highlight_alpha_material_colored = 2131558485;
            
            public const int highlight_alpha_material_dark = 2131558486;
            
            public const int highlight_alpha_material_light = 2131558487;
            
            public const int hint_alpha_material_dark = 2131558488;
            
            public const int hint_alpha_material_light = 2131558489;
            
            public const int hint_pressed_alpha_material_dark = 2131558490;
            
            public const int hint_pressed_alpha_material_light = 2131558491;
            
            public const int item_touch_helper_max_drag_scroll_per_frame = 2131558403;
            
            public const int item_touch_helper_swipe_escape_max_velocity = 2131558404;
            
            public const int item_touch_helper_swipe_escape_velocity = 2131558405;
            
            public const int navigationItemSize = 2131558562;
            
            public const int notification_action_icon_size = 2131558547;
            
            public const int notification_action_text_size = 2131558548;
            
            public const int notification_big_circle_margin = 2131558549;
            
            public const int notification_content_margin_start = 2131558539;
            
            public const int notification_large_icon_height = 2131558550;
            
            public const int notification_large_icon_width = 2131558551;
            
            public const int notification_main_column_padding_top = 2131558540;
            
            public const int notification_media_narrow_margin = 2131558541;
            
            public const int notification_right_icon_size = 2131558552;
            
            public const int notification_right_side_padding_top = 2131558538;
            
            public const int notification_small_icon_background_padding = 2131558553;
            
            public const int notification_small_icon_size_as_large = 2131558554;
            
            public const int notification_subtext_size = 2131558555;
            
            public const int notification_top_pad = 2131558556;
            
            public const int notification_top_pad_large_text = 2131558557;
            
            public const int tooltip_corner_radius = 2131558492;
            
            public const int tooltip_horizontal_padding = 2131558493;
            
            public const int tooltip_margin = 2131558494;
            
            public const int tooltip_precise_anchor_extra_offset = 2131558495;
            
            public const int tooltip_precise_anchor_threshold = 2131558496;
            
            public const int tooltip_vertical_padding = 2131558497;
            
            public const int tooltip_y_offset_non_touch = 2131558498;
            
            public const int tooltip_y_offset_touch = 2131558499;
            
            public const int BannerAdSize = 2131560148;
            
            public const int admob_banner_height = 2131560149;
            
            public const int bottom_tab_height = 2131560150;
            
            public const int dim_bottom_bar_height = 2131560151;
            
            public const int triangleHeight = 2131560152;
            
            public const int triangle_size = 2131560153;
        }
        
        public partial class Drawable
        {
            
            public const int ImageLoader = 2130837504;
            
            public const int Picture_Error = 2130837505;
            
            public const int RadioButton = 2130837506;
            
            public const int RadioButtonChecked = 2130837507;
            
            public const int VideoLoader = 2130837508;
            
            public const int action_delete_ico = 2130837509;
            
            public const int actionsearch = 2130837510;
            
            public const int add_album_notes_button = 2130837511;
            
            public const int add_folder = 2130837512;
            
            public const int add_image_btn = 2130837513;
            
            public const int addnewfolder = 2130837514;
            
            public const int back_ico = 2130837515;
            
            public const int box_image = 2130837516;
            
            public const int check_purple = 2130837517;
            
            public const int checkbox_checked = 2130837518;
            
            public const int checkbox_unchecked = 2130837519;
            
            public const int closesearch = 2130837520;
            
            public const int create_button_ico = 2130837521;
            
            public const int create_note = 2130837522;
            
            public const int delete_box_icon = 2130837523;
            
            public const int edit_box_selected = 2130837524;
            
            public const int emptyimage = 2130837525;
            
            public const int emptyvideo = 2130837526;
            
            public const int folder_big = 2130837527;
            
            public const int gray_circle = 2130837528;
            
            public const int grd_new_note = 2130837529;
            
            public const int grd_new_note_empty = 2130837530;
            
            public const int green_cirle = 2130837531;
            
            public const int grid = 2130837532;
            
            public const int grid_icon = 2130837533;
            
            public const int grid_image = 2130837534;
            
            public const int gridicon = 2130837535;
            
            public const int gridlines = 2130837536;
            
            public const int help_page_one = 2130837537;
            
            public const int help_page_three = 2130837538;
            
            public const int help_page_two = 2130837539;
            
            public const int ic_Info = 2130837540;
            
            public const int ic_action_search = 2130837541;
            
            public const int ic_add_note = 2130837542;
            
            public const int ic_add_vault = 2130837543;
            
            public const int ic_albumphoto = 2130837544;
            
            public const int ic_close_curtain = 2130837545;
            
            public const int ic_close_gray = 2130837546;
            
            public const int ic_close_search_bar = 2130837547;
            
            public const int ic_cross = 2130837548;
            
            public const int ic_delete_img = 2130837549;
            
            public const int ic_delete_vector = 2130837550;
            
            public const int ic_donate = 2130837551;
            
            public const int ic_folder_overlay_for_delete = 2130837552;
            
            public const int ic_folderfromlist = 2130837553;
            
            public const int ic_inapp = 2130837554;
            
            public const int ic_library_import = 2130837555;
            
            public const int ic_list_24dp_dim = 2130837556;
            
            public const int ic_new_album = 2130837557;
            
            public const int ic_out_of_disk_space_vector = 2130837558;
            
            public const int ic_permission_camera = 2130837559;
            
            public const int ic_photomode = 2130837560;
            
            public const int ic_rateus_icon = 2130837561;
            
            public const int ic_search = 2130837562;
            
            public const int ic_search_24dp_dim = 2130837563;
            
            public const int ic_search_blue = 2130837564;
            
            public const int ic_search_top = 2130837565;
            
            public const int ic_sound_off = 2130837566;
            
            public const int ic_sound_on = 2130837567;
            
            public const int image_placeholder_viewer = 2130837568;
            
            public const int img_photo_empty = 2130837569;
            
            public const int img_preview = 2130837570;
            
            public const int list = 2130837571;
            
            public const int list_icon = 2130837572;
            
            public const int list_icon_blue = 2130837573;
            
            public const int list_image = 2130837574;
            
            public const int listicon = 2130837575;
            
            public const int newfolderpopup = 2130837576;
            
            public const int noImage = 2130837577;
            
            public const int note_empty = 2130837578;
            
            public const int notes = 2130837579;
            
            public const int notes_vault = 2130837580;
            
            public const int off = 2130837581;
            
            public const int on = 2130837582;
            
            public const int pencil = 2130837583;
            
            public const int photo_check_normal = 2130837584;
            
            public const int photo_check_selected = 2130837585;
            
            public const int photobeforerenamethumbnail = 2130837586;
            
            public const int placeholder = 2130837587;
            
            public const int preview_tick_select = 2130837588;
            
            public const int preview_tickmark_unselect = 2130837589;
            
            public const int progress = 2130837590;
            
            public const int round_close_button = 2130837591;
            
            public const int rounded_checkbox = 2130837592;
            
            public const int rounded_checkbox_checked = 2130837593;
            
            public const int selected_pic = 2130837594;
            
            public const int tick = 2130837595;
            
            public const int tickPlaceholder = 2130837596;
            
            public const int trash = 2130837597;
            
            public const int uncheck_gray = 2130837598;
            
            public const int unselected_pic = 2130837599;
            
            public const int vault_protect_main = 2130837600;
            
            public const int video_placeholder = 2130837601;
            
            public const int yellow_folder_create = 2130837602;
        }
        
        public partial class Style
        {
            
            public const int Dialog4 = 2131427328;
            
            public const int DialogSlideAnim = 2131427329;
            
            public const int DialogTheme = 2131427330;
            
            public const int MyAlertDialogBackground = 2131427331;
            
            public const int MyAlertDialogTheme = 2131427332;
            
            public const int RoundCornerDialog = 2131427333;
            
            public const int MyTheme = 2131427334;
        }
        
        public partial class Xml
        {
            
            public const int remote_config_defaults = 2131099648;
        }
    }
}
