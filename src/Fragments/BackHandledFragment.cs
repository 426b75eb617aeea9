namespace SecureCalcAndroid.Fragments
{
    /// <summary>
    /// A fragment that is asked first when Back is pressed. HomePageActivity reads OnBackPressed
    /// of the shown one: true means the fragment used the press (for example it left edit mode
    /// or closed its search), false lets the default back handling run.
    /// </summary>
    public abstract class BackHandledFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Tag of the fragment; the subclasses answer an empty string.
        /// </summary>
        public abstract string TagText { get; }

        /// <summary>
        /// True when the fragment used the Back press itself.
        /// </summary>
        public abstract bool OnBackPressed { get; }
    }
}
