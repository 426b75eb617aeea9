/*
 * Plain property holders: AlbumsFromMemory groups a list of ImagesFromMemory items under a bucket
 * id and display name, and VideoDuration pairs a file name with a long duration value.
 */
using System;
using System.Collections.Generic;

namespace SecureCalcAndroid.Classes
{
    public class AlbumsFromMemory
    {
        public string BucketId { get; set; }
        public string BucketDisplayName { get; set; }
        public List<ImagesFromMemory> lstImagesOfBucket { get; set; }
        public bool IsImageAlbumSelected { get; set; } = false;
        public DateTime LastAccessDate { get; set; }
    }
    public class ImagesFromMemory
    {
        public string SelectedFile { get; set; }
        public string FileSize { get; set; } = string.Empty;
        public string HeaderDate { get; set; }
        public int HeaderItemPosition { get; set; }
        public string VideoDuration { get; set; } = string.Empty;
        public DateTime ImageDate { get; set; }
        public Boolean IsImageSelected { get; set; } = false;

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Every field here is a string, int, DateTime or
        /// bool, so changing a property on the copy leaves the original unchanged.
        /// </summary>
        public ImagesFromMemory Copy()
        {
            return this.MemberwiseClone() as ImagesFromMemory;
        }
    }

    public class VideoDuration
    {
        public string FileName { get; set; }
        public long Duration { get; set; }
    }
}
