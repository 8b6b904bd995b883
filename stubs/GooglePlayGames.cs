// Stand-in for the Google Play Games plug-in, which is not on these machines: the types that the
// files under src/GooglePlayGames use and lack, empty, so that they compile.
namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus
    {
    }

    public interface OnStateLoadedListener
    {
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }

    public class TurnBasedMatch
    {
    }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails
    {
    }
}
