namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// An adapter whose items a drag over the grid can select.
    /// </summary>
    public interface IDragSelectAdapter
    {
        void setSelected(int index, bool selected);

        bool isIndexSelectable(int index);

        int getItemCount();
    }
}
