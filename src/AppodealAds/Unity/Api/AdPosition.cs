/*
 * Four banner placements: top or bottom, in portrait or landscape.
 */
namespace AppodealAds.Unity.Api
{
    public enum AdPosition { TopPortrait, BottomPortrait, TopLandscape, BottomLandscape };
}
