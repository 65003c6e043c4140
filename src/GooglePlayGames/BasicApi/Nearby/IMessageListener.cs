/*
 * Receives bytes from a remote endpoint with a reliability flag, and hears when that endpoint
 * disconnects.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    public interface IMessageListener
    {
        void OnMessageReceived(string remoteEndpointId, byte[] data,
                bool isReliableMessage);

        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
