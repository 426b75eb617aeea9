namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// Outcome of a backup or restore run of clsZipManager.
    /// </summary>
    public enum ZipUnzipTaskResult
    {
        None,
        Success,
        Fail,
        IncorrectPassword,
        InsufficientStorage,
        InvalidFile
    }
}
