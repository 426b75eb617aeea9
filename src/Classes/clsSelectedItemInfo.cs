/*
 * Holds one selected item's view index, its device and new paths, and its thumbnail and encryption
 * success flags.
 */
using System;
namespace SecureCalcAndroid.Classes
{
    public class clsSelectedItemInfo
    {
        public int indexOfItemInView { get; set; }

        public String deviceItemPath { get; set; }

        public String newItemPath { get; set; }

        public Boolean IsThumbSuccess { get; set; }

        public Boolean IsEncryptSuccess { get; set; }
    }
}
