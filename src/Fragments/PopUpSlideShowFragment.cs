/*
 * Builds the slideshow settings screen, where the user picks a delay per slide, turns sound on or
 * off, picks a music track, and then starts the slideshow. OnCreateView wires every view. Two
 * header tiles each toggle their own panel, a small triangle is placed under the tile that was
 * tapped, and opening one panel hides the other. The chosen delay is kept in SSDelay and is saved
 * to AppPrefrences.SSTimeout only when the play tile is tapped. The sound switch and the music
 * pick, by contrast, write to AppPrefrences at once, and the picked track's path is also handed to
 * ShowImagesFragment.instance.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using System.Timers;
using Android.Graphics;
using SecureCalcAndroid.Classes;
using Android.Graphics.Drawables;
using Android.Media;
using System.IO;
using Android.Provider;
using Android.Database;
using Android.Net;

namespace SecureCalcAndroid.Fragments
{
    /// <summary>
    /// Hosted in a support FragmentActivity, which OnAttach requires. It reads and writes the
    /// static AppPrefrences settings and calls into HomePageActivity.instance and
    /// ShowImagesFragment.instance, so both must exist while this fragment is shown.
    /// </summary>
    public class PopUpSlideShowFragment : Android.Support.V4.App.Fragment
    {
        private TextView txtNoOfSec, txtSec, txtDuration, txtPickMusic, txtMusicName;
        /// <summary>
        /// The five tappable delay choices, one each for 2, 5, 10, 15 and 30 seconds. Their
        /// backgrounds are recolored to show which one is selected.
        /// </summary>
        CircleViewForSecond txt2Seconds, txt5Seconds, txt10Seconds, txt15Seconds, txt30Seconds;
        private LinearLayout lnDuration;
        private RelativeLayout lnMusic, lnPlay, lnShowSeconds, lnPickMusic, RelMusic;
        AppPrefrences ap;
        /// <summary>
        /// Set from Activity in OnCreate and used as the Context for the Toast and for
        /// GetAudioPath.
        /// </summary>
        private Context activity;
        /// <summary>
        /// The delay chosen on this screen but not yet saved. It starts from the stored timeout and
        /// is written back only by LnPlay_Click.
        /// </summary>
        int SSDelay;
        /// <summary>
        /// The host cast to FragmentActivity in OnAttach. Its PackageManager is used to check that
        /// an app can handle the audio pick intent.
        /// </summary>
        protected Android.Support.V4.App.FragmentActivity mActivity;
        View space1, space2;
        RelativeLayout RelDuration;

        /// <summary>
        /// The direct cast throws InvalidCastException if the host is not a support
        /// FragmentActivity.
        /// </summary>
        public override void OnAttach(Context activity)
        {
            base.OnAttach(activity);

            mActivity = (Android.Support.V4.App.FragmentActivity)activity;

        }
        /// <summary>
        /// Runs before OnCreateView, so activity and ap are set by the time the click handlers use
        /// them.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = Activity;
            ap = new AppPrefrences(activity);
        }

        /// <summary>
        /// Runs each time the screen comes back into view, including after the music picker closes,
        /// so the banner ad state and the action bar title are applied again every time.
        /// </summary>
        public override void OnResume()
        {
            AdsManager.instance?.ManageBannerAdsVisibility(ShowAdsLocation.SlideShowFragment);
            base.OnResume();
            HomePageActivity.instance.SetActionBarTitle("Slideshow Settings");
            HomePageActivity.instance.SetTitleFontSize(false);
        }

        /// <summary>
        /// Inflates the layout without attaching it to container, since the fragment manager adds
        /// it. Handlers attached here capture the drawables and views in local variables, so they
        /// all share the same instances.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.popup_slideshow, container, false);
            // Any exception during setup is caught below. The view is then returned with only the
            // handlers wired before the throw.
            try
            {
                RelDuration = view.FindViewById<RelativeLayout>(Resource.Id.RelDuration);
                lnDuration = view.FindViewById<LinearLayout>(Resource.Id.lnDuration);
                lnPickMusic = view.FindViewById<RelativeLayout>(Resource.Id.lnPickMusic);
                lnMusic = view.FindViewById<RelativeLayout>(Resource.Id.lnMusic);
                RelMusic = view.FindViewById<RelativeLayout>(Resource.Id.RelMusic);
                lnPlay = view.FindViewById<RelativeLayout>(Resource.Id.lnPlay);
                lnShowSeconds = view.FindViewById<RelativeLayout>(Resource.Id.lnShowSeconds);


                txtNoOfSec = view.FindViewById<TextView>(Resource.Id.txtNoOfSec);
                txtSec = view.FindViewById<TextView>(Resource.Id.txtSec);
                txtDuration = view.FindViewById<TextView>(Resource.Id.txtDuration);

                txt2Seconds = view.FindViewById<CircleViewForSecond>(Resource.Id.txt2Seconds);
                txt5Seconds = view.FindViewById<CircleViewForSecond>(Resource.Id.txt5Seconds);
                txt10Seconds = view.FindViewById<CircleViewForSecond>(Resource.Id.txt10Seconds);
                txt15Seconds = view.FindViewById<CircleViewForSecond>(Resource.Id.txt15Seconds);
                txt30Seconds = view.FindViewById<CircleViewForSecond>(Resource.Id.txt30Seconds);

                txtPickMusic = view.FindViewById<TextView>(Resource.Id.txtPickMusic);
                txtMusicName = view.FindViewById<TextView>(Resource.Id.txtMusicName);

                // The triangles live inside the panels they point from. Each tile's handler moves
                // its triangle horizontally to sit under that tile.
                ImageView durationTrianlge = lnShowSeconds.FindViewById<ImageView>(Resource.Id.durationtriangle);
                ImageView musicTrianlge = lnPickMusic.FindViewById<ImageView>(Resource.Id.musictriangle);

                // Seeds the pending delay from the saved value, so tapping play without choosing a
                // delay saves the same value again.
                SSDelay = AppPrefrences.SSTimeout;

                ImageView imgSound = lnPickMusic.FindViewById<ImageView>(Resource.Id.imgSound);
                // Sets the switch image from the stored flag, so it matches the saved state when
                // the screen opens.
                if (AppPrefrences.IfSoundOn)
                {
                    imgSound.SetBackgroundResource(Resource.Drawable.on);
                }
                else
                {
                    imgSound.SetBackgroundResource(Resource.Drawable.off);
                }
                // Flips both the image and the stored flag on each tap. The new value is saved at
                // once, with no need to tap play.
                imgSound.Click += (a, b) =>
                {
                    if (AppPrefrences.IfSoundOn)
                    {
                        imgSound.SetBackgroundResource(Resource.Drawable.off);
                        AppPrefrences.IfSoundOn = false;
                    }
                    else
                    {
                        imgSound.SetBackgroundResource(Resource.Drawable.on);
                        AppPrefrences.IfSoundOn = true;
                    }
                };

                // These casts need the layout backgrounds to be GradientDrawable instances.
                // #919499 is the stroke used for an idle tile and #5a8fff the one for an active
                // tile.
                GradientDrawable bgMusicShape = (GradientDrawable)lnMusic.Background;
                bgMusicShape.SetStroke(1, Color.ParseColor("#919499"));
                GradientDrawable bgDurationShape = (GradientDrawable)lnDuration.Background;
                bgDurationShape.SetStroke(1, Color.ParseColor("#919499"));
                GradientDrawable bgPlayShape = (GradientDrawable)lnPlay.Background;
                bgPlayShape.SetStroke(1, Color.ParseColor("#5a8fff"));

                // Toggles the music panel and, when it opens, closes the duration panel and puts
                // the duration tile back to its idle styling.
                lnMusic.Click += (a, b) =>
                {
                    ImageView imgPickMusic = lnMusic.FindViewById<ImageView>(Resource.Id.imgPickMusic);
                    var height = (int)Resources.GetDimension(Resource.Dimension.triangleHeight);
                    // Places the triangle under the middle of the music tile, which sits to the
                    // right of the duration tile. RelMusic.Width / 2 is computed before the
                    // addition. For example, a duration width of 400, a music width of 300 and a
                    // triangle height of 20 give 400 + 150 - 10 = 540.
                    var width = (RelDuration.Width + RelMusic.Width / 2) - (height / 2);
                    var marginLayoutParameter = (ViewGroup.MarginLayoutParams)musicTrianlge.LayoutParameters;
                    // Pulls the triangle up by a quarter of its height using integer division. A
                    // height of 20 gives -5, and a height of 30 gives 30/2 = 15, then 15/2 = 7, so
                    // -7.
                    marginLayoutParameter.SetMargins(0, -(height / 2 / 2), 0, 0);
                    musicTrianlge.TranslationX = width;

                    // Only Invisible counts as closed. Any other visibility state takes the
                    // closing branch.
                    if (lnPickMusic.Visibility == ViewStates.Invisible)
                    {
                        // Mutate gives this icon its own drawable state, so the tint does not
                        // reach other views that share the same drawable resource.
                        imgPickMusic.Drawable.Mutate().SetColorFilter(Color.ParseColor("#5a8fff"), PorterDuff.Mode.SrcIn);
                        lnPickMusic.Visibility = ViewStates.Visible;
                        lnShowSeconds.Visibility = ViewStates.Invisible;

                        // The stored path is shown only if it is non-empty and the file still
                        // exists. A deleted or moved file shows the placeholder text instead.
                        Java.IO.File file = new Java.IO.File(AppPrefrences.AudioPath);
                        if (string.IsNullOrEmpty(AppPrefrences.AudioPath) || !file.Exists())
                        {
                            txtMusicName.Text = "No music selected";
                        }
                        else
                        {
                            txtMusicName.Text = System.IO.Path.GetFileName(AppPrefrences.AudioPath);
                        }

                        // Marks the music tile active. The duration colors set here are the same
                        // ones used when the duration panel closes, so both tiles stay in step.
                        bgMusicShape.SetStroke(1, Color.ParseColor("#5a8fff"));
                        txtPickMusic.SetTextColor(Color.ParseColor("#5a8fff"));
                        bgDurationShape.SetStroke(1, Color.ParseColor("#919499"));
                        txtNoOfSec.SetTextColor(Color.ParseColor("#919499"));
                        txtSec.SetTextColor(Color.ParseColor("#474f52"));
                        txtDuration.SetTextColor(Color.ParseColor("#474f52"));
                    }
                    else
                    {
                        // Closing the music panel resets only the music tile. The duration panel
                        // was already hidden when this panel opened.
                        imgPickMusic.Drawable.Mutate().SetColorFilter(Color.ParseColor("#919499"), PorterDuff.Mode.SrcIn);
                        bgMusicShape.SetStroke(1, Color.ParseColor("#919499"));
                        txtPickMusic.SetTextColor(Color.ParseColor("#919499"));
                        lnPickMusic.Visibility = ViewStates.Invisible;
                    }
                    // The icon wrapper is fetched again on each click, so disposing it here does
                    // not affect later clicks.
                    imgPickMusic.Dispose();
                };

                // Opens a picker for audio in the external media store. The result arrives in
                // OnActivityResult.
                lnPickMusic.Click += (a, b) =>
                {
                    Intent intent = new Intent(Intent.ActionPick, Android.Provider.MediaStore.Audio.Media.ExternalContentUri);
                    // ResolveActivity returns null when no installed app can handle ActionPick for
                    // audio. In that case a toast is shown instead of starting an activity that
                    // would fail.
                    if (intent.ResolveActivity(mActivity.PackageManager) != null)
                    {
                        HomePageActivity.instance.isMusicLibraryOpen = true;
                        // The request code 10 must match the check in OnActivityResult.
                        // isMusicLibraryOpen is set here and is not cleared anywhere in this
                        // class.
                        StartActivityForResult(intent, 10);
                    }
                    else
                    {
                        Toast.MakeText(activity, "No app found to open audio file.", ToastLength.Short).Show();
                    }
                };
                // Mirrors the music tile handler: it toggles the duration panel and, when opening
                // it, hides the music panel and resets the music tile.
                lnDuration.Click += (a, b) =>
                {
                    var height = (int)Resources.GetDimension(Resource.Dimension.triangleHeight);
                    // Centers the triangle under the duration tile, the leftmost tile. A width of
                    // 400 and a height of 20 give 400/2 - 20/2 = 190.
                    var width = RelDuration.Width / 2 - (height / 2);
                    var marginLayoutParameter = (ViewGroup.MarginLayoutParams)durationTrianlge.LayoutParameters;
                    marginLayoutParameter.SetMargins(0, -(height / 2 / 2), 0, 0);
                    durationTrianlge.TranslationX = width;

                    // Unlike the music branch, this changes no icon tint. Only the stroke and the
                    // three duration labels carry the state.
                    if (lnShowSeconds.Visibility == ViewStates.Invisible)
                    {
                        lnShowSeconds.Visibility = ViewStates.Visible;
                        lnPickMusic.Visibility = ViewStates.Invisible;

                        bgMusicShape.SetStroke(1, Color.ParseColor("#919499"));
                        txtPickMusic.SetTextColor(Color.ParseColor("#919499"));
                        bgDurationShape.SetStroke(1, Color.ParseColor("#5a8fff"));
                        txtNoOfSec.SetTextColor(Color.ParseColor("#5a8fff"));
                        txtSec.SetTextColor(Color.ParseColor("#5a8fff"));
                        txtDuration.SetTextColor(Color.ParseColor("#5a8fff"));
                    }
                    else
                    {
                        lnShowSeconds.Visibility = ViewStates.Invisible;
                        bgDurationShape.SetStroke(1, Color.ParseColor("#919499"));
                        txtNoOfSec.SetTextColor(Color.ParseColor("#919499"));
                        txtSec.SetTextColor(Color.ParseColor("#474f52"));
                        txtDuration.SetTextColor(Color.ParseColor("#474f52"));
                    }
                };

                // Each delay circle's background must be a GradientDrawable. All five are first
                // reset to white with #62656c text, and then the saved choice is highlighted.
                GradientDrawable bgShape2sec = (GradientDrawable)txt2Seconds.Background;
                GradientDrawable bgShape5sec = (GradientDrawable)txt5Seconds.Background;
                GradientDrawable bgShape10sec = (GradientDrawable)txt10Seconds.Background;
                GradientDrawable bgShape15sec = (GradientDrawable)txt15Seconds.Background;
                GradientDrawable bgShape30sec = (GradientDrawable)txt30Seconds.Background;
                bgShape2sec.SetColor((int)Color.White);
                bgShape5sec.SetColor((int)Color.White);
                bgShape10sec.SetColor((int)Color.White);
                bgShape15sec.SetColor((int)Color.White);
                bgShape30sec.SetColor((int)Color.White);

                txt2Seconds.SetTextColor(Color.ParseColor("#62656c"));
                txt5Seconds.SetTextColor(Color.ParseColor("#62656c"));
                txt10Seconds.SetTextColor(Color.ParseColor("#62656c"));
                txt15Seconds.SetTextColor(Color.ParseColor("#62656c"));
                txt30Seconds.SetTextColor(Color.ParseColor("#62656c"));

                // Highlights the circle that matches the stored timeout. A value outside 2, 5, 10,
                // 15 and 30 highlights no circle, yet txtNoOfSec still shows that number.
                switch (AppPrefrences.SSTimeout)
                {
                    case 2:
                        bgShape2sec.SetColor((int)Color.ParseColor("#5a8fff"));
                        txt2Seconds.SetTextColor(Color.White);
                        break;
                    case 5:
                        bgShape5sec.SetColor((int)Color.ParseColor("#5a8fff"));
                        txt5Seconds.SetTextColor(Color.White);
                        break;
                    case 10:
                        bgShape10sec.SetColor((int)Color.ParseColor("#5a8fff"));
                        txt10Seconds.SetTextColor(Color.White);
                        break;
                    case 15:
                        bgShape15sec.SetColor((int)Color.ParseColor("#5a8fff"));
                        txt15Seconds.SetTextColor(Color.White);
                        break;
                    case 30:
                        bgShape30sec.SetColor((int)Color.ParseColor("#5a8fff"));
                        txt30Seconds.SetTextColor(Color.White);
                        break;
                }

                // The five handlers are identical except for the value. Each one highlights its
                // own circle, resets the other four, sets SSDelay and updates the number shown.
                txt2Seconds.Click += (a, b) =>
                {
                    bgShape2sec.SetColor((int)Color.ParseColor("#5a8fff"));
                    bgShape5sec.SetColor((int)Color.White);
                    bgShape10sec.SetColor((int)Color.White);
                    bgShape15sec.SetColor((int)Color.White);
                    bgShape30sec.SetColor((int)Color.White);
                    // Changes only the pending value. Nothing is saved until LnPlay_Click, so
                    // leaving the screen another way drops the choice.
                    SSDelay = 2;

                    txt2Seconds.SetTextColor(Color.White);
                    txt5Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt10Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt15Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt30Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txtNoOfSec.Text = SSDelay.ToString();
                };
                txt5Seconds.Click += (a, b) =>
                {
                    bgShape5sec.SetColor((int)Color.ParseColor("#5a8fff"));
                    bgShape2sec.SetColor((int)Color.White);
                    bgShape10sec.SetColor((int)Color.White);
                    bgShape15sec.SetColor((int)Color.White);
                    bgShape30sec.SetColor((int)Color.White);
                    SSDelay = 5;
                    txt2Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt5Seconds.SetTextColor(Color.White);
                    txt10Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt15Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt30Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txtNoOfSec.Text = SSDelay.ToString();
                };
                txt10Seconds.Click += (a, b) =>
                {
                    bgShape10sec.SetColor((int)Color.ParseColor("#5a8fff"));
                    bgShape5sec.SetColor((int)Color.White);
                    bgShape2sec.SetColor((int)Color.White);
                    bgShape15sec.SetColor((int)Color.White);
                    bgShape30sec.SetColor((int)Color.White);
                    SSDelay = 10;
                    txtNoOfSec.Text = SSDelay.ToString();
                    txt2Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt5Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt10Seconds.SetTextColor(Color.White);
                    txt15Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt30Seconds.SetTextColor(Color.ParseColor("#62656c"));
                };
                txt15Seconds.Click += (a, b) =>
                {
                    bgShape15sec.SetColor((int)Color.ParseColor("#5a8fff"));
                    bgShape5sec.SetColor((int)Color.White);
                    bgShape2sec.SetColor((int)Color.White);
                    bgShape10sec.SetColor((int)Color.White);
                    bgShape30sec.SetColor((int)Color.White);
                    SSDelay = 15;
                    txtNoOfSec.Text = SSDelay.ToString();
                    txt2Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt5Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt10Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt15Seconds.SetTextColor(Color.White);
                    txt30Seconds.SetTextColor(Color.ParseColor("#62656c"));
                };
                txt30Seconds.Click += (a, b) =>
                {
                    bgShape30sec.SetColor((int)Color.ParseColor("#5a8fff"));
                    bgShape5sec.SetColor((int)Color.White);
                    bgShape2sec.SetColor((int)Color.White);
                    bgShape15sec.SetColor((int)Color.White);
                    bgShape10sec.SetColor((int)Color.White);
                    SSDelay = 30;
                    txtNoOfSec.Text = SSDelay.ToString();
                    txt2Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt5Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt10Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt15Seconds.SetTextColor(Color.ParseColor("#62656c"));
                    txt30Seconds.SetTextColor(Color.White);
                };

                // Starting the slideshow is the only path that saves the chosen delay.
                lnPlay.Click += LnPlay_Click;

                // Shows the starting delay even if none of the five circles matches it.
                txtNoOfSec.Text = SSDelay.ToString();

            }
            catch (System.Exception)
            {
            }
            // Returned even after a caught exception, so the fragment always has a view to
            // display.
            return view;

        }

        /// <summary>
        /// Saves the pending delay, removes this screen, and then asks the images fragment to start
        /// the slideshow.
        /// </summary>
        private void LnPlay_Click(object sender, EventArgs e)
        {
            // Written before the start call, so the saved timeout already holds the chosen delay
            // when Rel_SS_ClickAsync runs.
            AppPrefrences.SSTimeout = SSDelay;
            // Pops the back stack at once, not later, so this settings fragment is gone before the
            // slideshow starts.
            Activity.SupportFragmentManager.PopBackStackImmediate();
            // The original sender and event args are passed straight through to the images
            // fragment's slideshow handler.
            ShowImagesFragment.instance.Rel_SS_ClickAsync(sender, e);
        }
        /// <summary>
        /// Handles only a successful result for request code 10, the audio pick. Cancelled or other
        /// results leave the current track unchanged.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (resultCode == (int)Result.Ok && requestCode == 10)
            {
                string action = data.Action;
                Android.Net.Uri data1 = data.Data;

                // The content URI is turned into a file path. GetAudioPath returns an empty string
                // rather than null when it cannot resolve one.
                ShowImagesFragment.instance.AudioPath = GetAudioPath(activity, data1);
                txtMusicName.Text = System.IO.Path.GetFileName(ShowImagesFragment.instance.AudioPath);
                // The path is saved in the preferences as well, so the music panel shows this
                // track the next time it opens.
                AppPrefrences.AudioPath = ShowImagesFragment.instance.AudioPath;
            }
        }

        /// <summary>
        /// Resolves a content URI to a file path. It first asks the content resolver for the media
        /// store Data column, then falls back to clsFileUtils.getPath, and returns an empty string
        /// if both fail. It never returns null.
        /// </summary>
        public static string GetAudioPath(Context context, Android.Net.Uri uri)
        {
            string path = null;
            // Requests only the Data column, which holds the file path of the media store row.
            string[] projection = new string[] { MediaStore.Audio.Media.InterfaceConsts.Data };
            using (ICursor cursor = context.ContentResolver.Query(uri, projection, null, null, null))
            {
                // A null cursor or an empty result leaves path null, which sends the call to the
                // fallback below.
                if (cursor != null)
                {
                    if (cursor.MoveToFirst())
                    {
                        int columnIndex = cursor
                                .GetColumnIndex(MediaStore.Audio.Media.InterfaceConsts.Data);
                        // Reads only the first row. A null value in that column also leaves path
                        // null and leads to the fallback.
                        path = cursor.GetString(columnIndex);

                    }
                    //close cursor
                    cursor.Close();

                }
            }

            // Reached when the media store gave no path. The helper's result is used only if it is
            // non-empty.
            if (path == null)
            {
                //try calling filebrowser utils to get file path
                string strFile_path = clsFileUtils.getPath(context, uri);
                if (!string.IsNullOrEmpty(strFile_path))
                {
                    return strFile_path;
                }
                else
                {
                    // Returns an empty string instead of null, so callers such as Path.GetFileName
                    // get an empty name rather than a null.
                    path = "";
                }

            }

            return path;
        }

    }
}
