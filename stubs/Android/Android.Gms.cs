// Stand-in of the Google Play services bindings the app calls (Xamarin.GooglePlayServices.Ads and
// .Tasks): ads load and show nothing visible but raise their listener events on the UI queue and print
// "AD: <kind> <event>"; a rewarded video plays until the device's finish-video, then rewards and
// closes. Gms tasks complete at once. Not the real SDK.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using StandIn;

namespace Android.Gms.Ads
{
    public partial class AdSize : Java.Lang.Object
    {
        /// <summary>
        /// Banner and interstitial loads post OnAdLoaded on the UI queue and show nothing visible.
        /// Interstitial Show raises opened at once and closed on a later UI turn. The single shared
        /// rewarded video, once shown, is set as StandIn.Media.Playing and only then raises
        /// completed, rewarded and closed. Gms tasks are already complete, and success listeners
        /// are posted only when no exception is held.
        /// </summary>
        public AdSize(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }
        public static AdSize Banner { get; } = new AdSize(320, 50);
        /// <summary>
        /// Height is 50 in this stub, unlike the Google Mobile Ads SDK, whose smart banner uses -2
        /// for automatic height.
        /// </summary>
        public static AdSize SmartBanner { get; } = new AdSize(-1, 50);
    }

    public partial class AdRequest : Java.Lang.Object
    {
        public partial class Builder : Java.Lang.Object
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public partial class AdListener : Java.Lang.Object
    {
        public virtual void OnAdLoaded() { }
        public virtual void OnAdFailedToLoad(int errorCode) { }
        public virtual void OnAdOpened() { }
        public virtual void OnAdClosed() { }
        public virtual void OnAdClicked() { }
        public virtual void OnAdLeftApplication() { }
    }

    /// <summary>A banner: a view with nothing to see; LoadAd raises OnAdLoaded on the UI queue.</summary>
    public partial class AdView : Android.Views.ViewGroup
    {
        public AdView(Context context) : base(context) { }
        public AdView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }
        public void LoadAd(AdRequest request) => Ui.Post(() => { Host.Print("AD: banner loaded"); AdListener?.OnAdLoaded(); });
        public void Pause() { }
        public void Resume() { }
        public void Destroy() { }
    }

    /// <summary>An interstitial: LoadAd raises OnAdLoaded; Show raises opened, then closed.</summary>
    public partial class InterstitialAd : Java.Lang.Object
    {
        public InterstitialAd(Context context) { }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }
        public bool IsLoaded { get; private set; }
        public bool IsLoading { get; private set; }
        public void LoadAd(AdRequest request)
        {
            IsLoading = true;
            // Loading always succeeds in this stub, so OnAdFailedToLoad is never raised, unlike
            // the SDK.
            Ui.Post(() => { IsLoading = false; IsLoaded = true; AdListener?.OnAdLoaded(); });
        }
        public void Show()
        {
            if (!IsLoaded) return;
            IsLoaded = false;
            Host.Print("AD: interstitial opened");
            AdListener?.OnAdOpened();
            Ui.Post(() => { Host.Print("AD: interstitial closed"); AdListener?.OnAdClosed(); });
        }
    }

    public static partial class MobileAds
    {
        static Reward.IRewardedVideoAd rewardedVideoAd;
        public static Reward.IRewardedVideoAd GetRewardedVideoAdInstance(Context context) =>
            rewardedVideoAd ?? (rewardedVideoAd = new Reward.RewardedVideoAd());
    }
}

namespace Android.Gms.Ads.Reward
{
    public interface IRewardItem : Android.Runtime.IJavaObject
    {
        int Amount { get; }
        string Type { get; }
    }

    public interface IRewardedVideoAdListener : Android.Runtime.IJavaObject
    {
        void OnRewarded(IRewardItem reward);
        void OnRewardedVideoAdClosed();
        void OnRewardedVideoAdFailedToLoad(int errorCode);
        void OnRewardedVideoAdLeftApplication();
        void OnRewardedVideoAdLoaded();
        void OnRewardedVideoAdOpened();
        void OnRewardedVideoStarted();
        void OnRewardedVideoCompleted();
    }

    public interface IRewardedVideoAd : Android.Runtime.IJavaObject
    {
        IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        bool IsLoaded { get; }
        void LoadAd(string adUnitId, AdRequest request);
        void Show();
        void Pause(Context context);
        void Resume(Context context);
        void Destroy(Context context);
    }

    /// <summary>The one rewarded video of the app (MobileAds.GetRewardedVideoAdInstance). Show plays it as
    /// StandIn.Media.Playing: the device's finish-video completes it, rewards one item and closes it.</summary>
    internal sealed class RewardedVideoAd : Java.Lang.Object, IRewardedVideoAd
    {
        sealed class RewardItem : Java.Lang.Object, IRewardItem
        {
            /// <summary>
            /// The amount is fixed at 1 here, while the SDK takes the reward amount and type from
            /// the ad unit's settings.
            /// </summary>
            public int Amount => 1;
            public string Type => "reward";
        }

        public IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        public bool IsLoaded { get; private set; }
        bool loading;

        public void LoadAd(string adUnitId, AdRequest request)
        {
            if (IsLoaded || loading) return;
            loading = true;
            Ui.Post(() => { loading = false; IsLoaded = true; RewardedVideoAdListener?.OnRewardedVideoAdLoaded(); });
        }

        public void Show()
        {
            if (!IsLoaded) return;
            IsLoaded = false;
            IRewardedVideoAdListener listener = RewardedVideoAdListener;
            Host.Print("AD: rewarded opened");
            listener?.OnRewardedVideoAdOpened();
            listener?.OnRewardedVideoStarted();
            StandIn.Media.Playing = () =>
            {
                listener?.OnRewardedVideoCompleted();
                Host.Print("AD: rewarded rewarded");
                listener?.OnRewarded(new RewardItem());
                Host.Print("AD: rewarded closed");
                listener?.OnRewardedVideoAdClosed();
            };
        }

        public void Pause(Context context) { }
        public void Resume(Context context) { }
        public void Destroy(Context context) { RewardedVideoAdListener = null; }
    }
}

namespace Android.Gms.Ads.Formats
{
    // The app imports this namespace (AdsManager) but calls nothing of it; native ads are not shown.
    public partial class NativeAdOptions : Java.Lang.Object { }
}

namespace Android.Gms.Tasks
{
    public interface IOnCompleteListener : Android.Runtime.IJavaObject { void OnComplete(Task task); }
    public interface IOnSuccessListener : Android.Runtime.IJavaObject { void OnSuccess(Java.Lang.Object result); }

    /// <summary>A finished Gms task: listeners added to it are called on the UI queue.</summary>
    public abstract partial class Task : Java.Lang.Object
    {
        public abstract bool IsComplete { get; }
        public abstract bool IsSuccessful { get; }
        public abstract bool IsCanceled { get; }
        public abstract Java.Lang.Exception Exception { get; }
        public abstract Java.Lang.Object Result { get; }

        public virtual Task AddOnCompleteListener(IOnCompleteListener listener) { Ui.Post(() => listener.OnComplete(this)); return this; }
        public virtual Task AddOnSuccessListener(IOnSuccessListener listener) { if (IsSuccessful) Ui.Post(() => listener.OnSuccess(Result)); return this; }
    }

    internal sealed class CompletedTask : Task
    {
        readonly Java.Lang.Object result;
        readonly Java.Lang.Exception exception;
        public CompletedTask(Java.Lang.Object result, Java.Lang.Exception exception = null) { this.result = result; this.exception = exception; }
        public override bool IsComplete => true;
        public override bool IsSuccessful => exception == null;
        public override bool IsCanceled => false;
        public override Java.Lang.Exception Exception => exception;
        public override Java.Lang.Object Result => result;
    }
}

namespace Android.Gms.Extensions
{
    // The app imports this namespace (clsFirebaseRemoteConfigManager) but calls nothing of it.
    public static partial class TasksExtensions { }
}
