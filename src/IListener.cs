namespace SecureCalcAndroid
{
    /// <summary>
    /// A list row tells its fragment what happened to it; index is the row's adapter position.
    /// </summary>
    public interface IListener
    {
        void OnClick(int index);

        void OnLongClick(int index);

        void OnRecyclerViewItemClick(int index, Android.Views.View view);

        void ShowImage(int index);
    }
}
