/*
 * Defers callbacks for a client until it connects. TryAction runs the callback at once if the
 * client is connected. If the client is online or ready, TryAction instead stores the callback in
 * Actions under the device ID and asks the UDP server for a broadcast reply. In any other state
 * the callback is dropped. PerformClientAllActions later runs the stored callbacks, each on its
 * own task, and clears that device's entry.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXRATOR
{
    public class ActionManager
    {
        public static void TryAction(CClient client, CDelegate.delegateV1Client actionCallback)
        {
            if (client == null)
                return;
            if (client.DeviceState.IsConnected)
            {
                actionCallback(client);
            }
            else if (client.DeviceState.IsOnlineOrReady)
            {
                AddAction(client.DeviceID, actionCallback);
                // The callback is stored before the reply is sent, so a connection that follows
                // quickly still finds it queued.
                NetService.Instance.UdpServer.SendBroadcastReply(client);
            }
        }

        private static Dictionary<string, HashSet<CDelegate.delegateV1Client>> Actions = new Dictionary<string, HashSet<CDelegate.delegateV1Client>>();

        private static void AddAction(string deviceID, CDelegate.delegateV1Client actionCallback)
        {
            lock (Actions)
            {
                if (!Actions.ContainsKey(deviceID))
                    Actions.Add(deviceID, new HashSet<CDelegate.delegateV1Client>());
                // HashSet keeps one copy of each delegate, so the same delegate queued twice for a
                // device runs only once.
                Actions[deviceID].Add(actionCallback);
            }
        }

        public static void PerformClientAllActions(CClient client)
        {
            lock(Actions)
            {
                if (Actions.ContainsKey(client.DeviceID))
                {
                    foreach (CDelegate.delegateV1Client actionCallback in Actions[client.DeviceID])
                    {
                        Task.Factory.StartNew(() =>
                            {
                                actionCallback(client);
                            });
                    }
                    // The entry is removed while the lock is still held, so each stored callback
                    // is started once per connection.
                    Actions.Remove(client.DeviceID);
                }
            }
        }
    }
}
