/*
 * Holds one gallery list row, which is either a date header or a media item; IsHeader separates
 * the two kinds, and the static codes give the row view types, 1 for a header and 0 for a detail
 * row.
 */
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Provider;
using System;
using static Android.Provider.MediaStore;

namespace SecureCalcAndroid.Classes
{
    public class CustomGallery
    {
        public string VideoDuration { get; set; } = string.Empty;
        public string SdCardPath { get; set; }
        public Boolean IsSelected { get; set; }
        public String HeaderDate { get; set; }
        public DateTime ImageDate { get; set; }
        private bool _IsHeader;
        public bool IsHeader { get => _IsHeader; set { _IsHeader = value; } }
        public int CurrentGroupFileCount { get; set; }
        /// <summary>
        /// These are static and not readonly, so any code can change them, and the same value is
        /// then seen everywhere.
        /// </summary>
        public static int HeaderView_TYPE = 1;
        public static int DetailView_TYPE = 0;
    }

}
