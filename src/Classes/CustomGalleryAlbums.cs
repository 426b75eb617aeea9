/*
 * Holds one gallery album's bucket id, display name, image list and item count, and raises a
 * change notification only when the count is set.
 */
using System.ComponentModel;

namespace SecureCalcAndroid.Classes
{
    public class CustomGalleryAlbums : INotifyPropertyChanged
    {
        int _ItemCountOfThisAlbum;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // With no subscribers the event is null, so nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public string BucketId { get; set; }

        public string BucketDisplayName { get; set; }

        public System.Collections.Generic.List<CustomGallery> lstImagesOfBucket { get; set; }

        /// <summary>
        /// Stored apart from lstImagesOfBucket, so it doesn't follow that list's changes; every set
        /// notifies, even with an unchanged value.
        /// </summary>
        public int ItemCountOfThisAlbum
        {
            get
            {
                return _ItemCountOfThisAlbum;
            }
            set
            {
                _ItemCountOfThisAlbum = value;
                OnPropertyChanged("ItemCountOfThisAlbum");
            }
        }
    }
}
