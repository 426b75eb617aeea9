namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// Request codes of the security settings. CAMERA (104) is the request code that
    /// PermissionFragment gets for the security log.
    /// </summary>
    public enum UPGRADERESULTCODE
    {
        CAMERA = 104,
        LOG,
        CHANGE_PASSCODE
    }
}
