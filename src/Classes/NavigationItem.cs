namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// Class Represent the Model Of the Item In Navigation Drawer...
    /// </summary>
    public class NavigationItem
    {
        /// <summary>
        /// Drawable resource id shown as the menu icon.
        /// </summary>
        public int Image { get; set; }
        public string Name { get; set; }
    }
}
