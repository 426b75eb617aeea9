namespace SecureCalcAndroid.Classes
{
    /// <summary>
    /// The activity that opened PermissionFragment.
    /// </summary>
    public enum IsFromActivity
    {
        HomePageActivity = 0,
        InAppPurchaseActivity,
        WelcomeOnBoardingActivity
    }
}
