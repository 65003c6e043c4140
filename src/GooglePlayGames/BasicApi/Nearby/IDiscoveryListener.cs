/*
 * Told when a nearby endpoint is found, with details, or lost, by id.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    public interface IDiscoveryListener
    {
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        void OnEndpointLost(string lostEndpointId);
    }
}
