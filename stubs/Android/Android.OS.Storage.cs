// Stand-in of Android.OS StatFs, Environment (external storage = the device's sdcard/ folder), Build and
// BuildVersionCodes (Mono.Android): the device is API 28 (Android 9). Not the real binding.
using System;
using System.IO;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Base = 1, Base11 = 2, Cupcake = 3, Donut = 4, Eclair = 5, Eclair01 = 6, EclairMr1 = 7, Froyo = 8, Gingerbread = 9,
        GingerbreadMr1 = 10, Honeycomb = 11, HoneycombMr1 = 12, HoneycombMr2 = 13, IceCreamSandwich = 14, IceCreamSandwichMr1 = 15,
        JellyBean = 16, JellyBeanMr1 = 17, JellyBeanMr2 = 18, Kitkat = 19, KitkatWatch = 20, Lollipop = 21, LollipopMr1 = 22,
        M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, CurDevelopment = 10000,
    }

    public static partial class Build
    {
        public static string Manufacturer => "StandIn";
        public static string Model => "Device";

        public static partial class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
            public static string Release => "9";
        }
    }

    /// <summary>External storage is the device folder's sdcard/ (StandIn.Host.SdCard), always mounted.</summary>
    public static partial class Environment
    {
        public const string MediaMounted = "mounted";
        public static readonly string DirectoryPictures = "Pictures";
        public static readonly string DirectoryMovies = "Movies";
        public static readonly string DirectoryDownloads = "Download";
        public static readonly string DirectoryDocuments = "Documents";
        public static readonly string DirectoryDcim = "DCIM";
        public static readonly string DirectoryMusic = "Music";

        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(StandIn.Host.SdCard);
        public static string ExternalStorageState => MediaMounted;

        /// <summary>sdcard/TYPE. A phone has its standard folders (Pictures, Music, ...) from its first start,
        /// so those are there when asked for; any other TYPE is not created here, as on Android.</summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var standard = new[] { DirectoryPictures, DirectoryMovies, DirectoryDownloads, DirectoryDocuments, DirectoryDcim, DirectoryMusic };
            if (System.Array.IndexOf(standard, type) >= 0) Directory.CreateDirectory(Path.Combine(StandIn.Host.SdCard, type));
            return new Java.IO.File(StandIn.Host.SdCard, type);
        }
    }

    /// <summary>Sizes of the file system that holds the path, as 4096-byte blocks (System.IO.DriveInfo).</summary>
    public partial class StatFs : Java.Lang.Object
    {
        const long Block = 4096;
        long available;

        public StatFs(string path) { Restat(path); }

        public void Restat(string path)
        {
            if (path == null || !(File.Exists(path) || Directory.Exists(path))) throw new Java.Lang.IllegalArgumentException("Invalid path: " + path);
            try
            {
                var drive = new DriveInfo(Path.GetFullPath(path));
                available = drive.AvailableFreeSpace;
            }
            catch (System.Exception e) when (!(e is Java.Lang.Exception))
            {
                throw new Java.Lang.IllegalArgumentException("Invalid path: " + path);
            }
        }

        public long BlockSizeLong => Block;
        public long AvailableBlocksLong => available / Block;
        public int BlockSize => (int)Block;
        public int AvailableBlocks => (int)Math.Min(int.MaxValue, AvailableBlocksLong);
    }
}
