namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// The tab shown on the home screen, as HomePageActivity.currentFragment holds it
    /// (0 photos, 1 videos, 2 notes).
    /// </summary>
    public enum FragmentNames
    {
        NotesFolderFragment = 2
    }
}
