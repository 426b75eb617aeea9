namespace SecureCalcAndroid.Fragments
{
    /// <summary>
    /// A view that can draw a page curl; curl is the amount the page is turned.
    /// </summary>
    public interface IPageCurl
    {
        void SetCurlFactor(float curl);
    }
}
