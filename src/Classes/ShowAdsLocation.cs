namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// The screen that asks AdsManager for an ad.
    /// </summary>
    public enum ShowAdsLocation
    {
        None,
        ImageFragment,
        VideoFragment,
        NoteFragment,
        ImageAlbumFragment,
        VideoAlbumFragment,
        NoteAlbumFragment,
        GalleryFragment,
        PermissionFragment,
        ShowImageFragment,
        ShowVideoFragment,
        SlideShowFragment
    }
}
