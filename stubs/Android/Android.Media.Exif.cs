// Stand-in of Android.Media.ExifInterface (Mono.Android): the EXIF tags of an image file read for real by
// MetadataExtractor. Only the reading part the app calls. Not the real binding.
using System;
using System.Collections.Generic;
using System.Linq;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;

namespace Android.Media
{
    public partial class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        // Android tag names and their EXIF tag numbers.
        static readonly Dictionary<string, int> tagNumbers = new Dictionary<string, int>
        {
            [TagOrientation] = ExifDirectoryBase.TagOrientation, ["Make"] = ExifDirectoryBase.TagMake, ["Model"] = ExifDirectoryBase.TagModel,
            ["DateTime"] = ExifDirectoryBase.TagDateTime, ["DateTimeOriginal"] = ExifDirectoryBase.TagDateTimeOriginal,
            ["ImageWidth"] = ExifDirectoryBase.TagImageWidth, ["ImageLength"] = ExifDirectoryBase.TagImageHeight,
        };

        readonly List<ExifDirectoryBase> exif = new List<ExifDirectoryBase>();

        /// <summary>FileNotFoundException when the file cannot be opened; a file without EXIF just has no attributes.</summary>
        public ExifInterface(string filename)
        {
            if (filename == null) throw new Java.Lang.NullPointerException("filename cannot be null");
            if (!System.IO.File.Exists(filename)) throw new Java.IO.FileNotFoundException(filename + " (No such file or directory)");
            try
            {
                var dirs = ImageMetadataReader.ReadMetadata(filename).OfType<ExifDirectoryBase>().ToList();
                exif.AddRange(dirs.OfType<ExifIfd0Directory>());
                exif.AddRange(dirs.Where(d => !(d is ExifIfd0Directory) && !(d is ExifThumbnailDirectory)));
            }
            catch (ImageProcessingException) { }
            catch (System.IO.IOException) { }
        }

        /// <summary>The tag's value as text ("6" for a right-turned photo's orientation), or null.</summary>
        public string GetAttribute(string tag)
        {
            if (tag == null || !tagNumbers.TryGetValue(tag, out int number)) return null;
            ExifDirectoryBase dir = exif.FirstOrDefault(d => d.ContainsTag(number));
            return dir?.GetString(number);
        }
    }
}
